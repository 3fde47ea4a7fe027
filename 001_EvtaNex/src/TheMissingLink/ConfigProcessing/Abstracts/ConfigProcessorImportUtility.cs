/*
 * Loads an XML configuration file, checks it against a client and version, and turns its sections
 * into model objects for import processing. Load resolves the file path (searching a folder when
 * the given path does not exist, then following one redirect), verifies it, and keeps the root
 * element in Xml. The Get and Process/Read methods read either from that tree or from elements a
 * caller passes in. Write and Delete reopen the file from disk, change it, save it and replace Xml
 * with the saved root. Errors go to the SeriLog wrapper and, in the parameterized constructors,
 * Load and the Write methods, also to the Application event log before being rethrown.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Xml.XPath;
using System.ComponentModel;

namespace EvtaNex.TheMissingLink.ConfigProcessing.Abstracts
{
    /// <summary>
    /// Base class for config importers: derived classes supply Read, and everything else can be
    /// overridden. Most parsing methods walk the XML with a List&lt;XElement&gt; used as a stack of
    /// path steps. They push a tag before each lookup through EvtaNex.Xml.Common and pop it
    /// afterwards, so the list is back at its earlier depth before the next lookup. An unmatched
    /// push or pop shifts every later lookup one level off.
    /// </summary>
    public abstract class ConfigProcessorImportUtility : IDisposable
    {
        # region Private Fields

        #region Consts

        /// <summary>
        /// Used both as the event log name and as its Source, so entries written through _eventLog
        /// land in the Application log under that source.
        /// </summary>
        private const string _eventLogName = "Application";

        #endregion Consts

        #region Vars

        /// <summary>
        /// Client name that Load and TestForRedirectedConfigFile pass to ConfigFileInfo, so
        /// VerifyConfig can check that the file belongs to this client.
        /// </summary>
        private string _client;
        /// <summary>
        /// File name, or suffix, that Load searches for when the path given to it does not exist.
        /// The pattern is "*" + this value, so "Import.config" also matches "ClientImport.config".
        /// </summary>
        private string _configFileNameBase;
        /// <summary>
        /// Resolved path of the config file. It is set by Load and then read by every Write and
        /// Delete call. It stays null until Load assigns it, and it can hold a path even when Load
        /// later throws.
        /// </summary>
        private string _configFileNameFull;

        [Description("Flag: Has Dispose already been called?")]
        private bool _disposed = false;

        /// <summary>
        /// Created in the parameterless constructor that every other constructor chains to. The
        /// parameterized constructors, Load and the Write methods pass it to Logging.LogMessage
        /// with event ID 1000.
        /// </summary>
        private EventLog _eventLog;
        /// <summary>
        /// When true, Load looks in a "Data" folder under the current directory instead of the
        /// assembly folder, unless the current directory path already contains "DATA".
        /// </summary>
        private bool _gpAddIn;
        /// <summary>
        /// Set to true only after VerifyConfig accepts the file in Load. Nothing in this class sets
        /// it back to false.
        /// </summary>
        private bool _isConfigValidated;
        /// <summary>
        /// Set to true only after Load has verified the file and assigned Xml.
        /// </summary>
        private bool _isLoaded;
        /// <summary>
        /// Holds the value of SeriLogLogging.Debug as it was before the constructor forced it to
        /// true.
        /// </summary>
        private bool _loggerState;

        private string _schemaFileName;
        /// <summary>
        /// Version string that is checked together with _client when a config file is verified.
        /// </summary>
        private string _version;

        #endregion Vars

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Base constructor reached by both protected constructors through this(). It turns on
        /// debug logging and opens the event log handle that the error paths use.
        /// </summary>
        public ConfigProcessorImportUtility()
        {
            // Keeps the old flag before overwriting it, because the next line sets the shared
            // static Debug flag to true for the whole process.
            _loggerState = EvtaNex.Logging.SeriLog.SeriLogLogging.Debug;
            EvtaNex.Logging.SeriLog.SeriLogLogging.Debug = true;
            // The entry log line is a timestamp in "MM/dd/yyyy HH:mm:ss" followed by a tab, then
            // the start marker, the method name and the declaring type. Inside a constructor,
            // GetCurrentMethod().Name is ".ctor".
            EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // The object initializer sets Source right after the log is bound. If either step
                // throws, the exception is logged to SeriLog only and rethrown, so the constructor
                // fails.
                _eventLog = new EventLog(_eventLogName) { Source = _eventLogName };
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Constructor - No Schema Name passed in.  THE SCHEMA NAME WILL DEFAULT TO BASE FILENAME + xsd
        /// </summary>
        /// <param name="configFileNameBase">Configfile Name</param>
        /// <param name="client">clientname</param>
        /// <param name="version">version number</param>
        protected ConfigProcessorImportUtility(string configFileNameBase, string client, string version, bool gpAddIn = false)
            : this()
        {
            // From here on, _eventLog has already been created by this(), so the catch block below
            // can write to it.
            EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // The checks run in this order: base name, then client, then version. If several
                // arguments are empty, only the first one is reported. An empty string counts as
                // missing and raises ArgumentNullException.
                if (string.IsNullOrEmpty(configFileNameBase))
                {
                    throw new ArgumentNullException(nameof(configFileNameBase));
                }

                if (string.IsNullOrEmpty(client))
                {
                    throw new ArgumentNullException(nameof(client));
                }

                if (string.IsNullOrEmpty(version))
                {
                    throw new ArgumentNullException(nameof(version));
                }

                _configFileNameBase = configFileNameBase;
                _client = client;
                _version = version;
                _gpAddIn = gpAddIn;
                // The default schema name drops both the directory and the extension of the base
                // name. For example, "cfg/Import.config" gives "Import.xsd".
                _schemaFileName = $"{Path.GetFileNameWithoutExtension(configFileNameBase)}.xsd";
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLineException(ex);
                // Writes the message as an Error entry with event ID 1000 and then rethrows, so
                // the caller still sees the original exception.
                EvtaNex.Logging.Logging.LogMessage(_eventLog, ex.Message, EventLogEntryType.Error, 1000);
                throw;
            }
        }

        /// <summary>
        /// Constructor - Schema Name passed in
        /// </summary>
        /// <param name="configFileNameBase">Configfile Name</param>
        /// <param name="schemaFileName">Name of the schema file</param>
        /// <param name="client">Name of the client</param>
        /// <param name="version">Version of configfile to load</param>
        protected ConfigProcessorImportUtility(string configFileNameBase, string schemaFileName, string client, string version, bool gpAddIn = false)
            : this()
        {
            EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (string.IsNullOrEmpty(configFileNameBase))
                {
                    throw new ArgumentNullException(nameof(configFileNameBase));
                }

                if (string.IsNullOrEmpty(client))
                {
                    throw new ArgumentNullException(nameof(client));
                }

                if (string.IsNullOrEmpty(version))
                {
                    throw new ArgumentNullException(nameof(version));
                }

                // Unlike the other constructor, this one needs an explicit schema name, and it is
                // checked after client and version.
                if (string.IsNullOrEmpty(schemaFileName))
                {
                    throw new ArgumentNullException(nameof(schemaFileName));
                }

                _configFileNameBase = configFileNameBase;
                // The schema name is stored exactly as given, with no extension added or path
                // removed.
                _schemaFileName = schemaFileName;
                _client = client;
                _version = version;
                _gpAddIn = gpAddIn;
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLineException(ex);
                EvtaNex.Logging.Logging.LogMessage(_eventLog, ex.Message, EventLogEntryType.Error, 1000);
                throw;
            }
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Built and assigned by Load after VerifyConfig succeeds. It has a public setter, so it
        /// can also be replaced from outside.
        /// </summary>
        public EvtaNex.ConfigProcessing.ConfigFileInfo ConfigFileInfo { get; set; }

        public string ConfigFileName
        {
            // Null until Load resolves a path. After a redirect, it returns the redirected file
            // rather than the one first found.
            get { return _configFileNameFull; }
        }

        [Description("Indicates if the Config file is for the right client and version.")]
        public bool IsConfigValidate
        {
            get { return _isConfigValidated; }
        }

        [Description("Inicates if the config file xml has sucessfully been loaded into memory and is ready for processing.")]
        public bool IsLoded
        {
            get { return _isLoaded; }
        }

        public string SchemaFileName
        {
            get { return _schemaFileName; }
        }

        /// <summary>
        /// Root of the last loaded or saved document. Load, Write and Delete all replace it with a
        /// new element, so XElement references taken earlier no longer belong to the current tree.
        /// </summary>
        public XElement Xml { get; set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Implemented by each derived importer. The base class does not call it.
        /// </summary>
        public abstract object Read(object[] args = null);

        /// <summary>
        /// Removes the first element matched by xPath from the file on disk, not from the in-memory
        /// tree. If nothing matches, it returns without saving, and Xml is left as it was.
        /// </summary>
        public virtual void Delete(string xPath)
        {
            EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                XDocument xsourceDoc = XDocument.Load(_configFileNameFull);
                XElement xele = xsourceDoc.XPathSelectElement(xPath);
                if (xele == null)
                {
                    return;
                }

                xele.Remove();
                xsourceDoc.Save(_configFileNameFull);
                Xml = xsourceDoc.Root;
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Reads from the in-memory Xml, so Load (or an assignment to Xml) must happen first. If
        /// Xml is still null, the dereference throws; the exception is logged and rethrown.
        /// </summary>
        public virtual object Get(string xPath)
        {
            EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                XElement xele = Xml.XPathSelectElement(xPath);
                // Returns the element's Value, which is the joined text of all its descendant text
                // nodes. A missing element returns null, not an empty string.
                return xele != null ? xele.Value : null;
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns null in two cases: when xPath matches no element, and when the matched element
        /// has no attribute with that name. In every other case it returns the attribute's text.
        /// </summary>
        public virtual object Get(string xPath, string attributeName)
        {
            EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // The XPath is evaluated twice: once here as a guard, and again on the next line
                // to get the attribute.
                if (Xml.XPathSelectElement(xPath) == null)
                {
                    return null;
                }

                XAttribute xattr = Xml.XPathSelectElement(xPath).Attribute(attributeName);
                return xattr != null ? xattr.Value : null;
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Copies optional attributes of the element found at xsubPath under subXml onto
        /// sourceFolder.MainFile. Each attribute is read only when IsNull reports it present, so an
        /// attribute that is missing leaves the existing property value unchanged.
        /// </summary>
        public virtual void GetFileProperties(XElement subXml, List<XElement> xsubPath, EvtaNex.TheMissingLink.InterFaces.ISourceFolder sourceFolder)
        {
            var xfile = sourceFolder.MainFile;
            if (!EvtaNex.Xml.Common.IsNull(subXml, xsubPath, EvtaNex.Common.Descriptor.Messages.TagsFileName))
            {
                // FileName is trimmed, while LayoutName below is stored untrimmed.
                xfile.FileName = EvtaNex.Xml.Common.GetXAttribute(subXml, xsubPath, EvtaNex.Common.Descriptor.Messages.TagsFileName).Value.ToString().Trim();
            }

            if (!EvtaNex.Xml.Common.IsNull(subXml, xsubPath, EvtaNex.Common.Descriptor.Messages.TagsHasHeader))
            {
                xfile.HasHeader = EvtaNex.Shared.Common.ToBool(EvtaNex.Xml.Common.GetXAttribute(subXml, xsubPath, EvtaNex.Common.Descriptor.Messages.TagsHasHeader)
                    .Value);
            }

            if (!EvtaNex.Xml.Common.IsNull(subXml, xsubPath, EvtaNex.Common.Descriptor.Messages.TagsLayoutName))
            {
                xfile.LayoutName = EvtaNex.Xml.Common.GetXAttribute(subXml, xsubPath, EvtaNex.Common.Descriptor.Messages.TagsLayoutName).Value
                    .ToString();
            }

            if (!EvtaNex.Xml.Common.IsNull(subXml, xsubPath, EvtaNex.Common.Descriptor.Messages.TagsDelimiter))
            {
                // The delimiter text is matched against the Description texts of DelimiterTypes
                // through GetEnumFromDescription, not against the enum member names.
                xfile.Delimiter = EvtaNex.Shared.Common.GetEnumFromDescription<EvtaNex.Common.Descriptor.DelimiterTypes>(
                    EvtaNex.Xml.Common.GetXAttribute(subXml, xsubPath, EvtaNex.Common.Descriptor.Messages.TagsDelimiter).Value.ToString());
            }

            if (!EvtaNex.Xml.Common.IsNull(subXml, xsubPath, EvtaNex.Common.Descriptor.Messages.TagsRecordsAreUnique))
            {
                // The attribute named by TagsRecordsAreUnique is converted with ToBool and stored
                // in AllowDuplicates exactly as parsed.
                xfile.AllowDuplicates = EvtaNex.Shared.Common.ToBool(EvtaNex.Xml.Common.GetXAttribute(subXml, xsubPath, EvtaNex.Common.Descriptor.Messages.TagsRecordsAreUnique)
                    .Value);
            }

            if (!EvtaNex.Xml.Common.IsNull(subXml, xsubPath, EvtaNex.Common.Descriptor.Messages.TagsSortRecordsByKeyFieldsFirst))
            {
                xfile.SortByKeyFieldsFirst = EvtaNex.Shared.Common.ToBool(
                    EvtaNex.Xml.Common.GetXAttribute(subXml, xsubPath, EvtaNex.Common.Descriptor.Messages.TagsSortRecordsByKeyFieldsFirst).Value);
            }
        }

        /// <summary>
        /// Same attribute mapping as the ISourceFolder overload, but it writes to any IFile and
        /// also reads the search pattern attribute. GetRelatedFiles uses it to fill each related
        /// file.
        /// </summary>
        public virtual void GetFileProperties(XElement subXml, List<XElement> xsubPath, EvtaNex.TheMissingLink.InterFaces.IFile file)
        {
            if (!EvtaNex.Xml.Common.IsNull(subXml, xsubPath, EvtaNex.Common.Descriptor.Messages.TagsFileName))
            {
                file.FileName = EvtaNex.Xml.Common.GetXAttribute(subXml, xsubPath, EvtaNex.Common.Descriptor.Messages.TagsFileName).Value.ToString()
                    .Trim();
            }

            if (!EvtaNex.Xml.Common.IsNull(subXml, xsubPath, EvtaNex.Common.Descriptor.Messages.TagsSearchPatten))
            {
                // The attribute tag comes from Messages.TagsSearchPatten, and its value is trimmed
                // before it is stored in SearchPattern.
                file.SearchPattern = EvtaNex.Xml.Common.GetXAttribute(subXml, xsubPath, EvtaNex.Common.Descriptor.Messages.TagsSearchPatten).Value
                    .ToString().Trim();
            }

            if (!EvtaNex.Xml.Common.IsNull(subXml, xsubPath, EvtaNex.Common.Descriptor.Messages.TagsHasHeader))
            {
                file.HasHeader = EvtaNex.Shared.Common.ToBool(
                    EvtaNex.Xml.Common.GetXAttribute(subXml, xsubPath, EvtaNex.Common.Descriptor.Messages.TagsHasHeader).Value);
            }

            if (!EvtaNex.Xml.Common.IsNull(subXml, xsubPath, EvtaNex.Common.Descriptor.Messages.TagsLayoutName))
            {
                file.LayoutName = EvtaNex.Xml.Common.GetXAttribute(subXml, xsubPath, EvtaNex.Common.Descriptor.Messages.TagsLayoutName).Value.ToString();
            }

            if (!EvtaNex.Xml.Common.IsNull(subXml, xsubPath, EvtaNex.Common.Descriptor.Messages.TagsDelimiter))
            {
                file.Delimiter = EvtaNex.Shared.Common.GetEnumFromDescription<EvtaNex.Common.Descriptor.DelimiterTypes>(
                    EvtaNex.Xml.Common.GetXAttribute(subXml, xsubPath, EvtaNex.Common.Descriptor.Messages.TagsDelimiter).Value.ToString());
            }

            if (!EvtaNex.Xml.Common.IsNull(subXml, xsubPath, EvtaNex.Common.Descriptor.Messages.TagsRecordsAreUnique))
            {
                file.AllowDuplicates =
                    EvtaNex.Shared.Common.ToBool(EvtaNex.Xml.Common.GetXAttribute(subXml, xsubPath, EvtaNex.Common.Descriptor.Messages.TagsRecordsAreUnique)
                        .Value);
            }

            if (!EvtaNex.Xml.Common.IsNull(subXml, xsubPath, EvtaNex.Common.Descriptor.Messages.TagsSortRecordsByKeyFieldsFirst))
            {
                file.SortByKeyFieldsFirst = EvtaNex.Shared.Common.ToBool(
                    EvtaNex.Xml.Common.GetXAttribute(subXml, xsubPath, EvtaNex.Common.Descriptor.Messages.TagsSortRecordsByKeyFieldsFirst).Value);
            }
        }

        /// <summary>
        /// Thin wrapper that runs the related-file parse against the folder's main file. Any
        /// exception is logged and rethrown.
        /// </summary>
        public virtual bool GetRelatedFiles(XElement xml, EvtaNex.TheMissingLink.InterFaces.ISourceFolder sourceFolder)
        {
            EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                return GetRelatedFiles(xml, sourceFolder.MainFile);
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Builds one related-file entry for each element yielded for xml and appends it to
        /// file.RelatedFiles, recursing for nested RelatedFiles blocks. It returns false as soon as
        /// an element has no RelatedFile child. Entries already appended for earlier elements stay
        /// in the list.
        /// </summary>
        public virtual bool GetRelatedFiles(XElement xml, EvtaNex.TheMissingLink.InterFaces.IMainFile file)
        {
            // Path for the per-element RelatedFile child. Its attributes feed GetFileProperties.
            List<XElement> xsubPath = new List<XElement>() { new XElement(EvtaNex.Common.Descriptor.Messages.TagsRelatedFile) };
            // An empty tag list is passed, so the elements come from GetXElements with no path
            // steps applied to xml.
            foreach (XElement subXml in HandleXmlLoop(xml, new List<string>()))
            {
                if (EvtaNex.Xml.Common.IsNull(subXml, xsubPath))
                {
                    return false;
                }

                EvtaNex.TheMissingLink.InterFaces.IMainFile xfile = new EvtaNex.TheMissingLink.Models.MainFile();
                // The new MainFile is cast to IFile so that the IFile overload runs, which also
                // reads the search pattern.
                this.GetFileProperties(subXml, xsubPath, (EvtaNex.TheMissingLink.InterFaces.IFile)xfile);
                List<XElement> xsubPath1 = new List<XElement>
                {
                    new XElement(EvtaNex.Common.Descriptor.Messages.TagsRelatedFile),
                    new XElement(EvtaNex.Common.Descriptor.Messages.TagsRelatedFiles)
                };
                bool hasNestedRelatedFiles = !EvtaNex.Xml.Common.IsNull(subXml, xsubPath1);
                {
                    List<XElement> xsubPath2 = new List<XElement>
                    {
                        new XElement(EvtaNex.Common.Descriptor.Messages.TagsRelatedFile),
                        new XElement(EvtaNex.Common.Descriptor.Messages.TagsUseParentFile)
                    };
                    EvtaNex.TheMissingLink.InterFaces.IRelatedFile xrelatedLinks = new EvtaNex.TheMissingLink.Models.RelatedFile();
                    if (!EvtaNex.Xml.Common.IsNull(subXml, xsubPath2))
                    {
                        // UseParentFile is read from the text of a RelatedFile/UseParentFile
                        // element and converted with ToBool. When the element is absent, the
                        // RelatedFile default is kept.
                        xrelatedLinks.UseParentFile = EvtaNex.Shared.Common.ToBool(EvtaNex.Xml.Common.GetXElement(subXml, xsubPath2).Value);
                    }

                    EvtaNex.Shared.Common.RemoveLastElement(xsubPath2);
                    XElement xrelLink = EvtaNex.Xml.Common.GetXElement(subXml, xsubPath1);
                    // Because && short-circuits, the recursive call runs only when the nested
                    // block exists. It fills xfile.RelatedFiles before CopyTo reads that list.
                    if (hasNestedRelatedFiles && this.GetRelatedFiles(xrelLink, xfile))
                    {
                        // CopyTo does not carry UseParentFile across, so it is set on the copy
                        // from the value read above.
                        EvtaNex.TheMissingLink.InterFaces.IRelatedFile xcopy = CopyTo(xfile);
                        xcopy.UseParentFile = xrelatedLinks.UseParentFile;
                        file.RelatedFiles.Add(xcopy);
                    }
                    else
                    {
                        EvtaNex.TheMissingLink.InterFaces.IRelatedFile xcopy = CopyTo(xfile);
                        xcopy.UseParentFile = xrelatedLinks.UseParentFile;
                        file.RelatedFiles.Add(xcopy);
                    }
                }
            }

            // Also reached when no elements are yielded, so an empty input counts as success.
            return true;
        }

        /// <summary>
        /// get the full path and filename of the config file to process and validate / load into memory
        /// </summary>
        /// <param name="configFileName">Name of the config file.</param>
        /// <exception cref="ArgumentException"></exception>
        /// <exception cref="IOException"></exception>
        public virtual void Load(string configFileName = "")
        {
            // Resolves which file to use, verifies it and loads it. Only after all of that
            // succeeds are ConfigFileInfo, Xml and both status flags set.
            EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine("Configfilename Passed in: " + configFileName);
                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine("CurrentDirectory - " + Directory.GetCurrentDirectory());

                // The default argument "" always fails File.Exists, so calling Load() with no
                // argument goes straight to the directory search.
                if (!File.Exists(configFileName))
                {
                    string location = string.Empty;

                    //this flow is only for gp addins, because when running from WPO the configFile will be present and this block will not run.
                    if (_gpAddIn && !Directory.GetCurrentDirectory().ToUpper().Contains("DATA"))
                    {
                        location = Path.Combine(Directory.GetCurrentDirectory(), "Data");
                    }
                    else
                    {
                        location = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                    }

                    EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"ConfigLocation: {location}");

                    // Only the top level of the folder is searched, with the pattern "*" + base
                    // name.
                    var fileList = (Directory.GetFiles(location, "*" + _configFileNameBase, SearchOption.TopDirectoryOnly)).ToArray();
                    // Each candidate is test-parsed. The last file in listing order decides the
                    // result: one that parses sets the path, and one that fails clears it, even if
                    // an earlier file loaded fine.
                    foreach (string fileName in fileList)
                    {
                        try
                        {
                            _ = XDocument.Load(fileName);
                            _configFileNameFull = fileName;
                        }
                        catch (Exception)
                        {
                            _configFileNameFull = string.Empty;
                        }
                    }

                }
                else
                    _configFileNameFull = configFileName;

                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine("ConfigFile to process: " + configFileName);
                // This also covers the case where the search found nothing. A null or empty path
                // fails File.Exists and raises the missing-file ApplicationException.
                if (!File.Exists(_configFileNameFull))
                {
                    throw new ApplicationException(string.Format(EvtaNex.Common.Descriptor.Messages.ExceptionConfigFileMissing, _configFileNameFull));
                }

                // TestForRedirectedConfigFile loads and verifies this file and returns the
                // redirect target, or an empty string. Only one level is followed: the target is
                // loaded below without being checked for a further redirect.
                string strNewConfigFile = TestForRedirectedConfigFile(_configFileNameFull);
                if (!string.IsNullOrEmpty(strNewConfigFile))
                {
                    _configFileNameFull = strNewConfigFile;
                }

                if (string.IsNullOrEmpty(_configFileNameFull))
                {
                    throw new ApplicationException(string.Format(EvtaNex.Common.Descriptor.Messages.ExceptionConfigFileMissing, _configFileNameFull));
                }

                try
                {
                    // For a redirected path no File.Exists check is made, so a missing target
                    // surfaces as the exception from XDocument.Load.
                    XDocument xdoc = XDocument.Load(_configFileNameFull);
                    EvtaNex.ConfigProcessing.ConfigFileInfo xconfigFileInfo = new EvtaNex.ConfigProcessing.ConfigFileInfo(_client, _version)
                    {
                        ConfigFile = _configFileNameFull
                    };
                    // VerifyConfig checks the file against the client and version given to
                    // ConfigFileInfo. The error message uses the Version and Client values held by
                    // xconfigFileInfo after the call.
                    if (!EvtaNex.Xml.ConfigHelper.VerifyConfig(xconfigFileInfo))
                    {
                        throw new ApplicationException(string.Format(EvtaNex.Common.Descriptor.Messages.ExceptionConfigInvalid, _configFileNameFull, xconfigFileInfo.Version,
                            xconfigFileInfo.Client));
                    }

                    // State is assigned only after verification passes. If anything before this
                    // point throws, IsConfigValidate and IsLoded keep their previous values.
                    ConfigFileInfo = xconfigFileInfo;
                    _isConfigValidated = true;
                    Xml = xdoc.Root;
                    _isLoaded = true;
                    EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine("Finished loading configinfo and reading xml to properties." + $"\r\n{ConfigFileInfo.ToString()}");
                }
                catch (Exception)
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLineException(ex);
                EvtaNex.Logging.Logging.LogMessage(_eventLog, ex.Message, EventLogEntryType.Error, 1000);
                throw;
            }
        }

        /// <summary>
        /// Turns each Calculation element under sourceXml into an ICalculation holding a cloned
        /// Formula. A null input returns an empty list.
        /// </summary>
        public virtual IList<EvtaNex.TheMissingLink.InterFaces.ICalculation> ProcessCalculations(XElement sourceXml)
        {
            EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Shared path stack that is reused across loop iterations. Every push in the loop
                // body is matched by a pop, so it is empty again at the start of each iteration.
                List<XElement> xtestList = new List<XElement>();
                IList<EvtaNex.TheMissingLink.InterFaces.ICalculation> xformulaList = new List<EvtaNex.TheMissingLink.InterFaces.ICalculation>();
                if (sourceXml == null)
                {
                    return xformulaList;
                }

                XElement xsrcXml = sourceXml;
                List<string> xeles = new List<string>
                {
                    EvtaNex.Common.Descriptor.Messages.TagsCalculation
                };
                foreach (XElement lxml in HandleXmlLoop(xsrcXml, xeles))
                {
                    EvtaNex.TheMissingLink.InterFaces.ICalculation xcalculation =
                        new EvtaNex.TheMissingLink.Models.Calculation();
                    EvtaNex.TheMissingLink.InterFaces.IFormula xformula = new EvtaNex.TheMissingLink.Models.Formula();

                    // The stack depth moves through 0, 1 (Formula), 2 (Formula/Text), 1, 0, 1
                    // (MappingField) and back to 0 on each pass.
                    xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsFormula));
                    if (!EvtaNex.Xml.Common.IsNull(lxml, xtestList))
                    {
                        if (!EvtaNex.Xml.Common.IsNull(lxml, xtestList, EvtaNex.Common.Descriptor.Messages.TagsType))
                        {
                            // The formula Type attribute is matched against the Description texts
                            // of FormulaTypes.
                            xformula.FormulaType = EvtaNex.Shared.Common.GetEnumFromDescription<EvtaNex.Common.Descriptor.FormulaTypes>(
                                EvtaNex.Xml.Common.GetXAttribute(lxml, xtestList, EvtaNex.Common.Descriptor.Messages.TagsType).Value);
                        }

                        xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsText));
                        if (!EvtaNex.Xml.Common.IsNull(lxml, xtestList))
                        {
                            xformula.Value = EvtaNex.Xml.Common.GetXElement(lxml, xtestList).Value.Trim();
                        }

                        EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                    }

                    EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                    xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsMappingField));
                    if (!EvtaNex.Xml.Common.IsNull(lxml, xtestList))
                    {
                        xcalculation.MappingField = EvtaNex.Xml.Common.GetXElement(lxml, xtestList).Value.Trim();
                    }

                    EvtaNex.Shared.Common.RemoveLastElement(xtestList);

                    //Add Cloned
                    xcalculation.Formula = (EvtaNex.TheMissingLink.InterFaces.IFormula)xformula.Clone();
                    // Clones are stored, so the list entries do not share objects with the locals
                    // that the next iteration creates.
                    xformulaList.Add((EvtaNex.TheMissingLink.InterFaces.ICalculation)xcalculation.Clone());
                }

                return xformulaList;
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Copies properties of the field xml to the target class
        /// </summary>
        /// <param name="fldXml">The field xml.</param>
        /// <returns>
        /// Field class
        /// </returns>
        /// <exception cref="ConfigDuplicateEntryException"></exception>
        public virtual EvtaNex.TheMissingLink.InterFaces.IField ProcessField(XElement fldXml)
        {
            // Each optional child element of fldXml is read by pushing its tag, testing it and
            // popping it. A null fldXml returns a Field with default values.
            EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                List<XElement> xtestList = new List<XElement>();
                EvtaNex.TheMissingLink.InterFaces.IField xfield = new EvtaNex.TheMissingLink.Models.Field();
                if (fldXml == null)
                {
                    return xfield;
                }
                xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsFieldName));
                if (!EvtaNex.Xml.Common.IsNull(fldXml, xtestList))
                {
                    xfield.FieldName = EvtaNex.Xml.Common.GetXElement(fldXml, xtestList).Value.Trim();
                }
                EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsIncrement));
                if (!EvtaNex.Xml.Common.IsNull(fldXml, xtestList))
                {
                    // The raw text and "0" go through IsNullOEmpty before ToInt.
                    xfield.Increment = EvtaNex.Shared.Common.ToInt(EvtaNex.Shared.Common.IsNullOEmpty(EvtaNex.Xml.Common.GetXElement(fldXml, xtestList).Value, "0"));
                }
                EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsDataType));
                if (!EvtaNex.Xml.Common.IsNull(fldXml, xtestList))
                {
                    // The element text is prefixed with "System." and resolved by Type.GetType.
                    // For example, "Int32" gives System.Int32, and a name that cannot be resolved
                    // leaves DataType null.
                    xfield.DataType = Type.GetType("System." + EvtaNex.Xml.Common.GetXElement(fldXml, xtestList).Value.Trim());
                }
                EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsFieldType));
                if (!EvtaNex.Xml.Common.IsNull(fldXml, xtestList))
                {
                    // FieldType is converted with ToEnumValue from the raw, untrimmed element
                    // text.
                    xfield.FieldType = EvtaNex.Shared.Common.ToEnumValue<EvtaNex.Common.Descriptor.FieldTypes, string>(
                        EvtaNex.Xml.Common.GetXElement(fldXml, xtestList).Value);
                }
                EvtaNex.Shared.Common.RemoveLastElement(xtestList);

                xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsEconField));
                if (!EvtaNex.Xml.Common.IsNull(fldXml, xtestList))
                {
                    xfield.EconField = EvtaNex.Xml.Common.GetXElement(fldXml, xtestList).Value.Trim();
                }
                EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsConstant));
                if (!EvtaNex.Xml.Common.IsNull(fldXml, xtestList))
                {
                    xfield.Constant = EvtaNex.Xml.Common.GetXElement(fldXml, xtestList).Value.Trim();
                }
                EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsStartPos));
                if (!EvtaNex.Xml.Common.IsNull(fldXml, xtestList))
                {
                    xfield.StartPos = EvtaNex.Shared.Common.ToInt(EvtaNex.Xml.Common.GetXElement(fldXml, xtestList).Value);
                }
                EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsFieldLength));
                if (!EvtaNex.Xml.Common.IsNull(fldXml, xtestList))
                {
                    xfield.FieldLength = EvtaNex.Shared.Common.ToInt(EvtaNex.Xml.Common.GetXElement(fldXml, xtestList).Value);
                }
                EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsParentCannotOverrideValue));
                if (!EvtaNex.Xml.Common.IsNull(fldXml, xtestList))
                {
                    xfield.ParentCannotOverrideValue = EvtaNex.Shared.Common.ToBool(EvtaNex.Xml.Common.GetXElement(fldXml, xtestList).Value);
                }
                EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsKeyField));
                if (!EvtaNex.Xml.Common.IsNull(fldXml, xtestList))
                {
                    xfield.KeyField = EvtaNex.Shared.Common.ToBool(EvtaNex.Xml.Common.GetXElement(fldXml, xtestList).Value);
                }

                // KeyFieldOrder is an attribute of the KeyField element. The KeyField step is
                // therefore still on the stack here and is popped only after this read.
                if (!EvtaNex.Xml.Common.IsNull(fldXml, xtestList, EvtaNex.Common.Descriptor.Messages.TagsKeyFieldOrder))
                {
                    xfield.KeyFieldOrder = EvtaNex.Shared.Common.ToInt(
                        EvtaNex.Xml.Common.GetXAttribute(fldXml, xtestList, EvtaNex.Common.Descriptor.Messages.TagsKeyFieldOrder).Value);
                }

                EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                IList<EvtaNex.TheMissingLink.InterFaces.ITranslation> xtransList = new List<EvtaNex.TheMissingLink.InterFaces.ITranslation>();
                List<XElement> xptList = new List<XElement>();
                // The stack is empty at this point, so GetXElement is called with no path steps.
                // Translations are then looked up from that element through
                // Translations/Translate.
                XElement xtransXml = EvtaNex.Xml.Common.GetXElement(fldXml, xtestList);
                XElement xsubXml = xtransXml;
                List<string> eles = new List<string>
                {
                    EvtaNex.Common.Descriptor.Messages.TagsTranslations,
                    EvtaNex.Common.Descriptor.Messages.TagsTranslate
                };
                foreach (XElement lxml in HandleXmlLoop(xsubXml, eles))
                {
                    EvtaNex.TheMissingLink.InterFaces.ITranslation ltranslation = new EvtaNex.TheMissingLink.Models.Translation();
                    // xptList is never filled, so these checks and reads apply to the Translate
                    // element itself: its value becomes NewValue and its Original attribute
                    // becomes Original.
                    if (!EvtaNex.Xml.Common.IsNull(lxml, xptList))
                    {
                        ltranslation.NewValue = EvtaNex.Xml.Common.GetXElement(lxml, xptList).Value.Trim();
                    }
                    if (!EvtaNex.Xml.Common.IsNull(lxml, xptList, EvtaNex.Common.Descriptor.Messages.TagsOriginal))
                    {
                        ltranslation.Original = EvtaNex.Xml.Common.GetXAttribute(lxml, xptList, EvtaNex.Common.Descriptor.Messages.TagsOriginal).Value.Trim();
                    }
                    // Originals are compared after trimming and converting to upper case. For
                    // example, "abc " and "ABC" count as the same entry, and the second one raises
                    // ConfigDuplicateEntryException with the element's XPath and both values.
                    if (xtransList.Where(r => r.Original.Trim().ToUpper() == ltranslation.Original.Trim().ToUpper()).Count() == 0)
                    {
                        xtransList.Add((EvtaNex.TheMissingLink.InterFaces.ITranslation)ltranslation.Clone());
                    }
                    else
                    {
                        throw new EvtaNex.Exceptions.ConfigDuplicateEntryException(EvtaNex.Xml.Common.GetXPath(xtransXml), "Orig:" + ltranslation.Original + " New: " + ltranslation.NewValue);
                    }
                }

                xfield.Translations = xtransList;

                List<XElement> xprodTestList = new List<XElement>
                {
                    new XElement(EvtaNex.Common.Descriptor.Messages.TagsCalculations)
                };
                // This looks up the Calculations child of fldXml. When it is absent,
                // ProcessCalculations receives null and returns an empty list.
                xfield.Calculations = this.ProcessCalculations(EvtaNex.Xml.Common.GetXElement(fldXml, xtestList.Concat(xprodTestList).ToList()));
                xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsXmlPath));
                if (!EvtaNex.Xml.Common.IsNull(fldXml, xtestList))
                {
                    xfield.XmlPath = EvtaNex.Xml.Common.GetXElement(fldXml, xtestList).Value.Trim();
                }
                EvtaNex.Shared.Common.RemoveLastElement(xtestList);

                return xfield;
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Builds one IRelatedField for each RelatedField element, with its ThisFieldName and
        /// RelatedFieldName child values trimmed. An entry is added even when both children are
        /// missing.
        /// </summary>
        public virtual IList<EvtaNex.TheMissingLink.InterFaces.IRelatedField> ProcessRelatedFields(XElement sourceXml)
        {
            EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                IList<EvtaNex.TheMissingLink.InterFaces.IRelatedField> xrelFldList = new List<EvtaNex.TheMissingLink.InterFaces.IRelatedField>();
                List<XElement> xtestList = new List<XElement>();
                if (sourceXml == null)
                {
                    return xrelFldList;
                }
                XElement xsrcXml = sourceXml;
                List<string> xeles = new List<string>
                {
                    EvtaNex.Common.Descriptor.Messages.TagsRelatedField
                };
                // xtestList goes from empty to one step and back within each iteration, so each
                // lookup is relative to the current RelatedField element.
                foreach (XElement lxml in HandleXmlLoop(xsrcXml, xeles))
                {
                    EvtaNex.TheMissingLink.InterFaces.IRelatedField xnewRelFld = new EvtaNex.TheMissingLink.Models.RelatedField();
                    xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsThisFieldName));
                    if (!EvtaNex.Xml.Common.IsNull(lxml, xtestList) &&
                        !EvtaNex.Xml.Common.IsNull(lxml, xtestList))
                    {
                        xnewRelFld.ThisFieldName = EvtaNex.Xml.Common.GetXElement(lxml, xtestList).Value.Trim();
                    }
                    EvtaNex.Shared.Common.RemoveLastElement(xtestList);

                    xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsRelatedFieldName));
                    if (!EvtaNex.Xml.Common.IsNull(lxml, xtestList) &&
                        !EvtaNex.Xml.Common.IsNull(lxml, xtestList))
                    {
                        xnewRelFld.RelatedFieldName = EvtaNex.Xml.Common.GetXElement(lxml, xtestList).Value.Trim();
                    }
                    EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                    xrelFldList.Add((EvtaNex.TheMissingLink.InterFaces.IRelatedField)xnewRelFld.Clone());
                }
                return xrelFldList;
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLineException(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Processes the related layouts defined in the config file
        /// </summary>
        /// <param name="sourceXml">xml structure - at the Related Fields Node</param>
        /// <returns>List of Related Layout Objects</returns>
        public virtual IList<EvtaNex.TheMissingLink.InterFaces.IRelatedLayout> ProcessRelatedLayouts(XElement sourceXml)
        {
            // Builds one IRelatedLayout for each RelatedLayout element, taking its Name attribute
            // and the related fields under its RelatedFields child.
            EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                IList<EvtaNex.TheMissingLink.InterFaces.IRelatedLayout> xrelLayoutList = new List<EvtaNex.TheMissingLink.InterFaces.IRelatedLayout>();
                List<XElement> xtestList = new List<XElement>();
                if (sourceXml == null)
                {
                    return xrelLayoutList;
                }
                XElement xsrcXml = sourceXml;
                List<string> xeles = new List<string>
                {
                    EvtaNex.Common.Descriptor.Messages.TagsRelatedLayout
                };
                foreach (XElement lxml in HandleXmlLoop(xsrcXml, xeles))
                {
                    EvtaNex.TheMissingLink.InterFaces.IRelatedLayout xlayout = new EvtaNex.TheMissingLink.Models.RelatedLayout();
                    // xtestList is never filled in this method, so the check and the Name read
                    // apply to the RelatedLayout element itself. A layout is added to the list
                    // whether or not the check passes.
                    if (!EvtaNex.Xml.Common.IsNull(lxml, xtestList))
                    {
                        if (!EvtaNex.Xml.Common.IsNull(lxml, xtestList, EvtaNex.Common.Descriptor.Messages.TagsName))
                        {
                            xlayout.Name = EvtaNex.Xml.Common.GetXAttribute(lxml, xtestList, EvtaNex.Common.Descriptor.Messages.TagsName).Value.Trim();
                        }
                        // A missing RelatedFields child passes null to ProcessRelatedFields, which
                        // returns an empty list.
                        xlayout.RelatedFields = this.ProcessRelatedFields(EvtaNex.Xml.Common.GetXElement(lxml,
                            new List<XElement>
                            {
                                new XElement(EvtaNex.Common.Descriptor.Messages.TagsRelatedFields)
                            }));
                    }
                    xrelLayoutList.Add((EvtaNex.TheMissingLink.InterFaces.IRelatedLayout)xlayout.Clone());
                }
                return xrelLayoutList;
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLineException(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Processes the script for the object involved
        /// </summary>
        /// <param name="scriptXml">The script XML.</param>
        /// <returns></returns>
        public virtual EvtaNex.TheMissingLink.InterFaces.IScript ProcessScript(XElement scriptXml)
        {
            // Reads the CodeType and Active attributes of the script element, then picks the file
            // model when a UseFileModel child exists and otherwise tries UseTextModel/SourceCode.
            // Finally it reads MappingField. A null input returns a new Script that has not been
            // cloned.
            EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                EvtaNex.TheMissingLink.InterFaces.IScript xscript = new EvtaNex.TheMissingLink.Models.Script();
                if (scriptXml == null)
                {
                    return xscript;
                }

                List<XElement> xtestList = new List<XElement>();
                // The stack is empty here, so CodeType and Active are read from scriptXml's own
                // attributes. CodeType is matched against the FormulaTypes descriptions.
                if (!EvtaNex.Xml.Common.IsNull(scriptXml, xtestList, EvtaNex.Common.Descriptor.Messages.TagsCodeType))
                {
                    xscript.CodeType = EvtaNex.Shared.Common.GetEnumFromDescription<EvtaNex.Common.Descriptor.FormulaTypes>(
                        EvtaNex.Xml.Common.GetXAttribute(scriptXml, xtestList, EvtaNex.Common.Descriptor.Messages.TagsCodeType).Value);
                }
                if (!EvtaNex.Xml.Common.IsNull(scriptXml, xtestList, EvtaNex.Common.Descriptor.Messages.TagsActive))
                {
                    xscript.Active = EvtaNex.Shared.Common.ToBool(EvtaNex.Xml.Common.GetXAttribute(scriptXml, xtestList, EvtaNex.Common.Descriptor.Messages.TagsActive).Value);
                }

                xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsUseFileModel));
                // File model: MethodName, FileName, Parms and Includes are all looked up under
                // UseFileModel, and the stack is back to [UseFileModel] when this block ends.
                if (!EvtaNex.Xml.Common.IsNull(scriptXml, xtestList))
                {
                    xscript.ScriptModelType = EvtaNex.Common.Descriptor.ScriptModelTypes.FileModel;
                    EvtaNex.TheMissingLink.InterFaces.IDomCode xdom = new EvtaNex.TheMissingLink.Models.DomCode();
                    xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsMethodName));
                    if (!EvtaNex.Xml.Common.IsNull(scriptXml, xtestList))
                    {
                        xdom.MethodName = EvtaNex.Xml.Common.GetXElement(scriptXml, xtestList).Value.Trim();
                    }
                    EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                    xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsFileName));
                    if (!EvtaNex.Xml.Common.IsNull(scriptXml, xtestList))
                    {
                        xdom.FileName = EvtaNex.Xml.Common.GetXElement(scriptXml, xtestList).Value.Trim();
                    }
                    EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                    xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsParms));
                    // Parms and Includes are passed through GetXElement even when absent. The
                    // parms and includes parsers then receive whatever GetXElement returns for a
                    // missing path.
                    xdom.Parms = this.ProcessScriptParms(EvtaNex.Xml.Common.GetXElement(scriptXml, xtestList));
                    EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                    xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsIncludes));
                    xdom.Includes = this.ProcessScriptIncludes(EvtaNex.Xml.Common.GetXElement(scriptXml, xtestList));
                    EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                    xscript.DomCode = (EvtaNex.TheMissingLink.InterFaces.IDomCode)xdom.Clone();
                }
                else
                {
                    if (EvtaNex.Shared.Common.ContainsPath(xtestList, EvtaNex.Common.Descriptor.Messages.TagsUseFileModel))
                    {
                        EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                    }

                    xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsUseTextModel));
                    xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsSourceCode));
                    // The text-model path is UseTextModel/SourceCode. Its Type attribute, and its
                    // Parms and Includes children, are all read relative to the SourceCode
                    // element.
                    if (!EvtaNex.Xml.Common.IsNull(scriptXml, xtestList))
                    {
                        xscript.ScriptModelType = EvtaNex.Common.Descriptor.ScriptModelTypes.TextModel;
                        EvtaNex.TheMissingLink.InterFaces.ISourceCode txt = new EvtaNex.TheMissingLink.Models.SourceCodeModel();
                        if (!EvtaNex.Xml.Common.IsNull(scriptXml, xtestList))
                        {
                            txt.SourceCode = EvtaNex.Xml.Common.GetXElement(scriptXml, xtestList).Value.Trim();
                        }

                        if (!EvtaNex.Xml.Common.IsNull(scriptXml, xtestList, EvtaNex.Common.Descriptor.Messages.TagsType))
                        {
                            txt.SourceCodeType = EvtaNex.Shared.Common.ToEnumValue<EvtaNex.Common.Descriptor.SourceCodeTypes, string>(
                                EvtaNex.Xml.Common.GetXAttribute(scriptXml, xtestList, EvtaNex.Common.Descriptor.Messages.TagsType).Value.Trim());
                        }
                        xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsParms));
                        txt.Parms = this.ProcessScriptParms(EvtaNex.Xml.Common.GetXElement(scriptXml, xtestList));
                        EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                        xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsIncludes));
                        txt.Includes = this.ProcessScriptIncludes(EvtaNex.Xml.Common.GetXElement(scriptXml, xtestList));
                        EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                        xscript.SourceCode = txt;
                    }
                    // This pops only SourceCode. In the text-model branch, UseTextModel remains on
                    // the stack.
                    EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                }
                // This pops UseFileModel after the file-model branch. After the else branch the
                // stack holds [UseTextModel], so nothing is removed there.
                if (EvtaNex.Shared.Common.ContainsPath(xtestList, EvtaNex.Common.Descriptor.Messages.TagsUseFileModel))
                {
                    EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                }

                // MappingField is resolved against the current stack. After the file-model branch
                // that is a direct child of scriptXml; after the else branch it is
                // UseTextModel/MappingField.
                xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsMappingField));
                if (!EvtaNex.Xml.Common.IsNull(scriptXml, xtestList))
                {
                    xscript.MappingField = EvtaNex.Xml.Common.GetXElement(scriptXml, xtestList).Value.Trim();
                }
                EvtaNex.Shared.Common.RemoveLastElement(xtestList);


                return (EvtaNex.TheMissingLink.InterFaces.IScript)xscript.Clone();
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Processes the additional includes for the Script
        /// </summary>
        /// <param name="scriptXml">The script XML.</param>
        /// <returns>
        /// List of includes to add
        /// </returns>
        public virtual IList<string> ProcessScriptIncludes(XElement scriptXml)
        {
            // Returns one string for each element yielded for the Includes tag under scriptXml.
            // Each string is that element's Include child trimmed, or an empty string when it has
            // none, so the count matches the number of elements yielded.
            EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                List<XElement> xtestList = new List<XElement>();
                IList<string> xincludeList = new List<string>();
                XElement xscriptXml = scriptXml;
                List<string> eles = new List<string>
                {
                    EvtaNex.Common.Descriptor.Messages.TagsIncludes
                };
                foreach (XElement xele in HandleXmlLoop(xscriptXml, eles))
                {
                    string strInclude = string.Empty;
                    xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsInclude));
                    if (!EvtaNex.Xml.Common.IsNull(xele, xtestList))
                    {
                        strInclude = EvtaNex.Xml.Common.GetXElement(xele, xtestList).Value.Trim();
                    }

                    EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                    xincludeList.Add(strInclude);
                }

                return xincludeList;
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLineException(ex);

                throw;
            }
        }

        /// <summary>
        /// Processes the additional parms for the Script
        /// </summary>
        /// <param name="scriptXml">The script XML.</param>
        /// <returns>
        /// List of parms to add to the script
        /// </returns>
        public virtual IList<EvtaNex.TheMissingLink.InterFaces.IParm> ProcessScriptParms(XElement scriptXml)
        {
            // Returns one IParm for each element yielded for the Parm tag, with the ParmName and
            // Value children trimmed. A missing child leaves that property at the Parm default.
            EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                List<XElement> xtestList = new List<XElement>();
                IList<EvtaNex.TheMissingLink.InterFaces.IParm> xparmList = new List<EvtaNex.TheMissingLink.InterFaces.IParm>();

                XElement xscriptXml = scriptXml;
                List<string> eles = new List<string>
                {
                    EvtaNex.Common.Descriptor.Messages.TagsParm
                };
                foreach (XElement xele in HandleXmlLoop(xscriptXml, eles))
                {
                    EvtaNex.TheMissingLink.InterFaces.IParm xparm = new EvtaNex.TheMissingLink.Models.Parm();
                    xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsParmName));
                    if (!EvtaNex.Xml.Common.IsNull(xele, xtestList))
                    {
                        xparm.Name = EvtaNex.Xml.Common.GetXElement(xele, xtestList).Value.Trim();
                    }

                    EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                    xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsValue));
                    if (!EvtaNex.Xml.Common.IsNull(xele, xtestList))
                    {
                        xparm.Value = EvtaNex.Xml.Common.GetXElement(xele, xtestList).Value.Trim();
                    }

                    EvtaNex.Shared.Common.RemoveLastElement(xtestList);

                    xparmList.Add((EvtaNex.TheMissingLink.InterFaces.IParm)xparm.Clone());
                }

                return xparmList;
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLineException(ex);

                throw;
            }
        }

        /// <summary>
        /// Fills configData.ConnClass from the Connectivity child of xml. It reads both the
        /// SQL-authentication and the integrated-security sections, and then sets
        /// UseSecureStringForCreds from the AuthenticationMethod type attribute. defaultSaturation
        /// must not be empty, because it is passed to every Decrypt call.
        /// </summary>
        public virtual void ReadConnectionData(EvtaNex.TheMissingLink.InterFaces.IConfigData configData, XElement xml, string defaultSaturation)
        {
            EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (string.IsNullOrEmpty(defaultSaturation))
                {
                    throw new ArgumentNullException(nameof(defaultSaturation));
                }

                // A new Connection replaces any previous one, so values from an earlier call are
                // not merged.
                configData.ConnClass = new Connection();
                // Element() finds only a direct child named by the Connectivity tag.
                XElement xconnectivity = xml.Element(EvtaNex.Common.Descriptor.Messages.TagsConnectivity);
                List<XElement> xtestList = new List<XElement>
                {
                    new XElement(EvtaNex.Common.Descriptor.Messages.TagsSysDatabase)
                };
                if (!EvtaNex.Xml.Common.IsNull(xconnectivity, xtestList))
                {
                    // The value is read with Element() directly, untrimmed, after the path check.
                    configData.ConnClass.SysDatabase = xconnectivity.Element(EvtaNex.Common.Descriptor.Messages.TagsSysDatabase).Value;
                }
                EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsCompanyDatabase));
                if (!EvtaNex.Xml.Common.IsNull(xconnectivity, xtestList))
                {
                    configData.ConnClass.Database = xconnectivity.Element(EvtaNex.Common.Descriptor.Messages.TagsCompanyDatabase).Value;
                }
                EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsAuthenticationMethod));
                string xauthenticationMethod = string.Empty;
                // The attribute is read only when the AuthenticationMethod element exists and has
                // the type attribute. Otherwise xauthenticationMethod stays an empty string.
                if (!EvtaNex.Xml.Common.IsNull(xconnectivity,
                    xtestList) && !EvtaNex.Xml.Common.IsNull(xconnectivity, xtestList,
                                                                    EvtaNex.Common.Descriptor.Messages.TagsAuthenticationType))
                {
                    xauthenticationMethod = EvtaNex.Xml.Common.GetXAttribute(xconnectivity,
                        xtestList, EvtaNex.Common.Descriptor.Messages.TagsAuthenticationType)
                        .Value;
                }
                // The stack is now [AuthenticationMethod, SqlAuthentication, Server]. User and
                // Password then take the place of Server in turn.
                xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsSqlAuthentication));
                xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsServer));
                if (!EvtaNex.Xml.Common.IsNull(xconnectivity, xtestList))
                {
                    configData.ConnClass.Server = EvtaNex.Xml.Common.GetXElement(xconnectivity, xtestList).Value.Trim();
                }
                EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsUser));
                if (!EvtaNex.Xml.Common.IsNull(xconnectivity, xtestList))
                {
                    configData.ConnClass.User = EvtaNex.Xml.Common.GetXElement(xconnectivity, xtestList).Value.Trim();
                }
                EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsPassword));
                if (!EvtaNex.Xml.Common.IsNull(xconnectivity, xtestList))
                {
                    // The stored text is trimmed and passed to CryptoRijndel.Decrypt together with
                    // defaultSaturation converted by ConvertToSecureString.
                    configData.ConnClass.Password = EvtaNex.Authentication.CryptoRijndel.Decrypt(EvtaNex.Xml.Common.GetXElement(xconnectivity, xtestList).Value.Trim(),
                        EvtaNex.Authentication.Security.ConvertToSecureString(defaultSaturation));
                }
                EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                // Two pops remove Password and SqlAuthentication, which leaves
                // [AuthenticationMethod] before the integrated-security path is built.
                EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsIntegratedSecurity));
                xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsConnectionString));
                if (!EvtaNex.Xml.Common.IsNull(xconnectivity, xtestList))
                {
                    XElement xentryPoint = EvtaNex.Xml.Common.GetXElement(xconnectivity, xtestList);
                    // An empty ConnectionString element is skipped, so SecuredConnectionString
                    // keeps its Connection default.
                    if (!string.IsNullOrEmpty(xentryPoint.Value))
                    {
                        configData.ConnClass.SecuredConnectionString = EvtaNex.Authentication.CryptoRijndel.Decrypt(xentryPoint.Value.ToString(),
                            EvtaNex.Authentication.Security.ConvertToSecureString(defaultSaturation));
                    }
                }
                // Removes ConnectionString and IntegratedSecurity, leaving [AuthenticationMethod].
                EvtaNex.Shared.Common.RemoveLastElement(xtestList, 2);

                // The comparison is an exact, case-sensitive match with TagsSqlAuthentication. Any
                // other value, including the empty string from a missing attribute, sets
                // UseSecureStringForCreds to true.
                if (xauthenticationMethod == EvtaNex.Common.Descriptor.Messages.TagsSqlAuthentication)
                {
                    configData.ConnClass.UseSecureStringForCreds = false;
                }
                else
                    configData.ConnClass.UseSecureStringForCreds = true;

            }
            catch (Exception ex)
            {
                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Deserializes the Processing section into configData.Processing with XmlSerializer, using
        /// a copy of xml that holds only the Processing element's children.
        /// </summary>
        [EvtaNex.Attributes.ExtendedDebug(true, false)]
        public virtual void ReadProcessingData(EvtaNex.TheMissingLink.InterFaces.IConfigData configData, XElement xml)
        {
            EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                XmlSerializer xser = new XmlSerializer(typeof(EvtaNex.TheMissingLink.Models.Processing));
                // The XElement copy constructor deep-copies xml. RemoveNodes then clears its
                // children but keeps its name and attributes, so the caller's tree is not changed.
                XElement xemptyProc = new XElement(xml);
                xemptyProc.RemoveNodes();
                XElement xprocXml = xml.Element(EvtaNex.Common.Descriptor.Messages.TagsProcessing);
                // The Processing element's children already have a parent, so Add stores copies of
                // them under the new root. If there is no Processing element, xprocXml is null and
                // the Elements call throws.
                xemptyProc.Add(xprocXml.Elements());
                configData.Processing = (EvtaNex.TheMissingLink.InterFaces.IProcessing)EvtaNex.Serialization.Common.DeserializeObject(xemptyProc, xser);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the timer interval and the scheduled time from the Processor section into
        /// configData.Processor. That object must already exist, because it is not created here.
        /// </summary>
        public virtual void ReadProcessorData(EvtaNex.TheMissingLink.InterFaces.IConfigData configData, XElement xml)
        {
            EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                List<XElement> xtestList = new List<XElement>
                {
                    new XElement(EvtaNex.Common.Descriptor.Messages.TagsProcessor),
                    new XElement(EvtaNex.Common.Descriptor.Messages.TagsProcessorInterval)
                };
                if (!EvtaNex.Xml.Common.IsNull(xml, xtestList))
                {
                    // The interval text is converted with ToInt.
                    configData.Processor.TimerInterval = EvtaNex.Shared.Common.ToInt(EvtaNex.Xml.Common.GetXElement(xml, xtestList).Value);
                }
                EvtaNex.Shared.Common.RemoveLastElement(xtestList);
                // The stack becomes [Processor, ProcessorStaticTime], and that text is converted
                // with ToDate.
                xtestList.Add(new XElement(EvtaNex.Common.Descriptor.Messages.TagsProcessorStaticTime));
                if (!EvtaNex.Xml.Common.IsNull(xml, xtestList))
                {
                    configData.Processor.ScheduledTime = EvtaNex.Shared.Common.ToDate(EvtaNex.Xml.Common.GetXElement(xml, xtestList).Value);
                }
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Read the xml and load the smtp data into the config object
        /// </summary>
        /// <param name="configData">The config data.</param>
        /// <param name="xml">The xml.</param>
        /// <param name="defaultSaturation">The default saturation.</param>
        public virtual void ReadSmtpData(EvtaNex.TheMissingLink.InterFaces.IConfigData configData, XElement xml, string defaultSaturation)
        {
            EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                //getting the smtp server settings.  Done a different way because we are not inside a foreach loop
                string strXpath = $"/{EvtaNex.Common.Descriptor.Messages.TagsConfig}/{EvtaNex.Common.Descriptor.Messages.TagsSmtp}";
                configData.Smtp = new EvtaNex.SMTP.Smtp();
                // The lookup uses an absolute XPath built from the Config and Smtp tags, rather
                // than the path-stack helpers used elsewhere.
                XElement xsubXml = EvtaNex.Xml.Common.GetXElement(xml, strXpath);
                List<XElement> xsubPath1 = new List<XElement>
                {
                    new XElement(EvtaNex.Common.Descriptor.Messages.TagsActive)
                };
                XmlSerializer xser = new XmlSerializer(typeof(EvtaNex.SMTP.Smtp));
                configData.Smtp = (EvtaNex.InterFaces.ISmtp)EvtaNex.Serialization.Common.DeserializeObject(xsubXml, xser);
                // SendEmails is read from the Smtp element's Active child. When that child is
                // absent, the existing value of configData.SendEmails is kept.
                if (!EvtaNex.Xml.Common.IsNull(xsubXml, xsubPath1))
                {
                    configData.SendEmails = EvtaNex.Shared.Common.ToBool(EvtaNex.Xml.Common.GetXElement(xsubXml, xsubPath1).Value);
                }

                // The deserialized Password is converted to a plain string, decrypted with
                // defaultSaturation, and written back to the same property.
                configData.Smtp.Password = EvtaNex.Authentication.CryptoRijndel.Decrypt(EvtaNex.Authentication.Security.ConvertToUnsecureString(configData.Smtp.Password),
                    EvtaNex.Authentication.Security.ConvertToSecureString(defaultSaturation));

            }
            catch (Exception ex)
            {
                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the text of the root's RedirectedConfigFile child, untrimmed, or an empty string
        /// when there is none or configFileName is empty. The file is verified against _client and
        /// _version first, so a mismatch throws before any redirect is read.
        /// </summary>
        public virtual string TestForRedirectedConfigFile(string configFileName)
        {
            EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"::{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                string strNewConfigFileName = string.Empty;
                if (!string.IsNullOrEmpty(configFileName))
                {
                    try
                    {
                        EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"Config File to read for redirection: {configFileName}\r\n\tClient:{_client}\r\n\tVersion:{_version}");
                        // This load happens before Load's own load of the same file, so a file
                        // that cannot be parsed fails here first.
                        XDocument xdoc = XDocument.Load(configFileName);
                        EvtaNex.ConfigProcessing.ConfigFileInfo xconfigFileInfo = new EvtaNex.ConfigProcessing.ConfigFileInfo(_client, _version)
                        {
                            ConfigFile = configFileName
                        };
                        if (!EvtaNex.Xml.ConfigHelper.VerifyConfig(xconfigFileInfo))
                        {
                            throw new ApplicationException(string.Format(EvtaNex.Common.Descriptor.Messages.ExceptionConfigInvalid, configFileName, xconfigFileInfo.Version, xconfigFileInfo.Client));
                        }

                        List<XElement> xtestList = new List<XElement>
                        {
                            new XElement(EvtaNex.Common.Descriptor.Messages.TagsRedirectedConfigFile)
                        };
                        if (!EvtaNex.Xml.Common.IsNull(xdoc.Root, xtestList))
                        {
                            strNewConfigFileName = EvtaNex.Xml.Common.GetXElement(xdoc.Root, xtestList).Value;
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }

                return strNewConfigFileName;
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>When overridden in a derived class, returns a <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.</summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // PropertiesToString receives this instance, so the text reflects its properties.
            return EvtaNex.Shared.Common.PropertiesToString(this);
        }

        /// <summary>
        /// Sets the text of the element at /Config/ followed by the local names in xPathList,
        /// creating the path first when it is missing. For example, [Smtp, Server] gives
        /// "/Config/Smtp/Server".
        /// </summary>
        public virtual void Write(List<XElement> xPathList, object value)
        {
            EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                XDocument xsourceDoc = XDocument.Load(_configFileNameFull);
                // The string path assumes the root element is named Config, while the IsNull check
                // on the next line walks xPathList from whatever the root is.
                string strPath = "/Config/" +
                                 string.Join("/", xPathList.Select(r => r.Name.LocalName));
                if (EvtaNex.Xml.Common.IsNull(xsourceDoc.Root, xPathList))
                {
                    xsourceDoc = EvtaNex.Xml.Common.CreateElement(xsourceDoc, strPath);
                }

                // value.ToString() is called directly, so a null value throws and the file is not
                // saved.
                xsourceDoc.XPathSelectElement(strPath).Value = value.ToString();
                xsourceDoc.Save(_configFileNameFull);
                Xml = xsourceDoc.Root;
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLineException(ex);
                EvtaNex.Logging.Logging.LogMessage(_eventLog, ex.Message, EventLogEntryType.Error, 1000);

                throw;
            }
        }

        /// <summary>
        /// Sets the text of the element at xPath. If that element is missing, one new last step is
        /// created under an existing parent.
        /// </summary>
        public virtual void Write(string xPath, object value)
        {
            EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                XDocument xsourceDoc = XDocument.Load(_configFileNameFull);
                XElement xele = xsourceDoc.XPathSelectElement(xPath);
                //If the element is null, we must create a new part to the configuration file.  This piece will write that part to the documnet.

                #region Create New XElement If it does not exist

                if (xele == null)
                {
                    // The last step must contain '['. For example, "/Config/Files/File[3]" creates
                    // a "File" element under "/Config/Files". Without '[', IndexOf returns -1 and
                    // Substring throws.
                    string[] xarr = xPath.Split('/');
                    string xnewEle = xarr.Last().Substring(0, xarr.Last().IndexOf('['));
                    xarr = EvtaNex.Shared.Common.RemoveAt(xarr, xarr.Length - 1);
                    string xluPath = string.Join("/", xarr);
                    // Only the final step is created. If the parent path is also missing, this
                    // throws instead of creating intermediate elements.
                    XElement xclonedEle = xsourceDoc.XPathSelectElement(xluPath);

                    if (xclonedEle == null)
                    {
                        throw new Exception("Could not Create new XElement " + xnewEle + " @ " + xluPath + ".");
                    }

                    // The new element is appended after the parent's existing children, with value
                    // as its content.
                    xclonedEle.Add(new XElement(xnewEle, value));
                }

                #endregion //Create New XElement If it does not exist
                else
                {
                    xele.Value = value.ToString();
                }

                xsourceDoc.Save(_configFileNameFull);
                Xml = xsourceDoc.Root;
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLineException(ex);
                EvtaNex.Logging.Logging.LogMessage(_eventLog, ex.Message, EventLogEntryType.Error, 1000);

                throw;
            }
        }

        public virtual void Write(string xPath, string attributeName, object value, int index = -1)
        {
            EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                XDocument xsourceDoc = XDocument.Load(_configFileNameFull);

                #region Create Xml If it does not exist

                if (xsourceDoc.XPathSelectElement(xPath) == null)
                {
                    string[] xarr = xPath.Split('/');
                    // The same '[' rule as the other string-path Write applies to the last step.
                    string xnewEle = xarr.Last().Substring(0, xarr.Last().IndexOf('['));
                    xarr = EvtaNex.Shared.Common.RemoveAt(xarr, xarr.Length - 1);
                    string xluPath = string.Join("/", xarr) ?? "";

                    if (xsourceDoc.XPathSelectElement(xluPath) == null)
                    {
                        throw new Exception("Could not find xpath in config file: " + xluPath +
                                            ".  Cannot create new xPath " + xPath + ".");
                    }

                    XElement xparentEle = xsourceDoc.XPathSelectElement(xluPath);
                    // The first child node serves as a template and is cast to XElement, so a
                    // parent whose first node is text or a comment fails the cast.
                    XNode xclonedEle = xparentEle.FirstNode;
                    if (xclonedEle == null)
                    {
                        throw new Exception("Could not create new element under " + xluPath +
                                            " because there were no children to copy.");
                    }

                    XElement xnewNode = new XElement(xnewEle, string.Empty);
                    // The template's attributes and child elements already have a parent, so Add
                    // copies them. The new element therefore starts with the template's values,
                    // and the template is left unchanged.
                    foreach (XAttribute xatt in ((XElement)xclonedEle).Attributes())
                    {
                        xnewNode.Add(xatt);
                    }

                    foreach (XElement xele in ((XElement)xclonedEle).Elements())
                    {
                        xnewNode.Add(xele);
                    }

                    if (index == -1)
                    {
                        xparentEle.Add(xnewNode);
                    }
                    else
                    {
                        // Rebuilds the child list with the new element inserted before the child
                        // at position index. With children A, B, C and index 1, the result is A,
                        // new, B, C. An index at or beyond the child count leaves the new element
                        // out.
                        int xi = 0;
                        XElement xtempEle = new XElement("root", string.Empty);
                        // The loop variable is typed XElement, so every child node is cast. A text
                        // or comment child would throw here.
                        foreach (XElement l in xsourceDoc.XPathSelectElements(xluPath).Nodes())
                        {
                            if (xi == index)
                            {
                                xtempEle.Add(xnewNode);
                            }

                            xtempEle.Add(l);
                            xi++;
                        }

                        // The parent's children are replaced with the rebuilt sequence from
                        // xtempEle, which is copied again as it is added.
                        xparentEle.RemoveNodes();
                        xparentEle.Add(xtempEle.Nodes());
                    }
                }

                #endregion //Create Xml If it does not exist

                // Attribute() returns null when the element has no such attribute, so this line
                // sets only attributes that already exist, for example ones copied from the
                // template.
                xsourceDoc.XPathSelectElement(xPath).Attribute(attributeName).Value = value.ToString();
                xsourceDoc.Save(_configFileNameFull);
                Xml = xsourceDoc.Root;
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLineException(ex);
                EvtaNex.Logging.Logging.LogMessage(_eventLog, ex.Message, EventLogEntryType.Error, 1000);
                throw;
            }
        }

        /// <summary>
        /// Sets an attribute on the element at /Config/ followed by the names in xPathList. It
        /// creates the path when it is missing, and adds the attribute when it is absent.
        /// </summary>
        public virtual void Write(List<XElement> xPathList, string attributeName, object value, int index = -1)
        {
            EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                XDocument xsourceDoc = XDocument.Load(_configFileNameFull);
                string strPath = "/Config/" +
                                 string.Join("/", xPathList.Select(r => r.Name.LocalName));
                if (EvtaNex.Xml.Common.IsNull(xsourceDoc.Root, xPathList))
                {
                    xsourceDoc = EvtaNex.Xml.Common.CreateElement(xsourceDoc, strPath);
                }
                XElement xel = EvtaNex.Xml.Common.GetXElement(xsourceDoc.Root, xPathList);
                // IsNull is asked about the attribute itself, and CreateElement is called again on
                // the same path when the attribute is reported missing.
                if (EvtaNex.Xml.Common.IsNull(xel, attributeName, EvtaNex.Xml.TagTypes.Attribute, true))
                {
                    xsourceDoc = EvtaNex.Xml.Common.CreateElement(xsourceDoc, strPath);
                }
                XAttribute xattr = xsourceDoc.XPathSelectElement(strPath).Attribute(attributeName);
                // When the attribute is still missing, it is added to xel, the element found
                // before the second CreateElement call, with value as its text.
                if (xattr == null)
                {
                    xel.Add(new XAttribute(attributeName, value));
                    xattr = xel.Attribute(attributeName);
                }
                // value.ToString() is applied even after the attribute was just created with
                // value, so a null value throws here.
                xattr.Value = value.ToString();
                xsourceDoc.Save(_configFileNameFull);
                Xml = xsourceDoc.Root;
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLineException(ex);
                EvtaNex.Logging.Logging.LogMessage(_eventLog, ex.Message, EventLogEntryType.Error, 1000);

                throw;
            }
        }

        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// Converts each tag name into an XElement path step and then lazily yields the elements
        /// that GetXElements finds under xml. Because this is an iterator, no lookup runs until the
        /// caller starts enumerating.
        /// </summary>
        private static IEnumerable<XElement> HandleXmlLoop(XElement xml, List<string> eles)
        {
            List<XElement> xeleList = new List<XElement>();
            foreach (var xele in eles)
            {
                xeleList.Add(new XElement(xele));
            }
            foreach (XElement lxml in EvtaNex.Xml.Common.GetXElements(xml, xeleList))
            {
                yield return lxml;
            }
        }

        #region Copier

        /// <summary>
        /// Builds a RelatedFile from a MainFile's file properties, assigning the source's
        /// RelatedFiles collection to it as well. UseParentFile is not copied; GetRelatedFiles sets
        /// it afterwards.
        /// </summary>
        private EvtaNex.TheMissingLink.InterFaces.IRelatedFile CopyTo(EvtaNex.TheMissingLink.InterFaces.IMainFile file)
        {
            EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                EvtaNex.TheMissingLink.Models.RelatedFile xrelFile = new EvtaNex.TheMissingLink.Models.RelatedFile()
                {
                    Delimiter = file.Delimiter,
                    FileName = file.FileName,
                    HasHeader = file.HasHeader,
                    LayoutName = file.LayoutName,
                    AllowDuplicates = file.AllowDuplicates,
                    RelatedFiles = file.RelatedFiles,
                    SortByKeyFieldsFirst = file.SortByKeyFieldsFirst,
                    SearchPattern = file.SearchPattern
                };
                return xrelFile;
            }
            catch (Exception ex)
            {
                EvtaNex.Logging.SeriLog.SeriLogLogging.WriteLineException(ex);
                throw;
            }
        }
        #endregion

        #endregion Private Methods

        #region IDisposable Members

        /// <summary>
        /// The standard dispose pattern. SuppressFinalize stops the finalizer from running again
        /// after an explicit Dispose.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only sets the _disposed flag. A second call returns early, and derived classes can
        /// override this to release their own members.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this._disposed)
            {
                return;
            }
            _disposed = true;
        }

        /// <summary>
        /// Runs only if Dispose was never called. It passes false to Dispose(bool), which marks the
        /// instance as disposed.
        /// </summary>
        ~ConfigProcessorImportUtility()
        {
            this.Dispose(false);
        }

        #endregion IDisposable Members
    }
}
