/*
 * Class-level attribute that names a pair of public serialize and deserialize methods and a flag
 * for using them. A static check confirms that a decorated object's runtime type exposes both
 * names. The two-string constructors replace the default names; the parameterless one keeps them.
 * The parameterless constructor and the one with a caller parameter run IsMethodImplemented while
 * constructing, and every constructor logs any exception before rethrowing it. IsMethodImplemented
 * returns true or throws; it never returns false.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.InterFaces;
using EvtaNex.Logging.SeriLog;

namespace EvtaNex.Attributes
{
    /// <summary>
    /// Allows you to overrite the methods used for serialization.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class,Inherited = true, AllowMultiple = true)]
    public sealed class XDravonixCustomSerialize : Attribute, IXDravonixCustomSerialize
    {
        /// <summary>
        /// Defaults used by the parameterless constructor; readonly fields can still be reassigned
        /// inside a constructor, and the two-string overloads do so.
        /// </summary>
        private readonly string _methodNameDeSerialize = "DeSerialize";
        private readonly string _methodNameSerialize = "Serialize";
        

        /// <summary>
        /// The overload with a caller parameter never assigns this field, so for that overload it
        /// keeps the enum's zero value.
        /// </summary>
        private readonly AttributeTargets _typeTargts;
        private readonly bool _useCustomerSerialization;
        #region constants
        /// <summary>
        /// Same names as the field defaults, so callers can refer to the default method names
        /// without an instance.
        /// </summary>
        public const string CustomDeSerilizationMethod = "DeSerialize";
        public const string CustomSerilizationMethod = "Serialize";
        #endregion constants

        public string MethodNameDeSerialize
        {
            get
            {
                return _methodNameDeSerialize;
            }
        }

        public string MethodNameSerialize
        {
            get
            {
                return _methodNameSerialize;
            }
        }

        /// <summary>
        /// All for the parameterless and targets-taking constructors; otherwise whatever the
        /// constructor stored.
        /// </summary>
        [Description("Needed a way to have conversiont methods for different type, (Enums in particular)")]
        public AttributeTargets Targets
        {
            get { return _typeTargts; }
            
        }
        /// <summary>
        /// Flag to determine if the class has a custom de-serailziation method.
        /// </summary>
        [Description("Indicate a specialized seriliazation method.")]
        public bool UseCustomSerilaizationMethod
        {
            // True by default; only the two-string overloads accept false.
            get { return _useCustomerSerialization; }
        }
        #region Constructos
        /// <summary>
        /// Instantiates a new <see cref="XDravonixCustomSerialize"/> object with default parameters:
        /// MethodNameDeSerialize = <see cref="XDravonixCustomSerialize.CustomDeSerilizationMethod"/>
        /// MethodNameSerialize = <see cref="XDravonixCustomSerialize.CustomSerilizationMethod"/>
        /// UseCustomSerilaizationMethod = true
        /// Targets = A11
        /// </summary>
        public XDravonixCustomSerialize([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            try
            {
                _typeTargts = AttributeTargets.All;
                _useCustomerSerialization = true;

                // Passes the caller-name string as sender and .ctor as caller; any exception from
                // the check, or the MissingMethodException on a false result, reaches the catch
                // below.
                if (!IsMethodImplemented(caller, ".ctor"))
                    throw new MissingMethodException("The Class is decorated with [XDravonixCustomSerialize()], but at least one of the default methods could not be found: " +
                        "\r\n\tDeserializeMethodName: (" + _methodNameDeSerialize + ")" +
                        "\r\n\tSerailizeMethodName: (" + _methodNameSerialize + ")");
            }
            catch (Exception ex)
            {
                // The WriteLineException extension tags the entry with .ctor, and the bare throw
                // keeps the original stack trace, so retrieving the attribute through reflection
                // fails with the same exception.
                ex.WriteLineException(".ctor");
                throw;
            }
        }

        /// <summary>
        /// Instantiates a new <see cref="XDravonixCustomSerialize"/> object with default parameters except
        /// the <see cref="System.AttributeTargets"/> paramater:
        /// deserialzeMethodName = 
        /// serializeMethodName =
        /// useCustomeSerialzeMethods = true
        /// </summary>
        public XDravonixCustomSerialize(string deserialzeMethodName, string serializeMethodName, bool useCustomeSerialzeMethods = true, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            try
            {
                // Null and empty names both raise ArgumentNullException, before any field is set.
                if (String.IsNullOrEmpty(deserialzeMethodName))
                    throw new ArgumentNullException("deserialzeMethodName");

                if (String.IsNullOrEmpty(serializeMethodName))
                    throw new ArgumentNullException("serializeMethodName");

                _methodNameDeSerialize = deserialzeMethodName;
                _methodNameSerialize = serializeMethodName;
                _useCustomerSerialization = useCustomeSerialzeMethods;

                // Runs the same check as the parameterless constructor; the message lists all
                // three arguments so that the failing declaration can be found.
                if (!IsMethodImplemented(caller, ".ctor"))
                    throw new MissingMethodException("The Class is decorated with " + "[XDravonixCustomSerialize(" + "deserialzeMethodName" + ":" + deserialzeMethodName +
                        ", " + "serializeMethodName" + ":" + serializeMethodName + ", " + "useCustomeSerialzeMethods" + ":" + useCustomeSerialzeMethods + "], but at " +
                        "least one of the default methods could not be found: " +
                        "\r\n\tDeserializeMethodName: (" + _methodNameDeSerialize + ")" +
                        "\r\n\tSerailizeMethodName: (" + _methodNameSerialize + ")");
            }
            catch (Exception ex)
            {
                ex.WriteLineException(".ctor");
                throw;
            }
        }

        /// <summary>
        /// Instantiates a new <see cref="XDravonixCustomSerialize"/> object with named parameters.
        /// </summary>
        /// <param name="deserialzeMethodName"></param>
        /// <param name="serializeMethodName"></param>
        /// <param name="useCustomeSerialzeMethods"></param>
        /// <param name="targets"></param>
        public XDravonixCustomSerialize(string deserialzeMethodName, string serializeMethodName, bool useCustomeSerialzeMethods = true, AttributeTargets targets = AttributeTargets.All)
        {
            try
            {
                // Unlike the other overloads, this one runs no IsMethodImplemented check; it only
                // validates and stores its arguments.
                if (String.IsNullOrEmpty(deserialzeMethodName))
                    throw new ArgumentNullException("deserialzeMethodName");

                if (String.IsNullOrEmpty(serializeMethodName))
                    throw new ArgumentNullException("serializeMethodName");

                _methodNameDeSerialize = deserialzeMethodName;
                _methodNameSerialize = serializeMethodName;
                _useCustomerSerialization = useCustomeSerialzeMethods;
                _typeTargts = targets;
            }
            catch (Exception ex)
            {
                ex.WriteLineException( ".ctor");
                throw;
            }
        }
        #endregion end Constructors

        #region validity methods

        /// <summary>
        /// Validates that the XDravonixCustomSerialize methods are implemented.  
        /// Will throw if not.
        /// </summary>
        /// <returns></returns>
        [ExtendedDebug(false)]
        public static bool IsMethodImplemented(object sender, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // SeriLogLogging's stack-frame lookup finds this method's ExtendedDebug(false) when
            // deciding whether the start message also goes to the Serilog log; the Trace write
            // happens first regardless.
            SeriLogLogging.WriteLine(String.Format("{0}, {1}, {2}", Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                // An empty caller skips every check and returns true.
                if(!String.IsNullOrEmpty(caller))
                {
                    // Reads the attribute from the sender's runtime type, inherited ones included;
                    // if more than one is applied, GetCustomAttribute throws
                    // AmbiguousMatchException, which is logged and rethrown.
                    var attr = sender.GetType().GetCustomAttribute<XDravonixCustomSerialize>(true);
                    // If there is no attribute or its deserialize name is empty, there is nothing
                    // to verify and the method returns true.
                    if (!String.IsNullOrEmpty(attr?.MethodNameDeSerialize))
                    {
                        // GetMethod(string) finds public methods by name only, so a non-public
                        // method counts as missing and an overloaded name throws
                        // AmbiguousMatchException.
                        var deSerializeMethod = sender.GetType().GetMethod(attr.MethodNameDeSerialize);
                        var serializeMethod = sender.GetType().GetMethod(attr.MethodNameSerialize);
                        // Both names must resolve; if either is missing, the
                        // MissingMethodException names the class and both methods.
                        if (deSerializeMethod == null || serializeMethod == null)
                            throw new MissingMethodException("The Class:" + sender.GetType().Name + ", is decorated with [XDravonixCustomSerialize()], but at least one of the default methods could not be found: " +
                                "\r\n\tDeserializeMethodName: (" + attr.MethodNameDeSerialize + ")" +
                                "\r\n\tSerailizeMethodName: (" + attr.MethodNameSerialize + ")");
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Every failure is logged under the tag IsMethodImplemented and rethrown, so
                // callers see an exception rather than false.
                ex.WriteLineException("IsMethodImplemented");
                throw;
            }
        }
        #endregion validity methods
    }
}
