/*
 * Turns an object into an XmlDocument through a supplied XmlSerializer, and fills an existing
 * object from LINQ to XML elements and attributes by reflection. Properties are matched to XML
 * names through the XmlName of their XDravonixSerialize attributes, which GetPropertyInfo looks
 * up. A class can take over its own handling through an XDravonixCustomSerialize deserialize
 * method or an XDravonixDeserailizeConvert convert method. The public Deserialize overloads pick
 * one of those hooks or the reflective walk, which recurses into attributes and child elements,
 * builds collections through DeserializeCollection, and converts text through CanChangeType and
 * ChangeType. Most steps log on entry and on exceptions through SeriLogLogging and then rethrow,
 * so failures still reach the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

using EvtaNex.Attributes;
using EvtaNex.Common;
using EvtaNex.Exceptions;
using EvtaNex.InterFaces;
using EvtaNex.Logging.SeriLog;
using Descriptor = EvtaNex.Common.Descriptor;

namespace EvtaNex.Xml.Serialization
{
    /// <summary>
    /// Static class with no fields, so every call works only on its arguments and the objects they
    /// reach. Most members are extension methods on object or PropertyInfo.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Serializes obj with the given serializer and returns the result as an XmlDocument. With
        /// a file name, the XML is written to that file, which is created or overwritten, and the
        /// document is read back from disk. Without one, the XML is built in memory only.
        /// Exceptions from the serializer, the file system or the load pass through unchanged.
        /// </summary>
        [ExtendedDebug(true)]
        public static XmlDocument SerializeObject(string filename, object obj, XmlSerializer serializer)
        {
            try
            {
                if (string.IsNullOrEmpty(filename) == false)
                {
                    // A bare file name such as out.xml has no directory part, so nothing is
                    // created and the file lands in the current directory. A path whose folder is
                    // missing gets its whole folder chain created before the stream opens.
                    if (Path.GetDirectoryName(filename) != string.Empty)
                        if (Directory.Exists(Path.GetDirectoryName(filename)) == false)
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(filename));
                        }

                    // FileMode.Create truncates an existing file, so an older, longer document
                    // can't leave trailing bytes behind.
                    using (FileStream strm = new FileStream(filename, FileMode.Create))
                    {
                        using (XmlTextWriter wtr = new XmlTextWriter(strm, new UTF8Encoding()))
                        {
                            serializer.Serialize(wtr, obj);
                        }
                    }
                    // The document is loaded only after both using blocks have closed the writer
                    // and the stream, so the file is complete and no longer locked when Load opens
                    // it.
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filename);
                    return (doc);
                }
                else
                {
                    using (MemoryStream strm = new MemoryStream())
                    {
                        using (XmlTextWriter wtr = new XmlTextWriter(strm, new UTF8Encoding()))
                        {
                            serializer.Serialize(wtr, obj);
                            // Serializing leaves the stream at its end, and Load reads from the
                            // current position, so without rewinding there would be nothing left
                            // to parse.
                            strm.Position = 0;
                            XmlDocument doc = new XmlDocument();
                            doc.Load(strm);
                            return (doc);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Passes a null file name, which sends the call down the in-memory branch so nothing
        /// touches the disk.
        /// </summary>
        [ExtendedDebug(true)]
        public static XmlDocument SerializeObject(this object obj, XmlSerializer serializer)
        {
            return (SerializeObject(null, obj, serializer));
        }

        /// <summary>
        /// Generic extension entry point for elements. It forwards to the non-generic element
        /// overload, so the constraint on T only limits which callers can use this form. A critical
        /// SerializationExceptoin is logged before it is rethrown, a non-critical one is rethrown
        /// without logging, and any other exception is logged and rethrown.
        /// </summary>
        [ExtendedDebug(true)]
        public static object Deserialize<T>(this object classObject, XElement xml, bool skipFirstElement = false, bool calledByCustom = false) where T : IXDravonixSerializable
        {
            SeriLogLogging.WriteLine($"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // With object, XElement, bool, bool arguments this binds to the public element
                // overload and not to the private walk, whose bool comes second.
                return (Deserialize(classObject, xml, skipFirstElement, calledByCustom));
            }
            catch (SerializationExceptoin eX)
            {
                if (eX.Critical)
                {
                    SeriLogLogging.WriteLineException(eX);
                    throw;
                }
                else
                {
                    throw;
                }
            }
            catch (Exception eX)
            {
                SeriLogLogging.WriteLineException(eX);
                throw;
            }
        }
        /// <summary>
        /// Same forwarding and logging as the element form, but for a single attribute. It binds to
        /// the public attribute overload.
        /// </summary>
        [ExtendedDebug(true)]
        public static object Deserialize<T>(this object classObject, XAttribute xmlAttr, bool skipFirstElement = false, bool calledByCustom = false) where T : IXDravonixSerializable
        {
            SeriLogLogging.WriteLine($"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                return (Deserialize(classObject, xmlAttr, skipFirstElement, calledByCustom));
            }
            catch (SerializationExceptoin eX)
            {
                if (eX.Critical)
                {
                    SeriLogLogging.WriteLineException(eX);
                    throw;
                }
                else
                {
                    throw;
                }
            }
            catch (Exception eX)
            {
                SeriLogLogging.WriteLineException(eX);
                throw;
            }
        }
        /// <summary>
        /// Main element entry point. It returns null when either the object or the element is null.
        /// Otherwise it picks one of three paths. The first is a whole-object custom deserialize
        /// method, taken when the type has an XDravonixCustomSerialize with Targets equal to All
        /// and calledByCustom is false. The second is an XDravonixDeserailizeConvert method. The
        /// third is the reflective walk. Callers must use the returned value, because the walk can
        /// hand back a different instance, for example a rebuilt collection or a converted System
        /// value.
        /// </summary>
        [ExtendedDebug(true)]
        public static object Deserialize(object obj, XElement ele, bool skipFirstElement = false, bool calledByCustom = false)
        {
            SeriLogLogging.WriteLine($"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                SeriLogLogging.WriteLine("\t>Ele: " + ele?.Name.LocalName);
                if (obj == null)
                {
                    return (null);
                }
                if (ele == null)
                {
                    return (null);
                }
                // Non-short-circuit "&" means IsCustomDravonixSerialize always runs, even when
                // calledByCustom is true. Its result is only used when calledByCustom is false.
                if (!calledByCustom & IsCustomDravonixSerialize(obj, AttributeTargets.All))
                {
                    // If the custom attribute names no deserialize method, this block does nothing
                    // and obj is returned untouched. Neither the convert hook nor the reflective
                    // walk runs in that case.
                    string methodName = null;
                    if (TryParseCustomSerializationMethods(obj, true, out methodName))
                    {
                        // The helper catches any exception from the custom method and reports
                        // false. That false becomes a SerializationExceptoin here, so a handler
                        // failure is never silently ignored.
                        if (!TryParseCustomDeSerialization(obj, ele, methodName, out _))
                        {
                            throw new SerializationExceptoin($"Could not custom deserialize element for {obj.GetType().Name} with method {methodName} ");
                        }
                    }
                }
                else
                {
                    string methodName = null;
                    // The convert method receives the original element, not a copy. Unlike the
                    // custom path, calledByCustom doesn't gate this branch, so a custom handler
                    // that calls back in with calledByCustom set still reaches its convert hook
                    // here.
                    if (TryParseCustomDeserialzeConvertMethods(obj, AttributeTargets.Property, out methodName))
                    {
                        if (!TryParseCustomConversion(obj, ele, methodName, out _))
                        {
                            throw new SerializationExceptoin($"Could not custom convert deserilized element data for {obj.GetType().Name} with method {methodName} ");
                        }
                    }
                    else
                    {
                        // The bool in second position selects the private reflective walk. Its
                        // result replaces obj, because collections are rebuilt as new instances.
                        obj = Deserialize(obj, calledByCustom, ele, skipFirstElement);
                    }
                }
                return (obj);
            }
            catch (SerializationExceptoin eX)
            {
                // Only critical serialization failures are logged here. Non-critical ones go up
                // unlogged for the caller to handle.
                if (eX.Critical)
                {
                    SeriLogLogging.WriteLineException(eX);
                    throw;
                }
                else
                {
                    throw;
                }
            }
            catch (Exception eX)
            {
                SeriLogLogging.WriteLineException(eX);
                throw;
            }
        }
        /// <summary>
        /// Attribute counterpart of the element entry point, with the same three paths. Unlike the
        /// element form, a null object or a null attribute returns obj itself rather than null. On
        /// the custom path the attribute is rewritten as an element before the handler sees it.
        /// </summary>
        [ExtendedDebug(true)]
        public static object Deserialize(object obj, XAttribute xmlAttr, bool skipFirstElement = false, bool calledByCustom = false)
        {
            SeriLogLogging.WriteLine($"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                SeriLogLogging.WriteLine("\t>Ele: " + xmlAttr?.Name.LocalName);
                if (obj == null)
                {
                    return (obj);
                }
                if (xmlAttr == null)
                {
                    return (obj);
                }
                if (!calledByCustom & IsCustomDravonixSerialize(obj, AttributeTargets.All))
                {
                    string methodName = null;
                    if (TryParseCustomSerializationMethods(obj, true, out methodName))
                    {
                        if (!TryParseCustomDeSerialization(obj, xmlAttr, methodName, out _))
                        {
                            throw new SerializationExceptoin($"Could not custom deserialize attribute for {obj.GetType().Name} with method {methodName} ");
                        }
                    }
                }
                else
                {
                    string methodName = null;
                    if (TryParseCustomDeserialzeConvertMethods(obj, AttributeTargets.Property, out methodName))
                    {
                        if (!TryParseCustomConversion(obj, xmlAttr, methodName, out _))
                        {
                            throw new SerializationExceptoin($"Could not custom convert deserilized attribute data for {obj.GetType().Name} with method {methodName} ");
                        }
                    }
                    else
                    {
                        // The two-argument private overload maps this attribute onto a single
                        // property of obj.
                        obj = Deserialize(obj, xmlAttr);
                    }
                }

                return (obj);
            }
            catch (SerializationExceptoin eX)
            {
                if (eX.Critical)
                {
                    SeriLogLogging.WriteLineException(eX);
                    throw;
                }
                else
                {
                    throw;
                }
            }
            catch (Exception eX)
            {
                SeriLogLogging.WriteLineException(eX);
                throw;
            }
        }
        /// <summary>
        /// Reflective walk over one element. The element's own name is matched to a property of
        /// obj. Attributes are then applied, and each child element is mapped to a property,
        /// recursing into the property's current value. When skipParentEle is set, the first child
        /// element is read instead of the element itself. The parent's name is still the one looked
        /// up as a property.
        /// </summary>
        [ExtendedDebug(true)]
        static object Deserialize(this object obj, bool calledByCustom, XElement ele, bool skipParentEle = false)
        {
            // Taken from the element passed in, even when skipParentEle later moves localEle down
            // to the first child.
            string parentEle = ele.Name.LocalName;
            // XElement's copy constructor makes a deep copy, so nothing done to localEle can
            // change the caller's tree.
            XElement localEle = new XElement(ele);
            SeriLogLogging.WriteLine("\t\t===>Ele Parent: " + parentEle);
            if (skipParentEle)
            {
                // A first node that is text, CDATA or missing leaves nothing to read, and obj
                // comes back as it is.
                localEle = ele.FirstNode is XElement firstEle ? new XElement(firstEle) : null;
                if (localEle == null)
                    return (obj);
            }
            // A self-closing element such as <Name/> with no attributes carries no data. Returning
            // here also skips LoadPropertyDefaults, so such an element never resets obj's null
            // properties.
            if (localEle.IsEmpty && !localEle.HasAttributes)
            {
                return (obj);
            }

            //we dont want to blow away populated collection while processing sub elements
            if (obj is ICollection == false)
                LoadPropertyDefaults(obj);

            // Collections go through DeserializeCollection, which replaces obj with a new
            // collection instance. The property, attribute and child steps below then don't run
            // for that element.
            if (IsEleCollection(localEle))
            {
                DeserializeCollection(ref obj, localEle, calledByCustom);
            }
            else
            {

                PropertyInfo propertyInfo;
                //  is it the object's primary type?
                propertyInfo = GetPropertyInfo(obj, parentEle);
                if (propertyInfo != null)//  the element we are processing has a mapping to a property in obj.
                {
                    // XElement.Value joins the text of all descendants, so an element with nested
                    // children passes their combined text.
                    SetProperty(propertyInfo, localEle.Value, obj);
                }
                else
                {
                    //  not sure what element we just encountered
                    if (obj.GetType().Namespace == "System") //if its a basic system type [including string] and wasnt
                    {
                        //  did we just encounter an undecalared string?
                        obj = ChangeType(localEle.Value, obj, obj.GetType());
                    }
                    else if (obj.GetType().FullName == "System.Security.SecureString")
                    {
                        // Puts the element text into a new SecureString that replaces obj.
                        obj = ConvertToSecureStringObject(localEle);
                    }
                    else if (propertyInfo == null && obj.GetType().Name == parentEle)
                    {
                        propertyInfo = obj.GetType().GetProperty("");
                    }
                }

                // Each attribute goes through the public attribute entry point, so a type's custom
                // or convert hooks apply per attribute. The result is fed back into obj for the
                // next one.
                if (localEle.HasAttributes)
                {
                    foreach (var item in localEle.Attributes())
                    {
                        obj = Deserialize(obj, item, false, calledByCustom);
                    }

                }

                //now on to the nested items
                if (localEle.HasElements)
                {
                    //iterate Child element vs property to determine how to set the value
                    foreach (XElement childEle in localEle.Elements())
                    {
                        // The child's local name is compared with XmlName values on obj's
                        // properties, and a namespace prefix is ignored.
                        PropertyInfo childPropertyInfo = GetPropertyInfo(obj, childEle.Name.LocalName);
                        if (childPropertyInfo == null)
                        {
                            /*process its attributes to see if there are any values there we dont want to lose*/
                            if (childEle.HasAttributes || childEle.HasElements)
                            {
                                // Every descendant of the unmapped child, at any depth, is
                                // deserialized against obj itself. Any of them whose names match
                                // obj's properties still set those properties, and obj is filled
                                // in place by those calls.
                                List<object> objs = new List<object>();
                                Shared.Common.ForEach<XElement>(childEle.Descendants(), (e) =>
                                {
                                    objs.Add(Deserialize(obj, e, false, calledByCustom));
                                });
                            }
                            // The child itself has no property to set, so it is skipped.
                            continue;
                        }
                        // Because LoadPropertyDefaults ran earlier, string properties read as
                        // string.Empty here rather than null, so they take the recursive branch
                        // below.
                        object currentValue = childPropertyInfo?.GetValue(obj, null);


                        // A current value that converts to the property type, such as an int 0 in
                        // an int property, is normalized to that type. A value that can't be
                        // converted, such as a class that isn't IConvertible, is kept as it is and
                        // recursed into.
                        if (CanChangeType(currentValue, childPropertyInfo?.PropertyType))
                        {
                            currentValue = ChangeType(currentValue, obj, childPropertyInfo.PropertyType);
                        }
                        if (currentValue == null)
                        {
                            // Only System-typed properties get the element text through
                            // Convert.ChangeType (a nullable one as its underlying type) and are
                            // set below. Other types still null throw.
                            if (childPropertyInfo?.PropertyType.Namespace == "System")
                            {
                                // For example, a null int? property and <Count>42</Count> give
                                // Convert.ChangeType("42", typeof(int)), which yields 42. Text
                                // that doesn't parse throws FormatException out of the walk.
                                currentValue = Convert.ChangeType(childEle.Value, Nullable.GetUnderlyingType(childPropertyInfo.PropertyType) ?? childPropertyInfo.PropertyType);
                            }
                            if (currentValue == null)
                            {
                                throw new Exception($"Need to add this type to the [Deserealize(this object obj, XElement ele, bool skipParentEle = false)] method: " + (childPropertyInfo?.PropertyType?.Name ?? "Could not determine Property Name."));
                            }
                            childPropertyInfo.SetValue(obj, currentValue);
                        }
                        else
                        {
                            // For a string property, the current value string.Empty is passed as
                            // obj. The inner walk finds no mapped property on a string, takes the
                            // System branch, and converts the child text. <Name>abc</Name>
                            // therefore returns "abc", which is then set on the property.
                            object valueDravonix = Deserialize(currentValue, childEle, false, calledByCustom);
                            childPropertyInfo.SetValue(obj, valueDravonix);
                        }
                    }
                }
                else if (localEle?.FirstNode?.NodeType == XmlNodeType.CDATA && !localEle.HasAttributes)
                {
                    // Reached only for an element without child elements or attributes whose first
                    // node is CDATA. The property named by the element itself receives the raw
                    // text, with no type conversion. If no property matches, nothing is set.
                    var pi = GetPropertyInfo(obj, localEle.Name.LocalName);
                    pi?.SetValue(obj, localEle.Value);
                }
            }

            return (obj);
        }
        /// <summary>
        /// Maps one attribute to the property whose XmlName equals the attribute's local name. When
        /// no property matches, CanChangeType sees a null type and returns false, and the null
        /// check below skips the set, so obj comes back unchanged. A failure is logged and
        /// rethrown.
        /// </summary>
        [ExtendedDebug(true)]
        static object Deserialize(this object obj, XAttribute xmlAttr)
        {
            SeriLogLogging.WriteLine($"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (xmlAttr == null)
                {
                    return (obj);
                }
                string localName = xmlAttr.Name.LocalName;
                SeriLogLogging.WriteLine("\t\t===>Attribute: " + localName);
                PropertyInfo propertyInfo = GetPropertyInfo(obj, localName);

                // For example, Port="8080" on an int property makes Convert.ChangeType succeed in
                // the check, so ChangeType returns 8080 and it is set directly.
                if (CanChangeType(((XAttribute)xmlAttr).Value, propertyInfo?.PropertyType))
                {//work through all the crazy converters to determine how to convert the string to the target type
                    object valueToSet = ChangeType(((XAttribute)xmlAttr).Value, obj, propertyInfo.PropertyType);
                    propertyInfo.SetValue(obj, valueToSet);
                }
                else
                {
                    if (propertyInfo != null)
                    {
                        // Reached only when the direct check failed, so ChangeType tries the
                        // ConvertTo methods (the current value as their target) and SecureString.
                        propertyInfo.SetValue(obj, ChangeType(((XAttribute)xmlAttr).Value, propertyInfo.GetValue(obj), propertyInfo.PropertyType));
                    }
                }
                return (obj);
            }
            catch (Exception eX)
            {
                SeriLogLogging.WriteLineException(eX);
                throw;
            }
        }
        /// <summary>
        /// Builds the collection for an element whose children are its items. The item type is the
        /// first generic argument of obj's type, so obj must be a generic ICollection. Each item is
        /// created, given defaults, and deserialized through the public entry point so its own
        /// hooks apply. The items are collected into an array that is passed to the collection
        /// type's constructor. For example, &lt;Services&gt; with two &lt;Service&gt; children and
        /// a List&lt;Service&gt; gives an array of length 2 and a new List&lt;Service&gt; built
        /// from it.
        /// </summary>
        [ExtendedDebug(true)]
        static void DeserializeCollection(ref object obj, XElement ele, bool calledByCustom = false)
        {
            SeriLogLogging.WriteLine($"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // The element's first node must be an element. Leading text or a comment makes
                // this cast throw InvalidCastException, which is logged and rethrown.
                string localName = ((XElement)ele.FirstNode).Name.LocalName;
                Type collProperty = null;
                if (obj is ICollection)
                {
                    // A non-generic collection such as ArrayList has no generic arguments, so
                    // indexing the first one throws.
                    collProperty = obj.GetType().GetGenericArguments()[0];
                }
                else
                {
                    throw new Exception("This is a collection routine, but the element is not marked as a collection for the resulting object: " + localName);
                }
                // The array is sized by counting the elements GetXElements returns for the first
                // child's name. The loop below fills it in order from GetXmlLoop for that same
                // name.
                int count = Xml.Common.GetXElements(ele, localName).Count();
                // This instance only supplies the runtime type used as the array's element type.
                // Each item in the loop gets a fresh instance.
                object objMyObject = Shared.Common.CreateInstance(collProperty);
                var iArray = Array.CreateInstance(objMyObject.GetType(), count);
                int arrayIndex = 0;
                foreach (var item in Xml.Common.GetXmlLoop(ele, new List<string> { ((XElement)ele.FirstNode).Name.LocalName }))
                {
                    objMyObject = Shared.Common.CreateInstance(collProperty);
                    objMyObject.LoadPropertyDefaults();
                    // calledByCustom is passed on, so an item type's whole-object custom hook is
                    // skipped whenever the outer call came from a custom handler.
                    objMyObject = Deserialize(objMyObject, item, false, calledByCustom);
                    iArray.SetValue(objMyObject, arrayIndex);//start setting array values
                    arrayIndex++;
                }
                // The caller's reference is replaced by a new collection of the same type built
                // from the filled array. The original collection instance is not filled.
                obj = Activator.CreateInstance(obj.GetType(), iArray);
            }
            catch (Exception colEx)
            {
                SeriLogLogging.WriteLineException(colEx);
                throw;
            }
        }

        [Obsolete("Was but is no more", true)]
        private static void GetXmlValue(IXDravonixSerialize attr, ref object docTypeModel, XElement childXml)
        {
            var propertyInfo = GetPropertyInfo(docTypeModel, childXml.Name.LocalName);
            object currentValue = propertyInfo?.GetValue(docTypeModel, null);
            CanChangeType(currentValue, propertyInfo?.PropertyType ?? typeof(object));

            if (currentValue == null)
            {
                if ((propertyInfo?.PropertyType ?? typeof(object)) == typeof(string))
                {
                    currentValue = childXml.Value;
                }
            }
            else
            {
                currentValue = Deserialize(currentValue, childXml);
            }


            if (propertyInfo != null && currentValue != null)
            {
                propertyInfo.SetValue(docTypeModel, currentValue ?? Shared.Common.GetDefault(attr.DataType));
            }
        }

        /// <summary>
        /// Gives the same result as the three-argument form, which it calls with the first three
        /// arguments.
        /// </summary>
        public static object ChangeType(this object srcObject, object destObject, Type type, PropertyInfo propertyInfo)
        {
            return (ChangeType(srcObject, destObject, type));
        }
        
        /// <summary>
        /// Converts srcObject to type t. If CanChangeType succeeds, bool goes through ToBool, enums
        /// through GetEnum, and everything else through Convert.ChangeType. Otherwise a public
        /// method named ConvertTo is tried, first on t, then on destObject's runtime type, then on
        /// srcObject's type. SecureString is built directly. Anything else throws
        /// InvalidCastException, which is logged and rethrown.
        /// </summary>
        [ExtendedDebug(true)]
        public static object ChangeType(this object srcObject, object destObject, Type t)
        {
            SeriLogLogging.WriteLine($"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (CanChangeType(srcObject, t) == true)
                {
                    if (t == typeof(bool))
                    {
                        bool temp = Shared.Common.ToBool(srcObject.ToString());
                        return (Convert.ChangeType(temp, t));
                    }
                    else if (t.IsEnum)
                    {
                        return (Shared.Common.GetEnum(t,srcObject));
                    } 
                    else 
                    {
                        return (Convert.ChangeType(srcObject, t));
                    }
                    
                }
                else
                {
                    //givin a source and destination type, try to accomodate for custom converters defined in the destination type if they exist
                    //try to convert from the souce type to the destination
                    if (t.GetMethod("ConvertTo") != null)
                    {
                        object retVal = t.GetMethod("ConvertTo").Invoke(destObject, new object[] { srcObject });
                        return (retVal);
                    }
                    else if (destObject?.GetType().GetMethod("ConvertTo") != null)
                    {
                        object retVal = destObject.GetType().GetMethod("ConvertTo")?.Invoke(destObject, new object[] { srcObject });
                        return (retVal);
                    }
                    //try to convert the from type
                    else if (srcObject.GetType().GetMethod("ConvertTo") != null)
                    {
                        object retVal = srcObject.GetType().GetMethod("ConvertTo")?.Invoke(destObject, new object[] { srcObject });
                        return (retVal);
                    }
                    else if (t == typeof(SecureString))
                    {
                        // Reached only when none of the three types offers a ConvertTo method.
                        return (Authentication.Security.ConvertToSecureString(srcObject.ToString()));
                    }


                    else
                        throw new InvalidCastException("Cannot convert to type: " + t.Name);

                }
            }
            catch (Exception eX)
            {
                SeriLogLogging.WriteLineException(eX);
                throw;
            }
        }
        /// <summary>
        /// Reports whether srcObject can be turned into type by actually trying the conversion. A
        /// null object or a null type gives false, which is why null current values in the walk
        /// take the null branch. Exceptions from the bool and enum attempts are swallowed, and the
        /// final Convert.ChangeType trial decides. For example, ("abc", int) throws FormatException
        /// and gives false, while ("12", int) gives true.
        /// </summary>
        private static bool CanChangeType(this object obj, Type type)
        {
            if (type == null)
            {
                return false;
            }

            if (obj == null)
            {
                return false;
            }
            try
            {
                try
                {
                    if (type == typeof(bool))
                    {
                        bool temp = Shared.Common.ToBool(obj.ToString());
                        return (true);
                    }
                    else if (type.IsEnum && Shared.Common.GetEnum(type, obj) != null)
                    {
                        return (true);
                    }
                }
                catch (Exception)
                {

                }
                Convert.ChangeType(obj, type);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Copies the element's full text, including descendant text, into a SecureString one
        /// character at a time and returns a copy of it.
        /// </summary>
        private static object ConvertToSecureStringObject(XElement eleToProcess)
        {
            var retVal = new SecureString();
            for (int i = 0; i < eleToProcess.Value.Length; i++)
            {
                retVal.AppendChar(eleToProcess.Value[i]);
            }
            return (retVal.Copy());
        }
        /// <summary>
        /// For an object outside the System namespace, each public property that reads as null is
        /// given a default by LoadDefault. Strings get string.Empty, and other types get what
        /// GetDefault returns. Objects in the System namespace, strings among them, are left alone.
        /// Each property is read with GetValue and no index, so an indexer on the type makes that
        /// read throw.
        /// </summary>
        [ExtendedDebug(true)]
        private static void LoadPropertyDefaults(this object obj)
        {
            if (obj?.GetType().Namespace == "System")
            {
                if (obj == null)
                {
                    var th = obj.GetType();
                    if (th == typeof(string))
                        obj = string.Empty;
                    else if (th == typeof(DateTime))
                        obj = new DateTime(1900, 01, 01);
                    else
                        obj = Shared.Common.GetDefault(obj.GetType());
                }
            }
            else if (obj?.GetType().Namespace == "System" && obj != null)
            {
                return;
            }
            else
            {
                // Type.GetProperties lists public instance and static properties, so a null static
                // property is set here as well.
                foreach (var item in obj.GetType().GetProperties())
                {
                    if (item.GetValue(obj) == null)
                    {
                        LoadDefault(obj, item);
                    }


                }
            }

            void LoadDefault(object obj2, PropertyInfo item)
            {
                if (item.PropertyType == typeof(string))
                {
                    item.SetValue(obj2, string.Empty, BindingFlags.GetProperty, null, null, null);
                }
                else if (item.PropertyType == typeof(DateTime))
                    item.SetValue(obj2, new DateTime(1900, 01, 01), BindingFlags.GetProperty, null, null, null);
                else
                {
                    item.SetValue(obj2, Shared.Common.GetDefault(item.GetType()), BindingFlags.GetProperty, null, null, null);
                }
            }
        }
        [ExtendedDebug(true)]
        static bool TryCreateObject(string name, out object obj)
        {
            SeriLogLogging.WriteLine($"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                obj = null;
                obj = Shared.Common.GetInstance(obj.GetType());
                return (true);
            }
            catch (Exception eX)
            {
                SeriLogLogging.WriteLineException(eX);
                throw;
            }
        }

        [Description("Not being used?")]
        [ExtendedDebug(true)]
        static bool TryCustomConvertTo(object obj, XObject ele, AttributeTargets attributeTargets, out object objX2)
        {
            SeriLogLogging.WriteLine($"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                objX2 = null;
                return (false);
            }
            catch (Exception eX)
            {
                SeriLogLogging.WriteLineException(eX);
                throw;
            }
        }

        /// <summary>
        /// Looks up a public method named methodName on obj's runtime type and calls it with the
        /// original XML object and false as arguments. The handler must take those two parameters
        /// and fill obj itself, and obj is returned through objX2. Any exception from the call is
        /// logged and reported as false. If no method has that name, nothing runs and the result is
        /// still true.
        /// </summary>
        [ExtendedDebug(true)]
        private static bool TryParseCustomConversion(object obj, XObject ele, string methodName, out object objX2)
        {
            // The lookup sits outside the try block, so a null name or overloaded methods throw
            // straight to the caller instead of returning false.
            MethodInfo mInfo = obj?.GetType()?.GetMethod(methodName);
            try
            {
                var bool_to_write_log_format = false;
                mInfo?.Invoke(obj, new object[] { ele, bool_to_write_log_format });
                objX2 = obj;
                return (true);
            }
            catch (Exception eX)
            {
                objX2 = null;
                SeriLogLogging.WriteLineException(eX);
                return (false);
            }
        }
        /// <summary>
        /// Runs the type's custom deserialize method on a copy of the XML. An attribute such as
        /// Port="8080" becomes the element &lt;Port&gt;8080&lt;/Port&gt;, so handlers only ever see
        /// elements. Exceptions are logged and reported as false, as in TryParseCustomConversion.
        /// Any XObject other than an element or an attribute lands in the catch and gives false.
        /// </summary>
        [ExtendedDebug(true)]
        private static bool TryParseCustomDeSerialization(this object obj, XObject ele, string methodName, out object objX2)
        {
            MethodInfo mInfo = obj?.GetType()?.GetMethod(methodName);
            try
            {
                XElement localEle = null;
                if (ele is XAttribute)
                {
                    localEle = new XElement(((XAttribute)ele).Name, ((XAttribute)ele).Value);
                }
                else if (ele is XElement)
                {
                    localEle = new XElement((XElement)ele);
                }
                else
                {
                    throw new ArgumentException($"XObject is not XAttribute or XElement.  Type is unsupported in TryParseCustomDeSerialization.");
                }
                bool bool_to_write_log_format = false;
                mInfo?.Invoke(obj, new object[] { localEle, bool_to_write_log_format });
                objX2 = obj;
                return (true);
            }
            catch (Exception eX)
            {
                objX2 = null;
                SeriLogLogging.WriteLineException(eX);
                return (false);
            }
        }

        /// <summary>
        /// Finds XDravonixCustomSerialize on obj's type through GetCustomAttr and reports true only
        /// when it names a non-empty deserialize method. methodName is string.Empty when there is
        /// no attribute, and holds the attribute's value otherwise.
        /// </summary>
        [ExtendedDebug(true)]
        private static bool TryParseCustomDeSerializationMethod(this object obj, out string methodName)
        {
            bool retVal = false;
            methodName = string.Empty;
            XDravonixCustomSerialize obCust = (XDravonixCustomSerialize)Shared.Common.GetCustomAttr<XDravonixCustomSerialize>(obj.GetType(), false);
            if (obCust != null)
            {
                methodName = obCust.MethodNameDeSerialize;
                if (string.IsNullOrEmpty(methodName) == false)
                {
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }
            }
            else
            {
                retVal = false;
            }
            return (retVal);
        }
        /// <summary>
        /// Reports true whenever obj's type carries XDravonixDeserailizeConvert and returns its
        /// MethodName, even if that name is empty. Lookup failures are logged and rethrown.
        /// </summary>
        [ExtendedDebug(true)]
        private static bool TryParseCustomDeserialzeConvertMethods(object obj, AttributeTargets attributeTargets, out string methodName)
        {
            SeriLogLogging.WriteLine($"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                bool retVal = false;
                methodName = null;
                XDravonixDeserailizeConvert obCust = (XDravonixDeserailizeConvert)Shared.Common.GetCustomAttr<XDravonixDeserailizeConvert>(obj.GetType(), false);
                if (obCust != null)
                {
                    retVal = true;
                    methodName = obCust.MethodName;
                }
                return (retVal);
            }
            catch (Exception LogEx)
            {
                SeriLogLogging.WriteLineException(LogEx);
                throw;
            }
        }
        /// <summary>
        /// Only the deserialize direction is supported. Passing false throws NotSupportedException.
        /// </summary>
        [ExtendedDebug(true)]
        static bool TryParseCustomSerializationMethods(this object obj, bool deSerialze, out string methodName)
        {
            if (deSerialze)
            {
                return (obj.TryParseCustomDeSerializationMethod(out methodName));
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Used with a PropertyInfo by SetProperty and GetProperties to fetch a property's
        /// XDravonixSerialize settings. It returns false with attr null when none is present.
        /// </summary>
        [ExtendedDebug(true)]
        public static bool IsDravonixSerializable(this object obj, bool inherit, out IXDravonixSerialize attr)
        {
            SeriLogLogging.WriteLine($"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Returns the first XDravonixSerialize attribute found on the object itself when it
                // is a member such as a PropertyInfo, otherwise on the object's runtime type.
                foreach (XDravonixSerialize customAttribute in (obj as MemberInfo ?? obj.GetType()).GetCustomAttributes<XDravonixSerialize>())
                {
                    attr = customAttribute;
                    return (true);
                }
                attr = null;
                return (false);
            }
            catch (Exception eX)
            {
                SeriLogLogging.WriteLineException(eX);
                throw;
            }
        }
        /// <summary>
        /// Scans XDravonixCustomSerialize attributes, including inherited ones, on obj's runtime
        /// type. It returns true only when an attribute's Targets equals the argument exactly.
        /// Callers pass All, so an attribute aimed at Enum, which SetProperty uses, doesn't turn on
        /// the whole-object custom path.
        /// </summary>
        [ExtendedDebug(true)]
        static bool IsCustomDravonixSerialize(object obj, AttributeTargets attributeTargets)
        {
            SeriLogLogging.WriteLine($"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                bool retVal = false;
                foreach (XDravonixCustomSerialize customAttribute in obj?.GetType().GetCustomAttributes<XDravonixCustomSerialize>(true))
                {
                    if (customAttribute != null && customAttribute.Targets == attributeTargets)
                    {
                        retVal = true;
                        break;
                    }
                }
                return (retVal);
            }
            catch (Exception eX)
            {
                SeriLogLogging.WriteLineException(eX);
                throw;
            }
        }

        /// <summary>
        /// Treats an element as a collection when it carries an attribute named
        /// Descriptor.Messages.TagIsCollection, whatever that attribute's value is. It also does so
        /// when the element has no attributes and its first child element is named like itself
        /// minus the last character. Mixed content whose first node is text makes the cast in the
        /// second test throw.
        /// </summary>
        [ExtendedDebug(true)]
        static bool IsEleCollection(XElement ele)
        {
            SeriLogLogging.WriteLine($"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                //  the element being passed in here is the top object that is used to determine if it is a collection or not.
                //  method may loop through items ie: services, but we need to reference the singular object service to validate the deserialization.
                string eleName = ele.Name.LocalName;
                if (ele.HasAttributes && ele.Attribute(Descriptor.Messages.TagIsCollection) != null)
                {
                    return (true);
                }
                else if (!ele.HasAttributes && ele.HasElements && ((XElement)ele.FirstNode).Name.LocalName == eleName.Substring(0, eleName.Length - 1))
                {
                    return (true);
                }
                else
                {
                    return (false);
                }
            }
            catch (Exception eX)
            {
                SeriLogLogging.WriteLineException(eX);
                throw;
            }
        }

        /// <summary>
        /// Lazily yields each XDravonixSerialize attribute on the property, inherited ones
        /// included, as IXDravonixSerialize. Each is cast with as, so one not implementing the
        /// interface comes out null. A null property yields a single null.
        /// </summary>
        public static IEnumerable<IXDravonixSerialize> GetAttributeXDravonix(this PropertyInfo xDravonixPropertyInfo)
        {
            if (xDravonixPropertyInfo == null)
                yield return null;
            else
            {
                foreach (var thing2 in xDravonixPropertyInfo?.GetCustomAttributes(typeof(XDravonixSerialize), true))
                {
                    IXDravonixSerialize bababab = thing2 as IXDravonixSerialize;
                    yield return bababab;
                }
            }
        }
        /// <summary>
        /// Lazily yields the properties that IsDravonixSerializable accepts. Unlike
        /// GetPropertiesXDravonix, each qualifying property comes out once, however many
        /// XDravonixSerialize attributes it has.
        /// </summary>
        public static IEnumerable<PropertyInfo> GetProperties<T>(this object obj)
        {

            if (obj.GetType().IsAbstract)
            {
                foreach (var thing in GetProperties<T>(obj.GetType().BaseType))
                {

                    if (thing.IsDravonixSerializable(true, out var p))
                    {
                        yield return thing;
                    }
                }
            }
            else
            {
                foreach (var thing in obj.GetType().GetProperties())
                {

                    if (thing.IsDravonixSerializable(true, out var p))
                    {
                        yield return thing;
                    }
                }
            }
        }
        /// <summary>
        /// Lazily yields public properties carrying XDravonixSerialize, inherited ones included.
        /// When the runtime type is abstract, it reads the base type's properties instead.
        /// GetPropertyInfo uses this for every name lookup.
        /// </summary>
        public static IEnumerable<PropertyInfo> GetPropertiesXDravonix(this object obj)
        {
            if (obj.GetType().IsAbstract)
            {
                PropertyInfo[] props = obj.GetType().BaseType.GetProperties();
                foreach (PropertyInfo pi in props)
                {
                    object[] atribs = pi.GetCustomAttributes(typeof(XDravonixSerialize), true);
                    // A property is yielded once for each XDravonixSerialize attribute it carries,
                    // so one with several such attributes appears several times.
                    foreach (XDravonixSerialize att in atribs)
                    {
                        yield return pi;
                    }
                }
            }
            else
            {
                PropertyInfo[] props = obj.GetType().GetProperties();
                foreach (PropertyInfo pi in props)
                {
                    object[] atribs = pi.GetCustomAttributes(typeof(XDravonixSerialize), true);
                    foreach (XDravonixSerialize att in atribs)
                    {
                        yield return pi;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first property with any XDravonixSerialize attribute whose XmlName equals
        /// name, or null when none does. The comparison is ordinal and case-sensitive, so XmlName
        /// "Port" matches &lt;Port&gt; but not &lt;port&gt;. Type.GetProperties has no guaranteed
        /// order, so if two properties share an XmlName, which one is returned isn't fixed.
        /// </summary>
        public static PropertyInfo GetPropertyInfo(this object obj, string name)
        {
            PropertyInfo propInfo = null;
            foreach (var p in obj.GetPropertiesXDravonix().Where(p =>
            {
                var found = p.GetAttributeXDravonix().Where(xa => xa.XmlName == name).Count();
                return found != 0;
            }))
            {
                var bFound = (IXDravonixSerialize)p.GetCustomAttribute(typeof(XDravonixSerialize));
                return p;
            }
            return propInfo;
        }

        /// <summary>
        /// Writes an attribute's text to the given property through the string overload. A null
        /// property is ignored, and failures are logged and rethrown.
        /// </summary>
        [ExtendedDebug(true)]
        public static void SetProperty(PropertyInfo propertyInfo, XAttribute attrChild, object objectToSet)
        {
            try
            {
                if (propertyInfo == null)
                {
                    return;
                }
                
                SeriLogLogging.WriteLine($"\r\n\t\tAttr: {attrChild.Name}, PropInfo: {propertyInfo.Name}, object {objectToSet.GetType().Name}");
                SetProperty(propertyInfo, attrChild.Value, objectToSet);
            }
            catch (Exception eX)
            {
                SeriLogLogging.WriteLineException(eX);
                throw;
            }
        }
        /// <summary>
        /// Writes a text value to a property, but only when the property has XDravonixSerialize and
        /// isn't marked as a collection. Other properties keep their value. Enums use Enum.Parse
        /// unless the object's type has XDravonixCustomSerialize attributes aimed at Enum. Type
        /// values are resolved by name, and everything else goes through ChangeType with the
        /// current value as the destination.
        /// </summary>
        [ExtendedDebug(true)]
        public static void SetProperty(PropertyInfo propertyInfo, string value, object objectToSet)
        {
            SeriLogLogging.WriteLine($"{Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (propertyInfo == null)
                {
                    return;
                }
                // Collections are skipped here because DeserializeCollection fills them.
                if (propertyInfo.IsDravonixSerializable(true, out var attrPropX))
                {
                    if (attrPropX.IsACollection == false)
                    {
                        if (propertyInfo.PropertyType.IsEnum)
                        {
                            // cAttrs is a lazy query. Count() and the foreach below each evaluate
                            // it again.
                            var cAttrs = objectToSet?.GetType()?.GetCustomAttributes<XDravonixCustomSerialize>()
                                ?.Where(a => a.Targets == AttributeTargets.Enum);
                            if (cAttrs == null || cAttrs?.Count() == 0)
                            {
                                // Enum.Parse is case-sensitive, accepts a member name or a numeric
                                // string, and throws ArgumentException for text that matches
                                // neither.
                                object xEnum = Enum.Parse(propertyInfo.PropertyType, (value));
                                propertyInfo.SetValue(objectToSet, xEnum);
                            }
                            else
                            {
                                // Each matching attribute's deserialize method is called with the
                                // raw string, and that method has to set the enum property itself.
                                // Methods that can't be found are skipped.
                                foreach (var cAttr in cAttrs)
                                {
                                    string methodName = cAttr.MethodNameDeSerialize;
                                    var methodInfo = objectToSet?.GetType().GetMethod(methodName);
                                    if (methodInfo == null)
                                    {
                                        continue;
                                    }
                                    methodInfo.Invoke(objectToSet, new object[] { value });
                                }
                            }
                            
                        }
                        else if (propertyInfo.PropertyType == typeof(Type))
                        {
                            // "Int32" becomes "System.Int32", which resolves to int, while
                            // "System.String" is used as is. The test is a substring match, so any
                            // name containing "System" is left unprefixed. Type.GetType returns
                            // null for an unknown name, and that null is stored.
                            string localValue = "System." + value;
                            if (value.Contains("System"))
                                localValue = value;
                            propertyInfo.SetValue(objectToSet, Type.GetType(localValue ?? ""));
                        }
                        else
                        {
                            var propInfoLocal = objectToSet.GetPropertyInfo(propertyInfo.Name);
                            // The current property value is passed as the destination so that a
                            // ConvertTo method on it can run. For example, "8080" on an int
                            // property converts directly to 8080.
                            propertyInfo.SetValue(objectToSet, ChangeType(value, propertyInfo.GetValue(objectToSet), propertyInfo.PropertyType, propInfoLocal));
                        }
                    }
                }
            }
            catch (Exception eX)
            {
                SeriLogLogging.WriteLineException(eX);
                throw;
            }
        }

    }
}
