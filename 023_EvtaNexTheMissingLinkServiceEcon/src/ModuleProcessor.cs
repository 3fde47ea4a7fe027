/*
 * Fills fields on objects through reflection. It copies a voucher value from a parent node to a
 * child node, or it sets a control number on a node only while that field is still empty or zero,
 * using a generator delegate supplied by the caller. Properties are found by name strings, so a
 * missing property skips the work instead of failing. The three PopulateControlTypeByModule
 * overloads differ in what they pass to the delegate after the leading true: only the connection
 * string, a document type read from the node, or a document type and a document ID.
 */
using System;
using System.Reflection;
using EvtaNex.Attributes;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Shared;
using EvtaNex.TheMissingLink.Exceptions;
using EvtaNex.TheMissingLink.Service.Descriptor;
using Common = EvtaNex.Common.Descriptor;

namespace EvtaNex.TheMissingLink.Service.Econnect.Modules
{
    public static class ModuleProcessor
    {
        public static void CopyPMTransactionParentToChild(object parentNodeType, object nodeType)
        {
            SeriLogLogging.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Both properties must exist for the copy to happen. The parent's EconnVoucherWork
                // value is written to the child's EconnVoucherNumber property without conversion,
                // so the two property types must be compatible or SetValue throws.
                PropertyInfo groupPropInfo = parentNodeType.GetType().GetProperty(Messages.EconnVoucherWork);
                PropertyInfo subPropInfo = nodeType.GetType().GetProperty(Messages.EconnVoucherNumber);
                if (groupPropInfo != null && subPropInfo != null)
                {
                    subPropInfo.SetValue(nodeType, groupPropInfo.GetValue(parentNodeType));
                }
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "CopyPMTransactionParentToChild");
                // The exception is logged, then rethrown with its original stack trace, so callers
                // still see the failure.
                throw;
            }
        }

        [ExtendedDebug(true, false)]
        public static void PopulateControlTypeByModule(object nodeType, string connectionString, string controlFieldName, Func<bool, string, string> funcCall)
        {
            SeriLogLogging.WriteLine($"ControlFieldName: {controlFieldName}");
            PropertyInfo nodePropInfo = nodeType.GetType().GetProperty(controlFieldName);
            if (nodePropInfo != null)
            {
                // A string property counts as unset when it is null or empty. Any other property
                // type is unboxed as int below and counts as unset at zero.
                object value = Convert.ChangeType(nodePropInfo.GetValue(nodeType), nodePropInfo.PropertyType);
                if (nodePropInfo.PropertyType == typeof(String))
                {
                    if (string.IsNullOrEmpty((string)value))
                    {
                        String controlIDString = funcCall.Invoke(true, connectionString);
                        nodePropInfo.SetValue(nodeType, controlIDString);
                    }
                }
                else
                {
                    // Unboxing needs the property to be exactly Int32. A short or long property
                    // would throw InvalidCastException here.
                    if ((int)value == 0)
                    {
                        // The delegate always returns a string, so it is converted before being
                        // stored in the int property.
                        Int32 controlID = EvtaNex.Shared.Common.ToInt(funcCall.Invoke(true, connectionString));
                        nodePropInfo.SetValue(nodeType, controlID);
                    }
                }
            }
        }

        [ExtendedDebug(true, false)]
        public static void PopulateControlTypeByModule(object nodeType, string connectionString, string controlFieldName, string docTypeFieldName, Func<bool, int, string, string> funcCall)
        {
            SeriLogLogging.WriteLine($"ControlFieldName: {controlFieldName}, DocTypeFieldName: {docTypeFieldName}");
            int docType = 1;
            // If the document-type property is missing, the control field is left untouched too.
            PropertyInfo nodePropInfo = nodeType.GetType().GetProperty(docTypeFieldName);
            if (nodePropInfo != null)
            {
                // Convert.ToInt32 turns a null document type into 0, and that 0 is what the
                // delegate receives.
                docType = Convert.ToInt32(nodePropInfo.GetValue(nodeType));
                PropertyInfo controlNumberPropInfo = nodeType.GetType().GetProperty(controlFieldName);
                if (controlNumberPropInfo != null)
                {
                    dynamic controlNumberValue = Convert.ChangeType(controlNumberPropInfo.GetValue(nodeType), controlNumberPropInfo.PropertyType);
                    // The control property is treated as a string here, so a non-string property
                    // type would fail at this cast.
                    if (string.IsNullOrEmpty((string)controlNumberValue))
                    {
                        String controlIDString = funcCall.Invoke(true, docType, connectionString);
                        controlNumberPropInfo.SetValue(nodeType, controlIDString);
                    }
                }
            }
        }

        [ExtendedDebug(true, false)]
        public static void PopulateControlTypeByModule(object nodeType, string connectionString, string controlFieldName, string controlFieldIDName, string docTypeFieldName, Func<bool, int, string, string, string> funcCall)
        {
            SeriLogLogging.WriteLine($"{Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                SeriLogLogging.WriteLine($"ControlFieldIDName: {controlFieldIDName}, ControlFieldName: {controlFieldName}, DocTypeFieldName: {docTypeFieldName}");
                short docType = 1;
                string docID = string.Empty;
                PropertyInfo controlFieldIDPropInfo = nodeType.GetType().GetProperty(controlFieldIDName);

                if (controlFieldIDPropInfo != null)
                {
                    // The document ID is read first. A null or empty ID stops the method before
                    // the control field is checked.
                    docID = (string)Convert.ChangeType(controlFieldIDPropInfo.GetValue(nodeType), controlFieldIDPropInfo.PropertyType);
                    if (string.IsNullOrEmpty(docID))
                    {
                        // This is caught by the handler below, logged, and rethrown to the caller.
                        throw new ProcessingException
                        (
                            $"Could not find data DocumentID for getNextSOPNumber()",
                            Service.Descriptor.ProcessingErrorTypes.NoDataForField
                        );
                    }
                    PropertyInfo docTypePropInfo = nodeType.GetType().GetProperty(docTypeFieldName);
                    // Logs the raw document type, or a placeholder when the property is missing or
                    // null.
                    SeriLogLogging.WriteLine($"DocType from Source: {docTypePropInfo?.GetValue(nodeType) ?? "No Data from source"}");
                    if (docTypePropInfo != null)
                    {
                        // Unboxing to short means the document-type property must be Int16. An int
                        // property would throw here.
                        docType = (short)Convert.ChangeType(docTypePropInfo.GetValue(nodeType), docTypePropInfo.PropertyType);
                        PropertyInfo controlNumberPropInfo = nodeType.GetType().GetProperty(controlFieldName);
                        if (controlNumberPropInfo != null)
                        {
                            dynamic controlNumberValue = Convert.ChangeType(controlNumberPropInfo.GetValue(nodeType), controlNumberPropInfo.PropertyType);
                            if (string.IsNullOrEmpty((string)controlNumberValue))
                            {
                                // Arguments go in the order true, document type, document ID,
                                // connection string, matching the delegate's signature.
                                String controlIDString = funcCall.Invoke(true, docType, docID, connectionString);
                                controlNumberPropInfo.SetValue(nodeType, controlIDString);
                            }
                        }
                    }
                }                
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "PopulateControlTypeByModule");
                throw;
            }
        }
    }
}
