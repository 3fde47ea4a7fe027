/*
 * Collects a loaded Crystal report's parameter names with their prompt texts, and sets single
 * parameter values on the viewer's report document. The caller must assign Parms before calling
 * LoadReport or SetParmValue, because nothing here creates it. LoadReport fills it, and the
 * indexer and positional accessors then read it. Dispose drops the dictionary, after which those
 * accessors throw.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ECR.Common.Descriptor;
using ECRViewer2018.BAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EvtaNex.ErrHandler;
using EvtaNex.Logging;

namespace ECR.Helper
{
    public class ParameterPrompts2018 : IDisposable
    {
        private bool disposed = false;

        public Dictionary<string, string> Parms { get; set; }

        public string this[string key]
        {
            get
            {
                return Parms[key];
            }
            set
            {
                Parms[key] = value;
            }
        }

        /// <summary>
        /// Position follows the dictionary's enumeration, and an index outside 0 to Count-1 throws
        /// ArgumentOutOfRangeException from LINQ ElementAt.
        /// </summary>
        public string ElementAt(int key)
        {
            var v = Parms.ElementAt(key);

            return v.Value;
        }

        public string KeyAt(int index)
        {
            var v = Parms.ElementAt(index);

            return v.Key;
        }

        public void SetParmValue(CRViewer2018 viewer, string parmName, string value)
        {
            Logger.WriteLine(LogLine.Method, MethodBase.GetCurrentMethod().Name,MethodBase.GetCurrentMethod().DeclaringType );

            string tmpStr = string.Empty;
            // Names not already in Parms are skipped silently, so values can only be set for
            // parameters that LoadReport found. The stored prompt text is not used.
            if (Parms.TryGetValue(parmName, out tmpStr))
            {
                ParameterValues paramValues = new ParameterValues();
                ParameterDiscreteValue pDV = new ParameterDiscreteValue();
                pDV.Value = value.ToString();
                paramValues.Add(pDV);
                // ApplyCurrentValues replaces the parameter's current values with this one
                // discrete value.
                viewer.ReportDocument.DataDefinition.ParameterFields[parmName].ApplyCurrentValues(paramValues);
            }
        }

        public string LoadReport(CRViewer2018 viewer)
        {
            string errorMessage;
            try
            {
                Logger.WriteLine(LogLine.ParmPrompt, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

                // Fires only when ReportSource is a non-empty string and the document is not
                // loaded. A non-string source makes the as cast null, so the check lets it through
                // to reading the parameters.
                if (viewer.ReportSource != null && !String.IsNullOrEmpty(viewer.ReportSource as string) &&
                  !viewer.ReportDocument.IsLoaded)
                {
                    throw new CrystalReportsException(ECR.Common.Descriptor.Messages.CommandLineInvalidAccess);
                }

                ParameterFieldDefinitions myParamDefinitions = viewer.ReportDocument.DataDefinition.ParameterFields;
                for (int i = 0; i < myParamDefinitions.Count; i++)
                {
                    // Add throws on a name that is already present, for example when LoadReport
                    // runs twice on the same dictionary. The generic catch returns that message
                    // instead.
                    Parms.Add(myParamDefinitions[i].Name, myParamDefinitions[i].PromptText);
                }

                errorMessage = String.Empty;
            }
            catch (NullReferenceException)
            {
                errorMessage = EvtaNex.ErrHandler.Messages.NullRef;
            }
            catch (Exception ce)
            {
                errorMessage = ce.Message;
            }

            // An empty string means success, otherwise the string is the error text.
            return errorMessage;
        }

        public void Dispose()
        {
            Dispose(true);    // There will be potentially enough resources
            GC.SuppressFinalize(this);      // in the dispose to warrant
        }

        // Protected implementation of Dispose method.
        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }

            if (disposing)
            {
                Parms = null;
            }


            // Note disposing has been done.
            Parms = null;
            disposed = true;
        }
    }
}
