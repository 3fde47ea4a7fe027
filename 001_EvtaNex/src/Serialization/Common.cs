/*
 * Converts between object graphs and XML by reflection, steered by the XDravonixSerialize
 * attribute on properties (XmlName, DataType, IsACollection, IsAttribute) and by the
 * XDravonixCustomSerialize attribute on classes, which names a method that deserializes the class
 * itself. Reading starts at ReadXml, which loads the reader and calls Deserialize. Deserialize
 * either hands the element to the class's custom method or walks the child elements in
 * Deserealize. That walk matches each element name to a property and assigns it through the
 * SetProperty overloads, which recurse for nested elements and end in ChangeType for text. Writing
 * goes the other way through SerializeDravonixSerilizableObject, SerializeProperty and
 * SerializeCollection, while the SerializeObject, DeserializeObject and ToXml helpers wrap
 * XmlSerializer and DataContractSerializer over files or memory. Most failures are logged through
 * SeriLogLogging and rethrown; a non-critical SerializationExceptoin is rethrown without logging.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using EvtaNex.Attributes;
using EvtaNex.Authentication;
using EvtaNex.Common.Descriptor;
using EvtaNex.Exceptions;
using EvtaNex.InterFaces;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Shared;
using EvtaNex.Xml;

namespace EvtaNex.Serialization
{
    /// <summary>
    /// Marked obsolete in favour of EvtaNex.Xml.Serialization; call sites still build (warning only).
    /// </summary>
    [Obsolete("use EvtaNex.Xml.Serialization", false)]
    public static class Common
    {
        /// <summary>
        /// Reports whether obj can be converted to type by actually attempting the conversion and
        /// discarding the result, so the check costs as much as the conversion. A null obj or null
        /// type gives false. For example, "12" to int succeeds in Convert.ChangeType and gives
        /// true, while "abc" to int throws FormatException and gives false.
        /// </summary>
        public static bool CanChangeType(this object obj, Type type)
        {
            if (type == null)
            {
                return false;
            }

            if (obj == null)
            {
                return false;
            }

            // A Boolean target is first tried through Shared.Common.ToBool on the string form. If
            // that throws, the exception is swallowed and Convert.ChangeType gets a second attempt
            // below, so a value it accepts can still pass.
            try
            {
                if (type == typeof(Boolean))
                {
                    Shared.Common.ToBool(obj.ToString());

                    return true;
                }
            }
            catch (Exception) { }

            try
            {
                Convert.ChangeType(obj, type);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Forwards to the three-argument overload below, which does the conversion; SetProperty's
        /// string overload calls this form.
        /// </summary>
        public static object ChangeType(this object srcObject, object destObject, Type type, PropertyInfo propertyInfo)
        {
            return ChangeType(srcObject, destObject, type);
        }

        /// <summary>
        /// Tries conversions in a fixed order: empty text for a nullable target gives null; then
        /// Convert.ChangeType (Boolean through ToBool); then a public ConvertTo method on the
        /// target type, on destObject's type and on the source's type; then SecureString; otherwise
        /// InvalidCastException. The first route that applies decides the result, so adding a
        /// ConvertTo method to a type that Convert.ChangeType already handles changes nothing.
        /// </summary>
        [ExtendedDebug(true, false)]
        public static object ChangeType(this object srcObject, object destObject, Type t)
        {
            SeriLogLogging.WriteLine(
                $"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // A nullable target is converted as its underlying type, and empty text gives null.
                if (Nullable.GetUnderlyingType(t) != null && string.IsNullOrEmpty(srcObject?.ToString()))
                {
                    return null;
                }
                // From here on a Nullable target is handled as its underlying type. For example,
                // int? with "5" becomes int and yields a boxed 5, which can be assigned to the
                // int? property.
                t = Nullable.GetUnderlyingType(t) ?? t;

                if (srcObject.CanChangeType(t))
                {
                    if (t == typeof(Boolean))
                    {
                        // The text goes through ToBool and the resulting bool is then boxed, so
                        // the values ToBool accepts decide what counts as true.
                        return Convert.ChangeType(Shared.Common.ToBool(srcObject.ToString()), t);
                    }
                    else
                    {
                        return Convert.ChangeType(srcObject, t);
                    }
                }

                // Type.GetMethod by name finds a public method called ConvertTo. It throws
                // AmbiguousMatchException when more than one overload of that name exists.
                // destObject is passed as the instance, which Invoke ignores for a static method,
                // and the source object is the only argument.
                if (t.GetMethod("ConvertTo") != null)
                {
                    return t.GetMethod("ConvertTo").Invoke(destObject, new object[] { srcObject });
                }

                // This lookup uses destObject's runtime type, which can be a subclass of t with
                // its own ConvertTo. It is skipped when destObject is null.
                if (destObject?.GetType().GetMethod("ConvertTo") != null)
                {
                    return destObject.GetType().GetMethod("ConvertTo").Invoke(destObject, new object[] { srcObject });
                }

                // The source's own type is searched last, still with destObject as the invocation
                // target and the source as the argument.
                if (srcObject.GetType().GetMethod("ConvertTo") != null)
                {
                    return srcObject.GetType().GetMethod("ConvertTo").Invoke(destObject, new object[] { srcObject });
                }

                // SecureString has no IConvertible support, so it is built from the source's
                // string form by Security.ConvertToSecureString.
                if (t == typeof(SecureString))
                {
                    return Security.ConvertToSecureString(srcObject.ToString());
                }

                throw new InvalidCastException("Cannot convert to type: " + t.Name);
            }
            catch (Exception ex)
            {
                
                // Every failure, including the InvalidCastException above, is logged and rethrown
                // with its original stack trace.
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Deserialize object that dont have
        /// property to assign collection value.
        /// Object does have method for to convert
        /// object to xml.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="ele"></param>
        /// <returns></returns>
        [ExtendedDebug(true, false)]
        public static object Deserealize(this object obj, XElement ele, bool skipParentEle = false)
        {
            // Only direct children are visited. An element is used only when TryParseObject finds
            // a matching property on obj, either by XmlName or C# name, and childObject is that
            // property's current value, which may be null. Elements with no match are passed over
            // without error. The object is filled in place and returned as the result.
            foreach (XElement eleChild in ele.Elements())
            {
                SeriLogLogging.WriteLine("\t\t===>EleChild: " + eleChild.Name.LocalName);

                if (obj.TryParseObject(eleChild.Name.LocalName, out object childObject))
                {
                    // description=1
                    // but some childElements have attributes
                    // And we dont want to reset obj if childEle does have attributes
                    if (!obj.Equals(childObject))
                    {
                        // If childObject is null, obj.Equals(null) is false, so the element still
                        // goes through TrySetCustomConvertProperty, which then falls back to
                        // SetProperty because a null child has no custom converter.
                        obj.TrySetCustomConvertProperty(childObject, eleChild);
                    }

                    if (eleChild.HasAttributes)
                    {
                        // Resolved once per element so that, after the attributes are applied, the
                        // whole element can be assigned to obj again at the end of this block.
                        PropertyInfo parentPropInfo = GetPropertyInfo(obj, eleChild.Name.LocalName);

                        foreach (XAttribute childEleAttr in eleChild.Attributes())
                        {
                            if (childObject != null)
                            {
                                PropertyInfo piChild = childObject.GetPropertyInfo(eleChild.Name.LocalName);


                                // An attribute is applied only if childObject itself has a
                                // property matching the attribute name. If that property's value
                                // has a custom deserializer for AttributeTargets.All, the
                                // attribute text goes to it; otherwise the text is set as a plain
                                // value.
                                if (childObject.TryParseObject(childEleAttr.Name.LocalName, out object grandChildObject))
                                {
                                    if(grandChildObject.TryCustomConvertTo(childEleAttr.Value, AttributeTargets.All, out object customConvertObject))
                                    {
                                        piChild.SetValue(childObject, customConvertObject);
                                    }
                                    else
                                    {
                                        piChild.TrySetProperty(eleChild.Name.LocalName, childEleAttr.Value, childObject);
                                    }
                                }
                            }
                        }

                        // After its attributes are handled, the element is assigned to obj through
                        // SetProperty, which recurses into Deserialize or DeSerializeCollection
                        // because the element has attributes.
                        SetProperty(parentPropInfo, eleChild, obj);
                    }
                }
            }

            // ReadXml passes true here, so the root element of a document is treated only as a
            // container. Otherwise the element's own name and each of its attributes are matched
            // against obj's properties, and any that are absent are passed over because
            // SetProperty returns on a null property info.
            if (!skipParentEle)
            {
                SetProperty(GetPropertyInfo(obj, ele.Name.LocalName), ele, obj);

                foreach (XAttribute atr in ele.Attributes())
                {
                    // set property if attribute exist in obj
                    GetPropertyInfo(obj, atr.Name.LocalName).TrySetProperty(atr.Name.LocalName, atr.Value, obj);
                }
            }

            return obj;
        }

        [ExtendedDebug(true, false)]
        public static object Deserialize<T>(this object classObject, XElement xml, bool skipFirstElement = false, bool calledByCustom = false) where T : IXDravonixSerializable
        {
            // T only constrains the caller to an IXDravonixSerializable object. The body matches
            // the non-generic overload and adds one more layer of logging around it.
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                return Deserialize(classObject, xml, skipFirstElement, calledByCustom);
            }
            catch (SerializationExceptoin sex)
            {
                if (sex.Critical)
                {
                    SeriLogLogging.WriteLineException(sex);

                    throw;
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);

                throw;
            }
        }

        [ExtendedDebug(true, false)]
        public static object Deserialize(object obj, XElement ele,
            bool skipFirstElement = false,
            bool calledByCustom = false)
        {
            // Dispatches one element: a custom deserializer on obj's class, if present, takes the
            // element whole and its result is returned; otherwise the children are mapped property
            // by property in Deserealize.
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                SeriLogLogging.WriteLine("\t>Ele: " + ele?.Name.LocalName);

                // Passing calledByCustom as true skips the custom lookup, so a custom deserializer
                // that calls back into this method is not dispatched to itself again.
                if (!calledByCustom &&
                    obj.TryCustomConvertTo(ele, AttributeTargets.All, out object val))
                {
                    return val;
                }

                return Deserealize(obj, ele, skipFirstElement);
            }
            catch (SerializationExceptoin sex)
            {
                if (sex.Critical)
                {
                    SeriLogLogging.WriteLineException(sex);

                    throw;
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);

                throw;
            }
        }

        [ExtendedDebug(true, false)]
        public static Array DeSerializeCollection(
            object obj,
            XElement childXml, IXDravonixSerialize attr)
        {
            // Builds an array whose element type is attr.DataType, with one slot for each direct
            // child element of childXml. A null element gives null rather than an empty array.
            if (childXml == null)
            {
                return null;
            }

            object thisObject;
            // Only direct children are counted. For example, <Attendees><A/><A/><A/></Attendees>
            // gives an array of length 3, whatever the children contain.
            int len = childXml.Elements().Count();

            // This first instance exists only to supply the runtime type for Array.CreateInstance.
            // DataType therefore needs a public parameterless constructor, because
            // Activator.CreateInstance(Type) throws without one.
            thisObject = Activator.CreateInstance(attr.DataType);
            var arrObj = Array.CreateInstance(thisObject.GetType(), len);

            // converting..
            // for each <Element> <childElement>
            int iIndx = 0;
            foreach (var item in childXml.Elements())
            {
                // A fresh instance for each child keeps the slots from sharing one object.
                thisObject = Activator.CreateInstance(attr.DataType);

                if (item.HasElements)
                {
                    // The return value of Deserialize is not used; the instance is filled in place
                    // and stored afterwards.
                    Deserialize(thisObject, item);
                    arrObj.SetValue(thisObject, iIndx);
                }
                else
                {
                    // check if there is not object type... (non-collection version==
                    var pi = obj == null ? null : GetPropertyInfo<IXDravonixSerialize>(obj, item.Name.LocalName);

                    if (pi != null)
                    {
                        var p = Activator.CreateInstance(pi.PropertyType);
                    }
                    else
                    {
                        Deserialize(thisObject, item);
                        arrObj.SetValue(thisObject, iIndx);
                    }
                }

                // Each attribute of the item element is matched by name or XmlName to a property
                // of the new instance. Attributes with no matching property are passed over.
                foreach (var itemAttr in item.Attributes())
                {
                    PropertyInfo piChild = thisObject.GetPropertyInfo(itemAttr.Name.LocalName);

                    SetProperty(piChild, itemAttr.Value, thisObject);
                }

                // The index advances for every child, so slot i always corresponds to the i-th
                // child element.
                iIndx++;
            }

            return arrObj;
        }

        [ExtendedDebug(true, false)]
        public static void DeSerializeCollection(this IXDravonixSerialize attr,
            object parentObj,
            XElement xml)
        {
            // Applies only to collection attributes. For each element in the XML, it finds the
            // attributed property of parentObj named by that element and hands a new instance of
            // the property's type, together with the element, to DeSerializeProperty.
            SeriLogLogging.WriteLine(
                $"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // A null parent or null XML returns without doing anything rather than throwing.
                if (parentObj == null ||
                    xml == null)
                {
                    return;
                }

                var t = attr.DataType;

                if (attr.IsACollection)
                {
                    IList<XElement> elements = new List<XElement>();

                    elements.Add(new XElement(attr.XmlName));

                    var xmlElements = xml.GetXElements(elements);

                    var obj = Activator.CreateInstance(parentObj.GetType(), true);
                    var arrObj = Array.CreateInstance(obj.GetType(), xmlElements.Count());
                    var x = xml.GetXmlLoop(new List<string>());

                    {
                        foreach (var item in x)
                        {
                            // to get pi.PropertyType, we need to know property name.
                            // we need that for to know object type.
                            PropertyInfo pi = parentObj.GetPropertyInfo<IXDravonixSerialize>(item.Name.LocalName);
                            if (pi.IsDravonixSerializable(out IXDravonixSerialize piAttr))
                            {
                                var childObject = Activator.CreateInstance(pi.PropertyType);

                                DeSerializeProperty(pi, childObject, item);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);

                throw;
            }
        }

        [ExtendedDebug(true, false)]
        public static object DeserializeObject<T>(this XmlDocument xmlDoc, XmlSerializer serializer)
        {
            // Gives an XmlDocument to XmlSerializer by writing it as text into a memory stream and
            // reading it back. The default StreamWriter writes UTF-8, which matches the
            // UTF8Encoding used by the reader.
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                using (MemoryStream mem = new MemoryStream())
                {
                    using (StreamWriter writer = new StreamWriter(mem))
                    {
                        xmlDoc.Save(writer);
                        // The stream must be rewound after Save, or the reader would start at the
                        // end and see no data.
                        mem.Seek(0, SeekOrigin.Begin);

                        using (var streamReader = new StreamReader(mem, new UTF8Encoding()))
                        {
                            // The object is fully built before the usings dispose the reader,
                            // writer and stream, so returning from inside them is sound.
                            return serializer.Deserialize(streamReader);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);

                throw;
            }
        }

        [ExtendedDebug(true, false)]
        public static object DeserializeObject(this XElement xml, XmlSerializer serializer)
        {
            // Does the same as the XmlDocument overload, but for a single element.
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                using (MemoryStream mem = new MemoryStream())
                {
                    using (StreamWriter writer = new StreamWriter(mem))
                    {
                        // Adding an element that already has a parent to a new XDocument clones
                        // it, so the caller's tree is left as it was.
                        XDocument xDoc = new XDocument(xml);

                        xDoc.Save(writer);
                        mem.Seek(0, SeekOrigin.Begin);

                        using (var streamReader = new StreamReader(mem, new UTF8Encoding()))
                        {
                            return serializer.Deserialize(streamReader);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);

                throw;
            }
        }

        [ExtendedDebug(true, false)]
        public static void DeSerializeProperty(this PropertyInfo piParent,
            object obj,
            XElement xml)
        {
            // Dispatches on the property's attribute. A collection goes to the collection helper,
            // with obj as the parent. A Type-typed property is set from DataType's name. An object
            // with attributed properties gets a new element, named after the property, appended to
            // xml. Anything else is set from the element text through Convert.ChangeType.
            SeriLogLogging.WriteLine(
                $"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                if (piParent.IsDravonixSerializable(out var attr))
                {
                    var t = attr.DataType;

                    if (attr.IsACollection)
                    {
                        attr.DeSerializeCollection(obj, xml);
                    }
                    else if (obj != null)
                    {
                        if (piParent.PropertyType == typeof(Type))
                        {
                            // Type.ToString gives a name without the assembly, which Type.GetType
                            // resolves only in the calling assembly or the core library; otherwise
                            // it returns null and the property is set to null.
                            piParent.SetValue(obj, Type.GetType(t.ToString()));
                        }
                        else if (obj.GetProperties<XDravonixSerialize>().Count() > 0)
                        {
                            var xEle = new XElement(piParent.Name);

                            var props = obj.GetProperties<XDravonixSerialize>();
                            foreach (var prop in props)
                            {
                                prop.DeSerializeProperty(prop.GetValue(obj), xEle);
                            }

                            xml.Add(xEle);
                        }
                        else
                        {
                            // Convert.ChangeType does not handle Nullable or enum targets, so such
                            // properties throw here, and the exception is logged and rethrown.
                            piParent.SetValue(obj, Convert.ChangeType(xml.Value, piParent.PropertyType));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Lazily yields the public properties of obj's runtime type that carry XDravonixSerialize;
        /// T is not used to filter. Each enumeration repeats the reflection scan, and reflection
        /// does not promise any property order.
        /// </summary>
        public static IEnumerable<PropertyInfo> GetProperties<T>(this object obj)
        {
            if (obj.GetType().IsAbstract)
            {
                foreach (var pi in obj.GetType().BaseType.GetProperties<XDravonixSerialize>())
                {
                    if (pi.IsDravonixSerializable(out var attr))
                    {
                        yield return pi;
                    }
                }
            }
            else
            {
                foreach (var pi in obj.GetType().GetProperties())
                {
                    if (pi.IsDravonixSerializable(out var attr))
                    {
                        yield return pi;
                    }
                }
            }
        }

        /// <summary>
        /// The result is the same attributed-property sequence as GetProperties&lt;T&gt;, with no
        /// type parameter. GetPropertyInfo(name) and GetParentObject rely on it.
        /// </summary>
        public static IEnumerable<PropertyInfo> GetPropertiesXDravonix(this object obj)
        {
            if (obj.GetType().IsAbstract)
            {
                foreach (var pi in obj.GetType().BaseType.GetProperties<XDravonixSerialize>())
                {
                    if (pi.IsDravonixSerializable(out var attr))
                    {
                        yield return pi;
                    }
                }
            }
            else
            {
                foreach (var pi in obj.GetType().GetProperties())
                {
                    if (pi.IsDravonixSerializable(out var attr))
                    {
                        yield return pi;
                    }
                }
            }
        }

        /// <summary>
        /// Resolves name first as an exact, case-sensitive C# property name and then as an XmlName,
        /// and returns the property only if it carries XDravonixSerialize. For example, with
        /// Subject marked XmlName "Title", both "Subject" and "Title" find it, while an
        /// unattributed property of either name gives null. Type.GetProperty throws
        /// AmbiguousMatchException when a name is declared twice, for example when a property is
        /// hidden with new.
        /// </summary>
        public static PropertyInfo GetPropertyInfo<T>(this object obj, string name) where T : IXDravonixSerialize
        {
            PropertyInfo propertyInfo = obj.GetType().GetProperty(name);

            if (propertyInfo == null)
            {
                foreach (var pi in obj.GetType().GetProperties())
                {
                    if (pi.IsDravonixSerializable(out var attr) && attr.XmlName == name)
                    {
                        propertyInfo = pi;

                        break;
                    }
                }
            }

            if (propertyInfo != null && propertyInfo.IsDravonixSerializable(out var attrResult))
            {
                return propertyInfo;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Matches only one name per property: the XmlName when it is set, otherwise the C# name.
        /// With Subject marked XmlName "Title", "Title" finds it but "Subject" gives null, unlike
        /// the generic overload above. The first match in reflection order wins.
        /// </summary>
        public static PropertyInfo GetPropertyInfo(this object obj, string name)
        {
            PropertyInfo propertyInfo = null;

            foreach (var pi in obj.GetPropertiesXDravonix())
            {
                if (pi.IsDravonixSerializable(out var attr))
                {
                    if ((attr.XmlName ?? pi.Name) == name)
                    {
                        propertyInfo = pi;

                        break;
                    }
                }
            }

            return propertyInfo;
        }

        [ExtendedDebug(true, false)]
        public static bool IsDravonixSerializable(this PropertyInfo pi, out IXDravonixSerialize attr)
        {
            // Only XDravonixSerialize is checked; other attributes implementing
            // IXDravonixSerialize do not count.
            // Mono lists an inherited property's attribute once more when asked with inheritance,
            // so the first is taken.
            attr = pi.GetCustomAttributes<XDravonixSerialize>().FirstOrDefault();

            // On success attr holds the first XDravonixSerialize attribute found; on failure it is
            // null.
            if (attr != null)
            {
                return true;
            }

            return false;
        }

        [ExtendedDebug(true, false)]
        public static bool PopulateObject<T>(this PropertyInfo propertyInfo, object obj, object value) where T : IXDravonixSerialize
        {
            // Sets the property from value through Convert.ChangeType and reports success as a
            // bool. Unlike most members here it swallows failures: a null property info gives
            // false, and any exception is logged and gives false. For example, "42" into an int
            // property works, but the same text into an int? property throws InvalidCastException
            // and the result is false. T is only a constraint.
            SeriLogLogging.WriteLine(
                $"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                if (propertyInfo != null)
                {
                    propertyInfo.SetValue(obj, Convert.ChangeType(value, propertyInfo.PropertyType));

                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);

                return false;
            }
        }

        [ExtendedDebug(true, false)]
        public static void ReadXml<T>(this T classObject, System.Xml.XmlReader reader) where T : IXDravonixSerializable
        {
            // XDocument.Load reads the reader's content into a tree. The root element is then
            // passed with skipFirstElement true, so only its children are mapped. For example,
            // <Properties><Subject>Hi</Subject></Properties> sets classObject.Subject to "Hi" when
            // Subject is an attributed property.
            SeriLogLogging.WriteLine(
                $"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                var doc = XDocument.Load(reader);

                if (doc != null)
                {
                    // root element e.g. Properties
                    var xml = doc.Root;

                    classObject.Deserialize<T>(xml, true);
                }
            }
            catch (SerializationExceptoin seriEx)
            {
                if (seriEx.Critical)
                {
                    SeriLogLogging.WriteLineException(seriEx);
                    throw;
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Builds an element named attr.XmlName; XElement rejects a null name, so XmlName must be
        /// set. For a collection attribute, obj is enumerated and each item becomes a child named
        /// after its runtime type's short name. A list of two Attendee items under XmlName
        /// "Attendees" gives
        /// &lt;Attendees&gt;&lt;Attendee&gt;…&lt;/Attendee&gt;&lt;Attendee&gt;…&lt;/Attendee&gt;&lt;/Attendees&gt;.
        /// For an attribute that is not a collection, the result is the empty element.
        /// </summary>
        [ExtendedDebug(true, false)]
        public static XElement SerializeCollection(this IXDravonixSerialize attr, object obj, XElement xml)
        {
            // root doc <NewDataSet/> 
            XDocument xDoc = new XDocument(new XElement(attr.XmlName));

            var t = attr.DataType;

            if (attr.IsACollection)
            {
                foreach (var item in (IEnumerable)obj)
                {
                    // xml.name is actually a <Root> element
                    XElement subele = new XElement(item.GetType().Name);
                    

                    // Every public property of the item is offered, but SerializeProperty returns
                    // null for properties without XDravonixSerialize, so only attributed ones
                    // appear.
                    foreach (PropertyInfo pi in item.GetType().GetProperties())
                    {
                        XElement childEle = pi.SerializeProperty(pi.GetValue(item), subele);

                        if (childEle != null)
                        {
                            // new XElement(childEle) adds a copy of the element returned by
                            // SerializeProperty.
                            subele.Add(new XElement(childEle));
                        }
                    }

                    if (subele != null)
                    {
                        xDoc.Root.Add(subele);
                    }
                }
            }

            // return xml document begin with the root element
            // or the attr.XmlName if array<object> obj
            return xDoc.Root;
        }

        /// <summary>
        /// Serializes obj with the given XmlSerializer and returns the result as an XmlDocument.
        /// With a filename the XML is written to disk and read back; without one it stays in
        /// memory. Exceptions pass to the caller unchanged.
        /// </summary>
        [ExtendedDebug(true, false)]
        public static XmlDocument SerializeObject(
            string filename,
            object obj,
            XmlSerializer serializer)
        {
            try
            {
                // if user provide filename
                // save file
                if (!string.IsNullOrEmpty(filename))
                {
                    // make sure path exist
                    if (Path.GetDirectoryName(filename) != string.Empty)
                    {
                        // Path.GetDirectoryName returns an empty string for a bare name such as
                        // "out.xml", so the check above skips directory creation and the file
                        // lands in the current directory.
                        if (!Directory.Exists(Path.GetDirectoryName(filename)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(filename));
                        }
                    }

                    // FileMode.Create overwrites an existing file, so a previous save at the same
                    // path is replaced.
                    using (var fileStream = new FileStream(filename, FileMode.Create))
                    {
                        // ensure to deserialise correctly in other languages
                        // and non-windows environments
                        using (var xmlTextWriter = new XmlTextWriter(fileStream, new UTF8Encoding(false)))
                        {
                            serializer.Serialize(xmlTextWriter, obj);
                        }
                    }

                    // get saved file before return
                    var xmlDoc = new XmlDocument();

                    // The returned document is re-read from the file after the writers are
                    // disposed, so it reflects exactly what was saved.
                    xmlDoc.Load(filename);

                    return xmlDoc;
                }
                else
                {
                    // No Filename, saving memory
                    using (var memoryStream = new MemoryStream())
                    {
                        // UTF8Encoding(false) writes UTF-8 without a byte-order mark.
                        using (var xmlTextWriter = new XmlTextWriter(memoryStream, new UTF8Encoding(false)))
                        {
                            serializer.Serialize(xmlTextWriter, obj);

                            // The stream must be rewound before Load, or the document would be
                            // read from the end and appear empty.
                            memoryStream.Position = 0;

                            var doc = new XmlDocument();
                            doc.Load(memoryStream);

                            return doc;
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
        /// Memory-only form of SerializeObject; passing a null filename selects the in-memory
        /// branch.
        /// </summary>
        [ExtendedDebug(true, false)]
        public static XmlDocument SerializeObject(
            this object obj,
            XmlSerializer serializer) => SerializeObject(null, obj, serializer);

        /// <summary>
        /// Differs from SerializeObject only in the writer. XmlWriter.Create is set to omit the XML
        /// declaration, to accept fragments through ConformanceLevel.Auto and to indent, so the
        /// saved or returned XML starts at the root element.
        /// </summary>
        [ExtendedDebug(true, false)]
        public static XmlDocument SerializeObjectWriter(
            string filename,
            object obj,
            XmlSerializer serializer)
        {
            try
            {
                // if user provide filename
                // save file
                if (!string.IsNullOrEmpty(filename))
                {
                    // make sure path exist
                    if (Path.GetDirectoryName(filename) != string.Empty)
                    {
                        if (!Directory.Exists(Path.GetDirectoryName(filename)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(filename));
                        }
                    }

                    using (var fileStream = new FileStream(filename, FileMode.Create))
                    {
                        XmlWriterSettings settings = new XmlWriterSettings();
                        settings.OmitXmlDeclaration = true;
                        settings.ConformanceLevel = ConformanceLevel.Auto;
                        settings.Indent = true;

                        using (var xmlTextWriter =
                            XmlWriter.Create(fileStream, settings))
                        {
                            serializer.Serialize(xmlTextWriter, obj);
                        }
                    }

                    // get saved file before return
                    var xmlDoc = new XmlDocument();

                    xmlDoc.Load(filename);

                    return xmlDoc;
                }
                else
                {
                    // No Filename, saving memory
                    using (var memoryStream = new MemoryStream())
                    {
                        XmlWriterSettings settings = new XmlWriterSettings();
                        settings.OmitXmlDeclaration = true;
                        settings.ConformanceLevel = ConformanceLevel.Auto;
                        settings.Indent = true;

                        using (var xmlTextWriter = XmlWriter.Create(memoryStream, settings))
                        {
                            serializer.Serialize(xmlTextWriter, obj);

                            memoryStream.Position = 0;

                            var doc = new XmlDocument();
                            doc.Load(memoryStream);

                            return doc;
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
        /// Memory-only form of SerializeObjectWriter, selected by a null filename.
        /// </summary>
        public static XmlDocument SerializeObjectWriter(
            this object obj,
            XmlSerializer serializer) => SerializeObjectWriter(null, obj, serializer);        

        [ExtendedDebug(true, false)]
        public static XElement SerializeProperty(
            this PropertyInfo piParent,
            object obj,
            XElement xml)
        {
            // Returns null when the property has no XDravonixSerialize attribute, because nothing
            // is added to the document and Root is then null. The callers use that null to drop
            // such properties.
            XDocument xDocument = new XDocument();

            if (piParent.IsDravonixSerializable(out var attr))
            {
                Type t = attr.DataType;

                if (attr.IsACollection)
                {
                    // A collection property is serialized whole by SerializeCollection, so its
                    // element is named by attr.XmlName and not by the property name.
                    var collectionXml = attr.SerializeCollection(obj, xml);

                    if (collectionXml != null)
                    {
                        xDocument.Add(collectionXml);
                    }
                }
                else
                {
                    // A property that is not a collection is written under its C# name rather than
                    // its XmlName. A null value gives an empty element.
                    XElement subele = new XElement(piParent.Name);

                    if (obj != null)
                    {
                        if (piParent.PropertyType == typeof(System.Type))
                        {
                            // A Type value is written as its ToString text, for example
                            // "System.Int32". SetProperty's string overload uses any text
                            // containing "System" as the type name, so this value reads back as
                            // the same type.
                            subele.Value = obj.ToString();
                        }
                        else if (obj.GetProperties<XDravonixSerialize>().Count() > 0)
                        {
                            XElement oEle = new XElement(piParent.Name);

                            var props = obj.GetProperties<XDravonixSerialize>();
                            foreach (var prop in props)
                            {
                                if (prop.IsDravonixSerializable(out IXDravonixSerialize propAttr))
                                {
                                    // Attribute-flagged properties become XML attributes of
                                    // subele; a null value is left out.
                                    if (propAttr.IsAttribute)
                                    {
                                        if (prop.GetValue(obj) != null)
                                        {
                                            // The attribute is named by XmlName when it is set,
                                            // otherwise by the property name, and its value uses
                                            // ToString.
                                            var atribName = new XAttribute(propAttr.XmlName ?? prop.Name, prop.GetValue(obj).ToString());
                                            subele.Add(atribName);
                                        }
                                    }
                                    else
                                    {
                                        XElement childEle = prop.SerializeProperty(prop.GetValue(obj), oEle);

                                        if (childEle != null)
                                        {
                                            subele.Add(childEle);
                                        }
                                    }
                                }
                                else
                                {
                                    XElement childEle = prop.SerializeProperty(prop.GetValue(obj), oEle);

                                    if (childEle != null)
                                    {
                                        subele.Add(childEle);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A leaf value becomes the element text through ToString, so numbers
                            // and dates follow the current culture.
                            if (piParent.Name == xml.Name.LocalName)
                            {
                                subele.Value = obj.ToString();
                            }
                            else
                            {
                                subele.Value = obj.ToString();
                            }
                        }
                    }

                    xDocument.Add(subele);
                }
            }

            return xDocument.Root;
        }

        public static XDocument SerializeDravonixSerilizableObject(this object obj)
        {
            // Builds a document whose root is named after obj's runtime type. Each public property
            // is offered to SerializeProperty, and properties without the attribute come back null
            // and are left out. The document has no XML declaration.
            XDocument xDocument = new XDocument();
            var rootName = new XElement(obj.GetType().Name);

            foreach (PropertyInfo pi in obj.GetType().GetProperties())
            {
                XElement xE = new XElement(pi.Name);
                // The new element named after the property is passed as the xml argument, and the
                // variable is then replaced by SerializeProperty's result.
                xE = pi.SerializeProperty(pi.GetValue(obj), xE);

                if (xE != null)
                {
                    rootName.Add(xE);
                }
            }

            xDocument.Add(rootName);

            return xDocument;
        }

        /// <summary>
        /// eleChild is an xml set by the server. examples, <BodyType>HTML</BodyType>
        /// </summary>
        /// <param name="objectToSet"></param>
        /// <param name="eleChild"></param>
        /// <param name="propertyInfo"></param>
        [ExtendedDebug(true, false)]
        public static void SetProperty(PropertyInfo propertyInfo, XElement eleChild, object objectToSet)
        {
            // Assigns one element to propertyInfo on objectToSet. Only attributed properties are
            // written. An element with children or attributes is deserialized into the property's
            // current value, either as an array for collections or as an object, and the result is
            // stored back. A plain text element goes through the string overload.
            SeriLogLogging.WriteLine(
                $"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Since Exchange client and the web-xml is not sync.
                // we ignore it.
                if (propertyInfo == null)
                {
                    return;
                }

                SeriLogLogging.WriteLine($"\r\n\t==>Ele: {eleChild.Name}, PropInfo: {propertyInfo.Name}, object {objectToSet.GetType().Name}");

                // does SerializableAttribute exist. if true, proceed to deserialize
                // step 1
                if (eleChild.HasElements)
                {
                    if (propertyInfo.IsDravonixSerializable(out var customSerialize))
                    {
                        // we deserialize collection
                        if (customSerialize.IsACollection)
                        {
                            // does propertyInfo exist in parentObj
                            var arrObj = DeSerializeCollection(propertyInfo.GetValue(objectToSet), eleChild, customSerialize);

                            // populate the object
                            propertyInfo.SetValue(objectToSet, arrObj);
                        }
                        else
                        {
                            // Deserialize fills the existing property value in place, or returns
                            // the custom converter's result, and either way the result is stored
                            // back into the property.
                            var Obj = Deserialize(propertyInfo.GetValue(objectToSet), eleChild);

                            // populate the object
                            propertyInfo.SetValue(objectToSet, Obj);
                        }
                    }
                }
                else if (eleChild.HasAttributes)
                {
                    if (propertyInfo.IsDravonixSerializable(out var customSerialize))
                    {
                        if (customSerialize.IsACollection)
                        {
                            // An element with attributes but no children is treated the same as
                            // one with children, so its attributes reach the deserialized object.
                            var arrObj = DeSerializeCollection(propertyInfo.GetValue(objectToSet), eleChild, customSerialize);

                            // populate the object
                            propertyInfo.SetValue(objectToSet, arrObj);
                        }
                        else
                        {
                            var Obj = Deserialize(propertyInfo.GetValue(objectToSet), eleChild);

                            // populate the object
                            propertyInfo.SetValue(objectToSet, Obj);
                        }
                    }
                }
                else
                {
                    // step 2
                    propertyInfo.TrySetProperty(eleChild.Name.LocalName, eleChild.Value, objectToSet);
                }
            }
            catch (ArgumentException argEx)
                when (argEx.Message.Contains("Object of type 'System.Net.Mail.MailAddressCollection[]' cannot be converted to type 'System.Net.Mail.MailAddressCollection'"))
            {
                throw new SerializationExceptoin(false);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);

                throw;
            }
        }

        [ExtendedDebug(true, false)]
        public static void SetProperty(PropertyInfo propertyInfo, XAttribute attrChild, object objectToSet)
        {
            try
            {
                if (propertyInfo == null)
                {
                    return;
                }

                // The attribute's text is assigned through the string overload, so attributes
                // follow the same conversion rules as text elements.
                SeriLogLogging.WriteLine($"\r\n\t\tAttr: {attrChild.Name}, PropInfo: {propertyInfo.Name}, object {objectToSet.GetType().Name}");
                SetProperty(propertyInfo, attrChild.Value, objectToSet);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);

                throw;
            }
        }

        [ExtendedDebug(true, false)]
        public static void SetProperty(PropertyInfo propertyInfo, string value, object objectToSet)
        {
            // Converts text onto an attributed property that is not a collection; other properties
            // are left unchanged. Enums use a custom method or Enum.Parse, Type properties use
            // Type.GetType, and everything else goes through ChangeType with the property's
            // current value as the destination.
            SeriLogLogging.WriteLine(
                $"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                if (propertyInfo == null)
                {
                    return;
                }

                if (propertyInfo.IsDravonixSerializable(out var attr) && attr.IsACollection == false)
                {
                    if (!attr.IsACollection)
                    {
                        if (propertyInfo.PropertyType.IsEnum)
                        {
                            // Looks for custom handlers declared on objectToSet's class with
                            // Targets exactly Enum. cType is null only when objectToSet is null,
                            // because Where never returns null.
                            var cType = objectToSet
                                            ?.GetType()
                                            .GetCustomAttributes<XDravonixCustomSerialize>()
                                            .Where(a => a.Targets == AttributeTargets.Enum);

                            if (cType != null && (cType?.Count() != 0))
                            {
                                foreach (var mi in cType)
                                {
                                    var methodName = mi.MethodNameDeSerialize;

                                    // A handler whose named method does not exist on the class is
                                    // skipped, and the remaining handlers are still tried.
                                    if (!(objectToSet?.GetType().GetMethod(methodName) is MethodInfo method))
                                    {
                                        continue;
                                    }

                                    // is going to return Value, and we want to set this.
                                    method.Invoke(objectToSet, new object[] { value });
                                }
                            }
                            else
                            {
                                // Enum.Parse is case-sensitive and accepts member names, numeric
                                // text or comma-separated flags. For example, "HTML" gives the
                                // member named HTML. Unknown text throws ArgumentException, which
                                // is logged and rethrown.
                                var obj = Enum.Parse(propertyInfo.PropertyType, value);
                                propertyInfo.SetValue(objectToSet, obj);
                            }
                        }
                        else if (propertyInfo.PropertyType == typeof(System.Type))
                        {
                            // an EWS variable Item
                            string t = $"System.{value}";

                            // some already have the System prefix, like System.Int32
                            if (value.Contains("System"))
                            {
                                // Text already containing "System" anywhere is used as the full
                                // name; otherwise the prefix is added, so "Int32" becomes
                                // "System.Int32". Type.GetType returns null for a name it cannot
                                // resolve, and the property is then set to null.
                                t = value;
                            }

                            propertyInfo.SetValue(objectToSet, Type.GetType(t));
                        }
                        else
                        {
                            // we need to get the typeName of
                            // Property..
                            var pi = GetPropertyInfo(objectToSet, propertyInfo.Name);

                            // The property's current value is passed as destObject, so a ConvertTo
                            // method on its runtime type can take part in the conversion.
                            propertyInfo.SetValue(objectToSet,
                                value.ChangeType(propertyInfo.GetValue(objectToSet),
                                    propertyInfo.PropertyType, pi));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);

                throw;
            }
        }

        // this is typically called where properties.cs must serialize to xml and send to dravonix ews
        public static XElement ToXml(this object obj)
        {
            // Produces a DataContractSerializer rendering of obj and parses it into an XElement.
            // The serializer is built for obj's runtime type, so that type must be one
            // DataContractSerializer can handle.
            var element1 = obj.GetType();
            // Interface-typed properties are registered as known types by their current runtime
            // type; such properties holding null are skipped.
            Type[] knownObjects =

                element1
                   .GetProperties()
                   .Where(p => p.PropertyType.IsInterface)
                   .Select(p => p.GetValue(obj, null)?.GetType())
                   .Where(kt => kt != null)
                   .ToArray();

            // Passing these known types lets the serializer accept the concrete objects held in
            // interface-typed properties. For example, an IFoo property holding a Bar registers
            // Bar.
            DataContractSerializer serializer = new DataContractSerializer(element1, knownObjects);

            StringWriter stringWriter = new StringWriter();
            XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter);

            serializer.WriteObject(xmlTextWriter, obj);

            return XElement.Parse(stringWriter.ToString());
        }

        [ExtendedDebug(true, false)]
        public static bool TryCustomConvertTo(
            this object childObject,
            object childEle,
            AttributeTargets attributeTargets,
            out object objX2)
        {
            // Runs the class's own deserializer when one is declared. It reads
            // XDravonixCustomSerialize attributes, including inherited ones, from childObject's
            // runtime type. Targets must equal attributeTargets exactly, so All matches only an
            // attribute declared with All and does not act as a bit test. Only the first matching
            // attribute is used, because both of its paths return.
            SeriLogLogging.WriteLine(
                $"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                var attribs = childObject
                                ?.GetType()
                                .GetCustomAttributes<XDravonixCustomSerialize>(true);

                foreach (var item in attribs)
                {
                    if (item != null && item.Targets == attributeTargets)
                    {
                        MethodInfo method = childObject?.GetType().GetMethod(item.MethodNameDeSerialize);
                        // invocation target exception detected..
                        try
                        {
                            bool ignoreItem = false;

                            // The named method is called with two arguments, the element or value
                            // and false, so it must take two parameters. Its return value is not
                            // used, and childObject itself is reported as the result, so the
                            // method is expected to fill the object in place.
                            method?.Invoke(childObject, new object[] { childEle, ignoreItem });

                            objX2 = childObject;

                            return true;
                        }
                        catch (Exception ex)
                        {
                            // A failing handler is logged and reported as false instead of
                            // propagating. Invoke wraps the handler's own exception in a
                            // TargetInvocationException.
                            objX2 = null;

                            SeriLogLogging.WriteLineException(ex);

                            return false;
                        }
                    }
                }

                objX2 = null;

                return false;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);

                throw;
            }
        }

        /// <summary>
        /// Gets the value of the property named propertyName, by property name or xml name.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="propertyName"></param>
        /// <param name="result"></param>
        [ExtendedDebug(true, false)]
        public static bool TryParseObject(this object obj, string propertyName, out object result)
        {
            // Resolves propertyName on obj and gives that property's current value, which may be
            // null. It tries the XmlName-or-name match first, then GetParentObject, which also
            // accepts the C# name when an XmlName is set. For example, with Subject marked XmlName
            // "Title", "Subject" fails the first lookup and is found by the second.
            SeriLogLogging.WriteLine(
                $"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // does propertyInfo exist in child class object
                if (obj.GetPropertyInfo(propertyName) is PropertyInfo propertyInfo)
                {
                    result = propertyInfo.GetValue(obj);
                    return true;
                }


                if (GetParentObject(obj, propertyName, out result))
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);

                throw;
            }
        }

        [ExtendedDebug(true, false)]
        public static bool TrySetCustomConvertProperty(this object parentObject, object childObject, XElement eleChild)
        {
            // Assigns one child element to parentObject. If childObject's class has an AllTargets
            // custom deserializer, its result is stored in the property named by the element;
            // otherwise the element goes through SetProperty. When it returns normally, the result
            // is true.
            SeriLogLogging.WriteLine(
                $"{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // does propertyInfo exist in child class object
                if (childObject != null && childObject.TryCustomConvertTo(eleChild, AttributeTargets.All, out var objX2))
                {
                    GetPropertyInfo(parentObject, eleChild.Name.LocalName).SetValue(parentObject, objX2);

                    return true;
                }

                // set the native property
                // if conversion didn't work.
                SetProperty(GetPropertyInfo(parentObject, eleChild.Name.LocalName), eleChild, parentObject);

                return true;
            }
            catch (SerializationExceptoin seriEx)
            {
                if (seriEx.Critical)
                {
                    SeriLogLogging.WriteLineException(seriEx);

                    throw;
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);

                throw;
            }
        }

        /// <summary>
        /// With a property info, the text is assigned on obj through the string SetProperty and the
        /// result is true. Without one, the result reports whether obj has a property matching
        /// propertyName.
        /// </summary>
        public static bool TrySetProperty(this PropertyInfo propertyInfo, string propertyName, string value, object obj)
        {
            if (propertyInfo == null)
            {
                if (obj.TryParseObject(propertyName, out var parentObject))
                {
                    SetProperty(propertyInfo, value, parentObject);
                    return true;
                }
                
                return false;
            }
            else
            {
                SetProperty(propertyInfo, value, obj);
                return true;
            }
        }

        /// <summary>
        /// Scans obj's attributed properties in reflection order. For each property it checks the
        /// C# name first and then the XmlName, and it returns the first match's current value. When
        /// nothing matches, childObject is null and the result is false.
        /// </summary>
        internal static bool GetParentObject(object parentObj, string objNameToGet, out object childObject)
        {
            foreach (var pi in parentObj.GetPropertiesXDravonix())
            {
                if (pi.Name == objNameToGet)
                {
                    childObject = pi.GetValue(parentObj);

                    return true;
                }
                else if (pi.IsDravonixSerializable(out var attr))
                {
                    if (attr.XmlName == objNameToGet)
                    {
                        childObject = pi.GetValue(parentObj);

                        return true;
                    }
                }
            }

            childObject = null;

            return false;
        }
    }
}
