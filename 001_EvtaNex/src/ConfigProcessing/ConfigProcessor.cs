/*
 * Loads, reads and rewrites an XML configuration file for subclasses that supply Read. Load
 * resolves the file path (the given path, else a directory search by name suffix, then at most one
 * redirect), has ConfigHelper check it against the client and version, and keeps the root in Xml.
 * The Get overloads query that in-memory root by XPath. Delete and the Write overloads instead
 * reload the file from disk, edit it, save it and replace Xml, so they need Load to have set the
 * resolved path first. The constructor turns Serilog debug output on, and Dispose or the finalizer
 * restores the earlier setting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.XPath;
using EvtaNex.Logging;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Xml;

namespace EvtaNex.ConfigProcessing
{
    /// <summary>
    /// Base for processors of one client's and version's config file; subclasses add Read, and the
    /// virtual members may be overridden.
    /// </summary>
    [Serializable]
    public abstract class ConfigProcessor : IDisposable
    {
        #region variables

        /// <summary>
        /// Used both as the log name and as the event source when errors are written to the Windows
        /// event log.
        /// </summary>
        private const string _eventLogName = "Application";
        private string _client;
        /// <summary>
        /// Suffix used as the file search pattern "*" + base when Load is not given an existing
        /// path.
        /// </summary>
        private string _configFileNameBase;
        /// <summary>
        /// Resolved path after Load, possibly replaced by a redirect target; every disk read and
        /// write goes through it.
        /// </summary>
        private string _configFileNameFull;
        private EventLog _eventLog;
        /// <summary>
        /// When true and the working directory path lacks "DATA", Load searches a "Data" subfolder
        /// of the working directory instead of the assembly folder.
        /// </summary>
        private bool _gpAddIn;

        private bool _isConfigValidated;

        private bool _isLoaded;
        /// <summary>
        /// Debug flag as it was before construction, put back by Dispose and the finalizer.
        /// </summary>
        private bool _loggerState;
        private string _version;

        #endregion

        #region methods

        protected ConfigProcessor()
        {
            // The old value is saved before debug output is forced on, so disposal can restore it.
            _loggerState = SeriLogLogging.Debug;
            SeriLogLogging.Debug = true;
            SeriLogLogging.WriteLine(string.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // Any failure opening the event log is written to Serilog and rethrown, so no
                // instance exists without a log.
                _eventLog = new EventLog(_eventLogName) { Source = _eventLogName };
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Calls the parameterless constructor first, so the event log used in the catch below
        /// already exists.
        /// </summary>
        protected ConfigProcessor(string configFileNameBase, string client, string version, bool gpAddIn = false)
            : this()
        {
            SeriLogLogging.WriteLine(string.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // Null and empty strings are both rejected, with an ArgumentNullException naming
                // the parameter.
                if (string.IsNullOrEmpty(configFileNameBase))
                {
                    throw (new ArgumentNullException("configFileNameBase"));
                }

                if (string.IsNullOrEmpty(client))
                {
                    throw (new ArgumentNullException("client"));
                }

                if (string.IsNullOrEmpty(version))
                {
                    throw (new ArgumentNullException("version"));
                }

                this._configFileNameBase = configFileNameBase;
                this._client = client;
                this._version = version;
                this._gpAddIn = gpAddIn;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                // Validation failures go to Serilog and the event log before being rethrown to the
                // caller.
                Logging.Logging.LogMessage(this._eventLog, ex.Message, EventLogEntryType.Error);
                throw;
            }
        }

        #region properties

        /// <summary>
        /// Set only by a successful Load, after the file has passed verification.
        /// </summary>
        public ConfigFileInfo ConfigFileInfo { get; set; }

        /// <summary>
        /// Null until Load runs; afterwards the path actually loaded, which is the redirect target
        /// if one was followed.
        /// </summary>
        public string ConfigFileName
        {
            get
            {
                return this._configFileNameFull;
            }
        }

        /// <summary>
        /// Set to true only by Load, at the same moment as IsLoded; neither is ever reset.
        /// </summary>
        [Description("Indicates if the Config file is for the right client and version.")]
        public bool IsConfigValidate
        {
            get
            {
                return this._isConfigValidated;
            }
        }

        [Description("Inicates if the config file xml has sucessfully been loaded into memory and is ready for processing.")]
        public bool IsLoded
        {
            get
            {
                return this._isLoaded;
            }
        }

        /// <summary>
        /// Root element of the loaded file, replaced after every Delete and Write; Get reads from
        /// it, but writes start from the file on disk, so edits made directly to this element are
        /// lost at the next write.
        /// </summary>
        public XElement Xml { get; set; }

        #endregion

        #region public

        /// <summary>
        /// Subclasses decide how to turn the loaded configuration into a result; args is optional
        /// and defaults to null.
        /// </summary>
        public abstract object Read(object[] args = null);

        /// <summary>
        /// Works on the file on disk, not on Xml; removes only the first element the XPath matches.
        /// </summary>
        public virtual void Delete(string xPath)
        {
            SeriLogLogging.WriteLine(string.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                XDocument xmlDoc = XDocument.Load(this._configFileNameFull);
                XElement deleteEl = xmlDoc.XPathSelectElement(xPath);

                // No match: returns without saving, and Xml is left as it was.
                if (deleteEl == null)
                {
                    return;
                }

                deleteEl.Remove();

                xmlDoc.Save(this._configFileNameFull);
                this.Xml = xmlDoc.Root;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the text of the first element matching xPath in the in-memory Xml, or null when
        /// nothing matches; Xml must have been set by Load or a write.
        /// </summary>
        public virtual object Get(string xPath)
        {
            SeriLogLogging.WriteLine(string.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                XElement el = this.Xml.XPathSelectElement(xPath);

                if (el != null)
                {
                    return el.Value;
                }

                return null;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns null both when no element matches and when the element lacks the attribute, so
        /// callers cannot tell the two apart.
        /// </summary>
        public virtual object Get(string xPath, string attributeName)
        {
            SeriLogLogging.WriteLine(string.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                if (this.Xml.XPathSelectElement(xPath) == null)
                {
                    return null;
                }

                XAttribute attr = this.Xml.XPathSelectElement(xPath).Attribute(attributeName);
                if (attr != null)
                {
                    return attr.Value;
                }

                return null;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Resolution order: the argument if it names an existing file, else a suffix search of one
        /// directory, then one redirect. A file that fails verification throws, and the state flags
        /// stay unchanged.
        /// </summary>
        public virtual void Load(string configFileName = "")
        {
            SeriLogLogging.WriteLine(string.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                SeriLogLogging.WriteLine(string.Format("Configfilename Passed in: {0}", configFileName));

                SeriLogLogging.WriteLine("CurrentDirectory - " + Directory.GetCurrentDirectory());
                // If file doesn't exist using passed in name or add file Path to name find file
                if (!File.Exists(configFileName))
                {
                    SeriLogLogging.WriteLine("Cannot find file " + configFileName + ".  Running algo to find file.");

                    string dirPath = string.Empty;

                    // ToUpper makes the "DATA" test case-insensitive; e.g. C:\App\Data is used as
                    // is on the else branch, while C:\App with the add-in flag gives C:\App\Data.
                    if (_gpAddIn && !Directory.GetCurrentDirectory().ToUpper().Contains(@"DATA"))
                    {
                        dirPath = Path.Combine(Directory.GetCurrentDirectory(), "Data");
                    }
                    else
                    {
                        // Path.Combine with a single element returns it unchanged, so this is the
                        // folder holding the executing assembly.
                        dirPath = Path.Combine(new string[] { Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) });
                    }
                    SeriLogLogging.WriteLine(string.Format("ConfigLocation: {0}", dirPath));
                    // Only the top directory is searched; with base "Config.xml" the pattern
                    // "*Config.xml" also matches names such as "ClientConfig.xml".
                    string[] files = Directory.GetFiles(dirPath, "*" + this._configFileNameBase, SearchOption.TopDirectoryOnly).ToArray();
                    // Each match is test-parsed; once the loop ends, the field holds the last file
                    // enumerated.
                    foreach (string file in files)
                    {
                        try
                        {
                            XDocument.Load(file);    // To test for malformed or no content File
                        }
                        catch (Exception)
                        {
                            this._configFileNameFull = string.Empty;
                        }
                        finally
                        {
                            this._configFileNameFull = file;
                        }
                    }
                }
                else
                {
                    this._configFileNameFull = configFileName;
                }

                SeriLogLogging.WriteLine(string.Format("ConfigFile to process: {0}", this._configFileNameFull));

                // Test for Configfilename passed in may not have been fully qualified.
                if (!File.Exists(this._configFileNameFull))
                {
                    throw (new ApplicationException(string.Format(EvtaNex.Common.Descriptor.Messages.ExceptionConfigFileMissing, this._configFileNameFull)));
                }

                // Test to see if UMConfig.XML file is indicating that this is a redirect
                string tmpConfigFileName = this.TestForRedirectedConfigFile(this._configFileNameFull);
                if (!string.IsNullOrEmpty(tmpConfigFileName))
                {
                    this._configFileNameFull = tmpConfigFileName;
                }

                if (string.IsNullOrEmpty(this._configFileNameFull))
                {
                    throw (new ApplicationException(string.Format(EvtaNex.Common.Descriptor.Messages.ExceptionConfigFileMissing, this._configFileNameFull)));
                }

                try
                {
                    XDocument xmlDoc = XDocument.Load(this._configFileNameFull);

                    // The verification object carries the client and version given to the
                    // constructor, plus the resolved path.
                    ConfigFileInfo config = new ConfigFileInfo(this._client, this._version) { ConfigFile = this._configFileNameFull };

                    // Verify the config file is the correct one for client and version
                    if (!ConfigHelper.VerifyConfig(config))
                    {
                        throw (new ApplicationException(string.Format(EvtaNex.Common.Descriptor.Messages.ExceptionConfigInvalid, this._configFileNameFull, config.Version, config.Client)));
                    }

                    this.ConfigFileInfo = config;
                    // Flags and Xml are set only after verification succeeds, so a rejected file
                    // leaves an earlier load untouched.
                    this._isConfigValidated = true;
                    this.Xml = xmlDoc.Root;

                    this._isLoaded = true;

                    SeriLogLogging.WriteLine("Finished loading configinfo and reading xml to properties.\r\n" + ConfigFileInfo.ToString());
                }
                catch (Exception)
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                // Every Load failure is written to both Serilog and the event log and then
                // rethrown.
                SeriLogLogging.WriteLineException(ex);
                Logging.Logging.LogMessage(this._eventLog, ex.Message, EventLogEntryType.Error);
                throw;
            }
        }

        /// <summary>
        /// Returns the redirect element's text, or an empty string when the name is null or empty
        /// or the element is absent. The file must itself pass the client and version check, or
        /// this throws.
        /// </summary>
        public virtual string TestForRedirectedConfigFile(string configFileName)
        {
            SeriLogLogging.WriteLine(string.Format(":::{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                string retVal = string.Empty;

                if (!string.IsNullOrEmpty(configFileName))
                {
                    try
                    {
                        SeriLogLogging.WriteLine("Config File to read for redirection: " + configFileName + "\r\n\tClient:" + this._client + "\r\n\tVersion:" + this._version);
                        XDocument xmlDoc = XDocument.Load(configFileName);
                        ConfigFileInfo config = new ConfigFileInfo(this._client, this._version) { ConfigFile = configFileName };

                        // Verify the config file is the correct one for client and version
                        if (!ConfigHelper.VerifyConfig(config))
                        {
                            throw (new ApplicationException(string.Format(EvtaNex.Common.Descriptor.Messages.ExceptionConfigInvalid, configFileName, config.Version, config.Client)));
                        }

                        // Test to see if UMConfig.XML file is indicating that this is a redirect
                        List<XElement> xPathList = new List<XElement>() { new XElement(EvtaNex.Common.Descriptor.Messages.TagsRedirectedConfigFile) };
                        if (!EvtaNex.Xml.Common.IsNull(xmlDoc.Root, xPathList))
                        {
                            retVal = EvtaNex.Xml.Common.GetXElement(xmlDoc.Root, xPathList).Value;
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }

                return retVal;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Sets an element's text, creating the path first if it is absent. value must not be null,
        /// since ToString is called on it.
        /// </summary>
        public virtual void Write(List<XElement> xPathList, object value)
        {
            SeriLogLogging.WriteLine(string.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                XDocument xmlDoc = XDocument.Load(this._configFileNameFull);

                // Builds an absolute path under a Config root from the local names, e.g.
                // [Settings, Timeout] gives "/Config/Settings/Timeout"; namespaces are dropped.
                string xName = "/Config/" + string.Join("/", xPathList.Select(r => r.Name.LocalName));

                if (EvtaNex.Xml.Common.IsNull(xmlDoc.Root, xPathList))
                {
                    xmlDoc = EvtaNex.Xml.Common.CreateElement(xmlDoc, xName);
                }

                XElement writeEl = xmlDoc.XPathSelectElement(xName);
                writeEl.Value = value.ToString();

                // Saving to disk and then refreshing Xml keeps later Get calls in step with the
                // file.
                xmlDoc.Save(this._configFileNameFull);
                this.Xml = xmlDoc.Root;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                Logging.Logging.LogMessage(this._eventLog, ex.Message, EventLogEntryType.Error);
                throw;
            }
        }

        /// <summary>
        /// Sets the text of the element at xPath, or adds it under its parent when no element
        /// matches.
        /// </summary>
        public virtual void Write(string xPath, object value)
        {
            SeriLogLogging.WriteLine(string.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                XDocument xmlDoc = XDocument.Load(this._configFileNameFull);
                XElement writeEl = xmlDoc.XPathSelectElement(xPath);

                if (writeEl == null)
                {
                    // The new element's name is the text before the first '[' in the last step,
                    // e.g. "/Config/Items/Item[3]" gives "Item" under "/Config/Items", so that
                    // step must contain a bracket.
                    string[] xpArray = xPath.Split('/');
                    string elName = xpArray.Last().Substring(0, xpArray.Last().IndexOf('['));
                    xpArray = Shared.Common.RemoveAt(xpArray, xpArray.Length - 1);
                    string xpath = string.Join("/", xpArray);

                    XElement writeElParent = xmlDoc.XPathSelectElement(xpath);

                    if (writeElParent == null)
                    {
                        // Only one missing level is created; if the parent path is also missing,
                        // this throws.
                        throw (new Exception("Could not Create new XElement " + elName + " @ " + xpath + "."));
                    }

                    // The added element gets value as its content; the bracketed predicate is not
                    // applied to it.
                    writeElParent.Add(new XElement(elName, value));
                }
                else
                {
                    writeEl.Value = value.ToString();
                }

                xmlDoc.Save(this._configFileNameFull);
                this.Xml = xmlDoc.Root;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                Logging.Logging.LogMessage(this._eventLog, ex.Message, EventLogEntryType.Error);
                throw;
            }
        }

        /// <summary>
        /// When xPath matches nothing, a new element is built under the parent, copying the
        /// attributes and child elements of the parent's first child element, and placed by index.
        /// The attribute is then set on whatever xPath selects, so the template must carry
        /// attributeName and the new element must match xPath.
        /// </summary>
        public virtual void Write(string xPath, string attributeName, object value, int index = -1)
        {
            SeriLogLogging.WriteLine(string.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                XDocument xmlDoc = XDocument.Load(this._configFileNameFull);

                if (xmlDoc.XPathSelectElement(xPath) == null)
                {
                    string[] xpArray = xPath.Split('/');
                    string elName = xpArray.Last().Substring(0, xpArray.Last().IndexOf('['));
                    xpArray = Shared.Common.RemoveAt(xpArray, xpArray.Length - 1);
                    // string.Join never returns null, so the fallback to "" never applies.
                    string xpath = string.Join("/", xpArray) ?? "";

                    if (xmlDoc.XPathSelectElement(xpath) == null)
                    {
                        throw (new Exception("Could not find xpath in config file: " + xpath + ".  Cannot create new xPath " + xPath + "."));
                    }

                    XElement newEl = xmlDoc.XPathSelectElement(xpath);
                    // The parent's first child element serves as the template for the new element;
                    // comments and text before it are passed over.
                    XNode tmpNode = newEl.Elements().FirstOrDefault();

                    if (tmpNode == null)
                    {
                        throw (new Exception("Could not create new element under " + xpath + " because there were no children to copy."));
                    }
                    XElement newChild = new XElement(elName, string.Empty);
                    foreach (XAttribute xAttribute in ((XElement)tmpNode).Attributes())
                    {
                        newChild.Add(xAttribute);
                    }

                    foreach (XElement xChildElement in ((XElement)tmpNode).Elements())
                    {
                        newChild.Add(xChildElement);
                    }


                    // An index of -1 appends. Otherwise index counts the existing child elements
                    // from 0, and the new child is placed before the one at that position.
                    if (index == -1)
                    {
                        newEl.Add(newChild);
                    }
                    else
                    {
                        // i counts only element nodes; comments and text are copied across without
                        // moving the position. Example: children A, comment, B with index 1 give
                        // A, comment, new, B.
                        int i = 0;
                        XElement tmpRoot = new XElement("root", string.Empty);
                        IEnumerable<XNode> children = xmlDoc.XPathSelectElements(xpath).Nodes();
                        foreach (XNode nodeElement in children)
                        {
                            if (i == index && nodeElement is XElement)
                            {
                                tmpRoot.Add(newChild);
                            }
                            tmpRoot.Add(nodeElement);
                            if (nodeElement is XElement) i++;
                        }
                        // An index at or beyond the element count, e.g. 5 with two elements,
                        // appends the new child at the end.
                        if (index >= i)
                        {
                            tmpRoot.Add(newChild);
                        }
                        // The parent's nodes are replaced with the rebuilt sequence held in the
                        // scratch root.
                        newEl.RemoveNodes();
                        newEl.Add(tmpRoot.Nodes());
                    }
                }

                xmlDoc.XPathSelectElement(xPath).Attribute(attributeName).Value = value.ToString();
                xmlDoc.Save(this._configFileNameFull);
                this.Xml = xmlDoc.Root;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                Logging.Logging.LogMessage(this._eventLog, ex.Message, EventLogEntryType.Error);
                throw;
            }
        }

        /// <summary>
        /// Makes sure the element path and attribute exist, creating them if needed, then sets the
        /// attribute to value's text; the path is built as in the list-based text Write.
        /// </summary>
        public virtual void Write(List<XElement> xPathList, string attributeName, object value, int index = -1)
        {
            SeriLogLogging.WriteLine(string.Format("{0}{1}, {2}, {3}", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"), EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                XDocument xmlDoc = XDocument.Load(this._configFileNameFull);
                string xName = "/Config/" + string.Join("/", xPathList.Select(r => r.Name.LocalName));

                if (EvtaNex.Xml.Common.IsNull(xmlDoc.Root, xPathList))
                {
                    xmlDoc = EvtaNex.Xml.Common.CreateElement(xmlDoc, xName);
                }

                XElement el = EvtaNex.Xml.Common.GetXElement(xmlDoc.Root, xPathList);
                // A missing attribute also sends the document through CreateElement for the same
                // path.
                if (EvtaNex.Xml.Common.IsNull(el, attributeName, TagTypes.Attribute, true))
                {
                    xmlDoc = EvtaNex.Xml.Common.CreateElement(xmlDoc, xName);
                }

                XAttribute attr = xmlDoc.XPathSelectElement(xName).Attribute(attributeName);

                // If the attribute is still absent, it is added to the element found before that
                // call, then read back so its value can be set.
                if (attr == null)
                {
                    el.Add(new XAttribute(attributeName, value));
                    attr = el.Attribute(attributeName);
                }
                attr.Value = value.ToString();

                xmlDoc.Save(this._configFileNameFull);
                this.Xml = xmlDoc.Root;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex);
                Logging.Logging.LogMessage(this._eventLog, ex.Message, EventLogEntryType.Error);
                throw;
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Standard dispose pattern: cleanup runs once and the finalizer is suppressed.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only an explicit Dispose restores the debug flag and releases the event log; the
            // finalizer path skips both.
            if (!this.disposed)
            {
                if (disposing)
                {
                    SeriLogLogging.Debug = this._loggerState;
                    this._eventLog?.Close();
                    this._eventLog.Dispose();
                }
            }

            // Set on both paths, so a second call does nothing.
            this.disposed = true;
        }
        #endregion

        #region private

        private bool disposed;

        /// <summary>
        /// The finalizer restores the saved debug flag itself, because Dispose(false) skips that
        /// step.
        /// </summary>
        ~ConfigProcessor()
        {
            SeriLogLogging.Debug = this._loggerState;
            Dispose(false);
        }

        #endregion

        #endregion
    }
}
