/*
 * Loads an XML configuration file, checks it against a client and version through
 * ConfigHelper.VerifyConfig, and exposes its root as Xml so derived classes can copy settings into
 * configuration objects. Construction records the base file name, client and version. Load must
 * run next, because it resolves the file path, follows one redirection and sets the path that
 * every Delete and Write reloads from disk. Get reads from the in-memory Xml, while Delete and
 * each Write load the file afresh, change it, save it and then replace Xml with the saved root.
 * The Read* methods each fill one area of an IConfigDataEconnect or ISmtpCapable object from a
 * given element, and failures are written through SeriLogLogging and, in several methods, to the
 * Windows Application event log before being rethrown.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Xml.Linq;
using System.Xml.XPath;
using EvtaNex.Authentication;
using EvtaNex.Common.Descriptor;
using EvtaNex.ConfigProcessing.InterFaces;
using EvtaNex.ConfigProcessing.Models;
using EvtaNex.Exceptions;
using EvtaNex.SMTP;
using EvtaNex.Shared;
using EvtaNex.Attributes;
using EvtaNex.Logging;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Xml;
using EvtaNex.InterFaces;
using Messages = EvtaNex.Common.Descriptor.Messages;
using Common = EvtaNex.Xml.Common;
using IDebugMode = EvtaNex.ConfigProcessing.InterFaces.IDebugMode;
#endregion Using directives


namespace EvtaNex.ConfigProcessing.Abstracts
{
	public abstract class ConfigProcessorImportUtility : IDisposable
	{
		#region Class Constants
		/// <summary>
		/// Used both as the event log to write to and as that log's source name in the constructor.
		/// </summary>
		private const string _eventLogName = "Application";
		#endregion Class Constants

		#region Field Definitions
		/// <summary>
		/// Client name that VerifyConfig checks the file against in Load and
		/// TestForRedirectedConfigFile.
		/// </summary>
		private string _client;
		/// <summary>
		/// Search suffix: Load looks for files matching "*" followed by this value.
		/// </summary>
		private string _configFileNameBase;
		/// <summary>
		/// Full path chosen by Load; Delete and every Write overload reload and save this file, so
		/// they need Load to have run first.
		/// </summary>
		private string _configFileNameFull;
		[Description("Flag: Has Dispose already been called?")]
		private Boolean _disposed = false;
		private EventLog _eventLog;
		/// <summary>
		/// When true and the current directory path has no "DATA" in it (compared upper-cased),
		/// Load searches a Data subfolder of the current directory instead of the assembly folder.
		/// </summary>
		private Boolean _gpAddIn;
		/// <summary>
		/// Set only in Load, once VerifyConfig has accepted the file.
		/// </summary>
		private Boolean _isConfigValidated;
		/// <summary>
		/// Set only in Load, after validation and after Xml has been assigned, so true means both
		/// steps succeeded.
		/// </summary>
		private Boolean _isLoaded;
		/// <summary>
		/// Holds SeriLogLogging.Debug as it was before the constructor switched it on.
		/// </summary>
		private bool _loggerState;
		private string _schemaFileName;
		private string _version;
		#endregion Field Definitions

		/// <summary>
		/// Implemented by derived classes; args defaults to null.
		/// </summary>
		public abstract object Read(object[] args = null);

		#region Properties

		/// <summary>
		/// Replaced by Load with the info object that passed VerifyConfig for the loaded path.
		/// </summary>
		public ConfigFileInfo ConfigFileInfo { get; set; }

		/// <summary>
		/// Null until Load chooses a file.
		/// </summary>
		public string ConfigFileName
		{
			get { return _configFileNameFull; }
		}

		[Description("Indicates if the Config file is for the right client and version.")]
		public Boolean IsConfigValidate
		{
			get { return _isConfigValidated; }
		}

		[Description("Inicates if the config file xml has sucessfully been loaded into memory and is ready for processing.")]
		public Boolean IsLoded
		{
			get { return _isLoaded; }
		}

		/// <summary>
		/// Root element of the loaded file. Get runs its XPath against this element, so Get needs
		/// Load, a Write or a Delete to have set it first.
		/// </summary>
		public XElement Xml { get; set; }

		#endregion Properties

		#region Classwide Methods

		/// <summary>
		/// Saves the current SeriLogLogging.Debug setting into _loggerState and then turns debug
		/// logging on before writing the first log line. If creating the EventLog throws, the error
		/// is logged and rethrown, so no instance is produced.
		/// </summary>
		public ConfigProcessorImportUtility()
		{
			_loggerState = SeriLogLogging.Debug;
			SeriLogLogging.Debug = true;
			SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				_eventLog = new EventLog(_eventLogName)
				{
					Source = _eventLogName
				};
			}
			catch (Exception exception)
			{
				SeriLogLogging.WriteLineException(exception);
				throw;
			}
		}

		/// <summary>
		/// Chains to the parameterless constructor first so that _eventLog exists before any
		/// argument error is written to it. Arguments are checked in the order base name, client,
		/// version. An empty string fails just as null does, with an ArgumentNullException naming
		/// the first bad argument.
		/// </summary>
		protected ConfigProcessorImportUtility(string configFileNameBase, string client, string version, Boolean gpAddIn = false)
			: this()
		{
			SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				if (string.IsNullOrEmpty(configFileNameBase))
					throw new ArgumentNullException("configFileNameBase");
				if (string.IsNullOrEmpty(client))
					throw new ArgumentNullException("client");
				if (string.IsNullOrEmpty(version))
					throw new ArgumentNullException("version");

				_configFileNameBase = configFileNameBase;
				_client = client;
				_version = version;
				_gpAddIn = gpAddIn;
			}
			catch (Exception exception)
			{
				SeriLogLogging.WriteLineException(exception);
				Logging.Logging.LogMessage(_eventLog, exception.Message, EventLogEntryType.Error, 1000);
				throw;
			}
		}

		/// <summary>
		/// Makes the same checks as the other constructor, with schemaFileName checked last, after
		/// version.
		/// </summary>
		protected ConfigProcessorImportUtility(string configFileNameBase, string schemaFileName, string client, string version, Boolean gpAddIn = false)
			: this()
		{
			SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				if (string.IsNullOrEmpty(configFileNameBase))
					throw new ArgumentNullException("configFileNameBase");
				if (string.IsNullOrEmpty(client))
					throw new ArgumentNullException("client");
				if (string.IsNullOrEmpty(version))
					throw new ArgumentNullException("version");
				if (string.IsNullOrEmpty(schemaFileName))
					throw new ArgumentNullException("schemaFileName");

				_configFileNameBase = configFileNameBase;
				_schemaFileName = schemaFileName;
				_client = client;
				_version = version;
				_gpAddIn = gpAddIn;
			}
			catch (Exception exception)
			{
				SeriLogLogging.WriteLineException(exception);
				Logging.Logging.LogMessage(_eventLog, exception.Message, EventLogEntryType.Error, 1000);
				throw;
			}
		}

		/// <summary>
		/// Works on the file on disk rather than on Xml: it loads the file, removes the first
		/// element the XPath selects, saves, and then refreshes Xml from the saved document. When
		/// nothing matches, it returns without saving and leaves Xml as it was.
		/// </summary>
		public virtual void Delete(string xPath)
		{
			SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				XDocument _xml = XDocument.Load(_configFileNameFull);
                XElement _xmlElement = _xml.XPathSelectElement(xPath);
                if (_xmlElement == null) return; 

                _xmlElement.Remove();
                _xml.Save(_configFileNameFull);
                Xml = _xml .Root;
			}
			catch (Exception exception)
			{
                SeriLogLogging.WriteLineException(exception);
				throw;
			}
		}

		/// <summary>
		/// Evaluates the XPath against the in-memory root element, so relative paths start there.
		/// Returns the first match's Value, which concatenates all its descendant text, or null
		/// when nothing matches.
		/// </summary>
		public virtual object Get(string xPath)
		{
			SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				XElement _xml = Xml.XPathSelectElement(xPath);
				if (_xml != null)
					return _xml.Value;

				return null;
			}
			catch (Exception exception)
			{
                SeriLogLogging.WriteLineException(exception);
				throw;
			}
		}

		/// <summary>
		/// Returns null both when the element is missing and when it lacks the attribute, so a
		/// caller cannot tell the two cases apart from the result.
		/// </summary>
		public virtual object Get(string xPath, string attributeName)
		{
			SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				if (Xml.XPathSelectElement(xPath) == null)
					return null;

				// The XPath is evaluated a second time here; the first evaluation only guards
				// against a missing element.
				var _attribute = Xml.XPathSelectElement(xPath).Attribute(attributeName);
				if (_attribute != null)
					return _attribute.Value;
				
				return null;
			}
			catch (Exception exception)
			{
                SeriLogLogging.WriteLineException(exception);
				throw;
			}
		}

		/// <summary>
		/// Copies each attribute found at the xsubPath steps below subXml into the file object. An
		/// absent attribute leaves that property at whatever value it already had. FileName is
		/// upper-cased and trimmed, so " orders.csv" becomes "ORDERS.CSV".
		/// </summary>
		public virtual void GetFileProperties(XElement subXml, List<XElement> xsubPath, IProcessingFile file)
		{
			if (! subXml.IsNull(xsubPath, Messages.TagsFileName))
				file.FileName = subXml.GetXAttribute(xsubPath, Messages.TagsFileName).Value.ToString().ToUpper().Trim();

			if (! subXml.IsNull(xsubPath, Messages.TagsHasHeader))
				file.HasHeader = Shared.Common.ToBool(subXml.GetXAttribute(xsubPath, Messages.TagsHasHeader).Value);

			if (! subXml.IsNull(xsubPath, Messages.TagsLayoutName))
				file.LayoutName = subXml.GetXAttribute(xsubPath, Messages.TagsLayoutName).Value.ToString();

			// The delimiter text is turned into a DelimiterTypes member by
			// Shared.Common.ToEnumValue.
			if (! subXml.IsNull(xsubPath, Messages.TagsDelimiter))
				file.Delimiter = Shared.Common.ToEnumValue<DelimiterTypes, string>(subXml.GetXAttribute(xsubPath, Messages.TagsDelimiter).Value.ToString());

			// Stored inverted: a RecordsAreUnique value that ToBool reads as true sets
			// MakeRecordsUnique to false, and one read as false sets it to true.
			if (! subXml.IsNull(xsubPath, Messages.TagsRecordsAreUnique))
				file.MakeRecordsUnique = !Shared.Common.ToBool(subXml.GetXAttribute(xsubPath, Messages.TagsRecordsAreUnique).Value);

            if (! subXml.IsNull(xsubPath, Messages.TagsSortRecordsByKeyFieldsFirst))
                file.SortRecordsByKeyFieldsFirst = Shared.Common.ToBool(subXml.GetXAttribute(xsubPath, Messages.TagsSortRecordsByKeyFieldsFirst).Value);
        }

		/// <summary>
		/// For each element that HandleXmlLoop yields for the RelatedFile tag under xml, builds a
		/// new RelatedFile. Its properties are read with a one-step path list holding a
		/// RelatedFiles element, and it is appended to file.RelatedFiles, which must already exist.
		/// </summary>
		public virtual void GetRelatedFiles(XElement xml, IProcessingFile file)
		{
			var _relatedFiles = new List<RelatedFile>();
			var _eleList = new List<XElement>()
			{
				new XElement(Messages.TagsRelatedFiles)
			};
			foreach (XElement relatedFiles in HandleXmlLoop(xml, new List<string> { Messages.TagsRelatedFile }))
			{
				var relatedFile = new RelatedFile();
				GetFileProperties(relatedFiles, _eleList, relatedFile);
				file.RelatedFiles.Add(relatedFile);
			}
		}

		/// <summary>
		/// Resolves the file, follows one redirection, then verifies and loads it. ConfigFileInfo,
		/// Xml and the flags change only at the end, so an earlier failure leaves them as they
		/// were, although _configFileNameFull may already hold the new path. Each failure is
		/// written through SeriLogLogging and to the event log with id 1000, then rethrown.
		/// </summary>
		public virtual void Load(string configFileName = "")
		{
			SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				SeriLogLogging.WriteLine($"Configfilename Passed in: {configFileName}");
                SeriLogLogging.WriteLine("CurrentDirectory - " + Directory.GetCurrentDirectory());
				// A path that does not name an existing file, including the default empty string,
				// starts a directory search instead.
				if (!System.IO.File.Exists(configFileName))
				{
					string configLocation = string.Empty;
					// Example: with gpAddIn true and current directory C:\Apps\Tool, the search
					// runs in C:\Apps\Tool\Data. With a current directory of C:\Apps\Data, or with
					// gpAddIn false, it runs in the folder that holds the executing assembly.
					if (_gpAddIn && !Directory.GetCurrentDirectory().ToUpper().Contains("DATA"))
						configLocation = Path.Combine(Directory.GetCurrentDirectory(), "Data");
					else
						configLocation = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
					SeriLogLogging.WriteLine($"ConfigLocation: {configLocation}");
					// The first matching file that parses as XML wins and ends the loop. A file
					// that fails to parse clears the chosen path, and the search moves on. If no
					// file matches, the path keeps its earlier value, which is null on a first
					// Load, and the existence check below throws.
					foreach (var file in Directory.GetFiles(configLocation, "*" + _configFileNameBase, SearchOption.TopDirectoryOnly).ToArray())
					{
						try
						{
							XDocument _xmltest = XDocument.Load(file);
							_configFileNameFull = file;
							break;
						}
						catch (Exception)
						{
							_configFileNameFull = string.Empty;
						}
					}
				}
				else
				{
					_configFileNameFull = configFileName;
				}
				SeriLogLogging.WriteLine($"ConfigFile to process: {configFileName}");
				if (!System.IO.File.Exists(_configFileNameFull))
					throw new ApplicationException(string.Format(Messages.ExceptionConfigFileMissing, _configFileNameFull));

				// The redirected target is taken as it is: it is not checked for a further
				// redirection or for existence here, so a missing target fails when XDocument.Load
				// runs below.
				var redirectedConfig = TestForRedirectedConfigFile(_configFileNameFull);
				if (!string.IsNullOrEmpty(redirectedConfig))
					_configFileNameFull = redirectedConfig;
				if (string.IsNullOrEmpty(_configFileNameFull))
					throw new ApplicationException(string.Format(Messages.ExceptionConfigFileMissing, _configFileNameFull));
				
				try
				{

					// The file is verified against client and version again here, which is the
					// first check a redirected target receives.
					XDocument _xml = XDocument.Load(_configFileNameFull);
					var configInfo = new ConfigFileInfo(_client, _version) { ConfigFile = _configFileNameFull };
					if (!ConfigHelper.VerifyConfig(configInfo))
						throw new ApplicationException(string.Format(Messages.ExceptionConfigInvalid, _configFileNameFull, configInfo.Version, configInfo.Client));
					this.ConfigFileInfo = configInfo;
					_isConfigValidated = true;

					Xml = _xml.Root;
					_isLoaded = true;
					SeriLogLogging.WriteLine("Finished loading configinfo and reading xml to properties.\r\n" + ConfigFileInfo);
				}
				catch (Exception)
				{
					throw;
				}
			}
			catch (Exception exception)
			{
				SeriLogLogging.WriteLineException(exception);
				Logging.Logging.LogMessage(_eventLog, exception.Message, EventLogEntryType.Error, 1000);
				throw;
			}
		}

		/// <summary>
		/// defaultSaturation is checked before anything changes, so an empty value leaves
		/// configData untouched. After that, ConnClass is always replaced by a new Connection, and
		/// only the values found under the Connectivity element are filled in.
		/// </summary>
		public virtual void ReadConnectionData(IConfigDataEconnect configData, XElement xml, string defaultSaturation)
		{
			SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				if (string.IsNullOrEmpty(defaultSaturation))
					throw new ArgumentNullException("defaultSaturation");

				configData.ConnClass = new Connection();

				var _xml = xml.Element(Messages.TagsConnectivity);
				var _eleList = new List<XElement>()
				{
					new XElement(Messages.TagsSysCatelog)
				};
				if (!_xml.IsNull(_eleList))
				{
					configData.ConnClass.SysDatabase = _xml.Element(Messages.TagsSysCatelog).Value;
				}
				// The one-entry path list is reused: its last step is dropped and the next tag
				// added, so each check looks one level below Connectivity.
				_eleList.RemoveLastElement();
				_eleList.Add(new XElement(Messages.TagsCompanyDatabase));
				if (!_xml.IsNull(_eleList))
				{
					configData.ConnClass.Database = _xml.Element(Messages.TagsCompanyDatabase).Value;
				}
				_eleList.RemoveLastElement();
				_eleList.Add(new XElement(Messages.TagsConnectionString));
				if (!_xml.IsNull(_eleList))
				{
					var _ele = _xml.GetXElement(_eleList);
					// An empty ConnectionString element leaves SecuredConnectionString unset. A
					// non-empty value is passed to CryptoRijndel.Decrypt together with
					// defaultSaturation converted to a SecureString, and the result is stored.
					if (!string.IsNullOrEmpty(_ele.Value))
					{
						configData.ConnClass.SecuredConnectionString = CryptoRijndel.Decrypt(_ele.Value.ToString(), Security.ConvertToSecureString(defaultSaturation));
					}
				}
			}
			catch (Exception)
			{
				throw;
			}

		}

		/// <summary>
		/// Debug, ExtendedDebug and DebugFileName are each written only when IsNull reports the
		/// value present, so absent settings leave debugMode unchanged.
		/// </summary>
		[ExtendedDebug(true, false)]
		public virtual void ReadDebugData(IDebugMode debugMode, XElement xml)
		{
			SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				var _eleList = new List<XElement>();
				if (!xml.IsNull(_eleList))
				{
					debugMode.Debug = Shared.Common.ToBool(xml.GetXElement(_eleList).Value);
				}
				_eleList.RemoveLastElement();
				if (!xml.IsNull(_eleList, Messages.TagsExtendedDebug))
				{
					debugMode.ExtendedDebug = Shared.Common.ToBool(xml.GetXAttribute(_eleList, Messages.TagsExtendedDebug).Value);
				}
				if (!xml.IsNull(_eleList, Messages.TagsDebugFileName))
				{
					debugMode.DebugFileName = xml.GetXAttribute(_eleList, Messages.TagsDebugFileName).Value;
				}
			}
			catch (Exception exception)
			{
				SeriLogLogging.WriteLineException(exception);
				throw;
			}
		}

		/// <summary>
		/// Replaces configData.Instructions with a fresh object on every call, so earlier companies
		/// and imports are discarded. It then reads debug flags, the company list and the import
		/// list from the Processing element.
		/// </summary>
		public virtual void ReadProcessingData(IConfigDataEconnect configData, XElement xml, IList<EconnectImportTypes> instructionTypes)
		{
			SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				var _companies = new List<IProcessingCompany>();
				configData.Instructions = new ProcessingInstructions()
				{
					DebugMode = new ProcessingDebugMode(),
					Companies = _companies,
					ImportInstructions = new List<IProcessingImport>()
				};
				var _eleList = new List<XElement>()
				{
					new XElement(Messages.TagsProcessing),
					new XElement(Messages.TagsDebugMode)
				};
				if (!xml.IsNull(_eleList))
				{
					configData.Debug = Shared.Common.ToBool(xml.GetXElement(_eleList).Value);
				}
				_eleList.RemoveLastElement();
				_eleList.Add(new XElement(Messages.TagsExtendedDebug));
				if (!xml.IsNull(_eleList))
				{
					configData.Debug = Shared.Common.ToBool(xml.GetXElement(_eleList).Value);
				}
				_eleList.RemoveLastElement();
				_eleList.Add(new XElement(Messages.TagsCompanies));
				_eleList.Add(new XElement(Messages.TagsCompany));
				// Company elements are read from Processing/Companies/Company, after the DebugMode
				// step of the path was swapped for Companies and Company.
				foreach (var xml_company in xml.GetXElements(_eleList))
				{
					IProcessingCompany _company = new ProcessingCompany();
					if (xml_company.Attribute(Messages.TagsDbID) != null)
					{
						// DbID is upper-cased and trimmed, so " co1 " and "CO1" read as the same
						// id.
						_company.DbID = xml_company.GetXAttribute(Messages.TagsDbID).Value.ToString().ToUpper().Trim();
					}
					if (xml_company.Attribute(Messages.TagsActive) != null)
					{
						_company.Active = Shared.Common.ToBool(xml_company.GetXAttribute(Messages.TagsActive).Value);
					}
					// A company that List.Contains finds already present, by ProcessingCompany's
					// equality, stops the whole read with a CollectionDuplicateException naming
					// its DbID. A clone is stored rather than _company itself.
					if (_companies.Contains(_company))
					{
						throw new CollectionDuplicateException(Messages.ExceptionCollectionAlreadyContainsMember + ": " + _company.DbID);
					}
					_companies.Add((IProcessingCompany)_company.Clone());
				}
				_eleList = new List<XElement>()
				{
					new XElement(Messages.TagsProcessing),
					new XElement(Messages.TagsImportTypes),
					new XElement(Messages.TagsImport)
				};
				var eleMain = xml.GetXElement(_eleList);
				// Each Processing/ImportTypes/Import element yields one ProcessingImport. It is
				// added to ImportInstructions even when it lacks Name, Active or Type attributes.
				foreach (var import in xml.GetXElements(_eleList))
				{
					var _import = new ProcessingImport();
					if (import.Attribute(Messages.TagsName) != null)
					{
						_import.Name = import.GetXAttribute(Messages.TagsName).Value.ToString().ToUpper().Trim();
					}
					if (import.Attribute(Messages.TagsActive) != null)
					{
						_import.Active = Shared.Common.ToBool(import.GetXAttribute(Messages.TagsActive).Value);
					}
					if (import.Attribute(Messages.TagsType) != null)
					{
						// The Type attribute text is turned into an EconnectImportTypes member by
						// ToEnumValue.
						_import.ImportType = Shared.Common.ToEnumValue<EconnectImportTypes, string>(import.GetXAttribute(Messages.TagsType).Value.ToString());
					}
					// Source folders come from Folders/SourceFolder below each import element.
					foreach (XElement sourceFolder in HandleXmlLoop(import, new List<string> { Messages.TagsFolders, Messages.TagsSourceFolder }))
					{
						var _sourceFileFolderEleList = new List<XElement>()
						{
							new XElement(Messages.TagsFolderLocation)
						};
						var _folder = new SourceFiles();
						if (!sourceFolder.IsNull(_sourceFileFolderEleList))
						{
							_folder.FolderLocation = new ProcessingFolder()
							{
								FolderLocation = sourceFolder.GetXElement(_sourceFileFolderEleList).Value.ToString()
							};
							IProcessingMainFile _mainFile = new MainFile();
							// The path list grows here rather than being reset. After
							// FolderLocation it becomes FolderLocation/Files/MainFile, and further
							// down FolderLocation/Files/MainFile/RelatedFiles/RelatedFile.
							_sourceFileFolderEleList.Add(new XElement(Messages.TagsFiles));
							_sourceFileFolderEleList.Add(new XElement(Messages.TagsMainFile));
							if (!sourceFolder.IsNull(_sourceFileFolderEleList))
							{
								GetFileProperties(sourceFolder, _sourceFileFolderEleList, _mainFile);
								_sourceFileFolderEleList.Add(new XElement(Messages.TagsRelatedFiles));
								_sourceFileFolderEleList.Add(new XElement(Messages.TagsRelatedFile));
								if (!sourceFolder.IsNull(_sourceFileFolderEleList))
								{
									// GetRelatedFiles is handed the SourceFolder element itself,
									// not the path built above; that path only decides whether the
									// call happens.
									GetRelatedFiles(sourceFolder, _mainFile);
								}
							}
						}
					}
					configData.Instructions.ImportInstructions.Add(_import);
				}
				_eleList.RemoveLastElement();
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Reads the Processor element's ProcessorInterval through Shared.Common.ToInt and its
		/// ProcessorStaticTime through Shared.Common.ToDate. Either setting is left unchanged when
		/// absent.
		/// </summary>
		public virtual void ReadProcessorData(IConfigDataEconnect configData, XElement xml)
		{
			SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				var _eleList = new List<XElement>()
				{
					new XElement(Messages.TagsProcessor),
					new XElement(Messages.TagsProcessorInterval)
				};
				if (!xml.IsNull(_eleList))
				{
					configData.ProcessorInterval = Shared.Common.ToInt(xml.GetXElement(_eleList).Value);
				}
				_eleList.RemoveLastElement();
				_eleList.Add(new XElement(Messages.TagsProcessorStaticTime));
				if (!xml.IsNull(_eleList))
				{
					configData.ScheduledTime = Shared.Common.ToDate(xml.GetXElement(_eleList).Value);
				}
			}
			catch (Exception exception)
			{
				SeriLogLogging.WriteLineException(exception);
				throw;
			}
		}

		/// <summary>
		/// Replaces configData.Smtp with a new Smtp on each call and fills only the settings found
		/// under the Smtp child of xml. Active sets configData.SendEmails rather than a property of
		/// Smtp.
		/// </summary>
		[ExtendedDebug(true, false)]
		public virtual void ReadSmtpData(ISmtpCapable configData, XElement xml, string defaultSaturation)
		{
			SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				configData.Smtp = new Smtp();

				var _smtp = xml.Element(Messages.TagsSmtp);
				var _eleList = new List<XElement>()
				{
					new XElement(Messages.TagsActive)
				};
				if (!_smtp.IsNull(_eleList))
				{
					configData.SendEmails = Shared.Common.ToBool(_smtp.GetXElement(_eleList).Value);
				}
				_eleList.RemoveLastElement();
				_eleList.Add(new XElement(Messages.TagsSmtpServer));
				if (!_smtp.IsNull(_eleList))
				{
					configData.Smtp.Server = _smtp.GetXElement(_eleList).Value.ToString();
				}
				_eleList.RemoveLastElement();
				_eleList.Add(new XElement(Messages.TagsSmtpUserID));
				if (!_smtp.IsNull(_eleList))
				{
					configData.Smtp.User = _smtp.GetXElement(_eleList).Value.ToString();
				}
				_eleList.RemoveLastElement();
				_eleList.Add(new XElement(Messages.TagsSmtpPort));
				if (!_smtp.IsNull(_eleList))
				{
					configData.Smtp.Port = Shared.Common.ToInt(_smtp.GetXElement(_eleList).Value);
				}
				_eleList.RemoveLastElement();
				_eleList.Add(new XElement(Messages.TagsSmtpEnableSSL));
				if (!_smtp.IsNull(_eleList))
				{
					configData.Smtp.EnableSSL = Shared.Common.ToBool(_smtp.GetXElement(_eleList).Value);
				}
				_eleList.RemoveLastElement();
				_eleList.Add(new XElement(Messages.TagsSmtpFromAddress));
				if (!_smtp.IsNull(_eleList))
				{
					configData.Smtp.SentFrom = _smtp.GetXElement(_eleList).Value.ToString();
				}
				_eleList.RemoveLastElement();
				_eleList.Add(new XElement(Messages.TagsSmtpPassword));
				if (!_smtp.IsNull(_eleList))
				{
					var _pass = _smtp.GetXElement(_eleList);
					// A present Password element always resets Password to an empty SecureString.
					// Only a non-empty value is then replaced by the CryptoRijndel.Decrypt result,
					// produced with defaultSaturation as a SecureString.
					configData.Smtp.Password = new SecureString();
					if (!string.IsNullOrEmpty(_pass.Value))
					{
						configData.Smtp.Password = CryptoRijndel.Decrypt(_pass.Value.ToString(), Security.ConvertToSecureString(defaultSaturation));
					}
				}
				_eleList.RemoveLastElement();
				_eleList.Add(new XElement(Messages.TagsSmtpSendToAddresses));
				_eleList.Add(new XElement(Messages.TagsAddress));
				// Address lists use a two-step path such as SendToAddresses/Address, so two steps
				// are removed after each loop before the next list's tags are added. Empty Address
				// elements are skipped.
				foreach (var address in _smtp.GetXElements(_eleList))
				{
					if (!string.IsNullOrEmpty(address.Value))
					{
						configData.Smtp.SendToAddresses.Add(address.Value);
					}
				}
				_eleList.RemoveLastElement();
				_eleList.RemoveLastElement();
				_eleList.Add(new XElement(Messages.TagsSmtpCarbonCopyEmailAddresses));
				_eleList.Add(new XElement(Messages.TagsAddress));
				foreach (var address in _smtp.GetXElements(_eleList))
				{
					if (!string.IsNullOrEmpty(address.Value))
					{
						configData.Smtp.CCToAddresses.Add(address.Value);
					}
				}
				_eleList.RemoveLastElement();
				_eleList.RemoveLastElement();
				_eleList.Add(new XElement(Messages.TagsSmtpBlindCopyEmailAddresses));
				_eleList.Add(new XElement(Messages.TagsAddress));
				foreach (var address in _smtp.GetXElements(_eleList))
				{
					if (!string.IsNullOrEmpty(address.Value))
					{
						configData.Smtp.BCToAddresses.Add(address.Value);
					}
				}
				_eleList.RemoveLastElement();
				_eleList.RemoveLastElement();
				SeriLogLogging.WriteLine("End of SMTP Read");
			}
			catch (Exception exception)
			{
				SeriLogLogging.WriteLineException(exception);
				throw;
			}
		}

		/// <summary>
		/// Returns an empty string for an empty path or when the file's root has no
		/// RedirectedConfigFile child; otherwise it returns that child's text. The file must load
		/// as XML and pass VerifyConfig for the current client and version, or the exception is
		/// logged and rethrown.
		/// </summary>
		public virtual string TestForRedirectedConfigFile(string configFileName)
		{
			SeriLogLogging.WriteLine($":{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				string redirectedConfig = string.Empty;
				if (!string.IsNullOrEmpty(configFileName))
				{
					try
					{
						SeriLogLogging.WriteLine("Config File to read for redirection: " + configFileName + "\r\n\tClient:" + _client + "\r\n\tVersion:" + _version);
						XDocument _xml = XDocument.Load(configFileName);
						var configInfo = new ConfigFileInfo(_client, _version) { ConfigFile = configFileName };
						if (!ConfigHelper.VerifyConfig(configInfo))
							throw new ApplicationException(string.Format(Messages.ExceptionConfigInvalid, configFileName, configInfo.Version, configInfo.Client));
						var _eleList = new List<XElement>()
						{
							new XElement(Messages.TagsRedirectedConfigFile)
						};
						if (!_xml.Root.IsNull(_eleList))
						{
							redirectedConfig = _xml.Root.GetXElement(_eleList).Value;
						}
					}
					catch (Exception)
					{
						throw;
					}
				}
				return redirectedConfig;
			}
			catch (Exception exception)
			{
				SeriLogLogging.WriteLineException(exception);
				throw;
			}
		}

		/// <summary>
		/// Hands the formatting of this object to Shared.Common.PropertiesToString.
		/// </summary>
		public override string ToString() { return Shared.Common.PropertiesToString(this); }

		/// <summary>
		/// Builds an absolute XPath from the local names in the list: Processor and
		/// ProcessorInterval give "/Config/Processor/ProcessorInterval", so the root must be named
		/// Config. When IsNull finds the path missing, CreateElement returns a document with it
		/// added. The value's ToString text then replaces the element's content, and the file is
		/// saved and reloaded into Xml.
		/// </summary>
		public virtual void Write(List<XElement> xPathList, object value)
		{
			SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				XDocument _xml = XDocument.Load(_configFileNameFull);
				string xPath = "/Config/" + string.Join("/", xPathList.Select(r => r.Name.LocalName));

				//Detemine if xpathlist path is valid location in config file
				// if not, create the element
				if (_xml.Root.IsNull(xPathList))
				{
					_xml = _xml.CreateElement(xPath);
				}
	
				_xml.XPathSelectElement(xPath).Value = value.ToString();
				_xml.Save(_configFileNameFull);
				Xml = _xml.Root;
			}
			catch (Exception exception)
			{
				SeriLogLogging.WriteLineException(exception);
				Logging.Logging.LogMessage(_eventLog, exception.Message, EventLogEntryType.Error, 1000);
				throw;
			}
		}

		public virtual void Write(string xPath, object value)
		{
			SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				XDocument _xml = XDocument.Load(_configFileNameFull);
				if (_xml.XPathSelectElement(xPath) == null)
				{
					// When the element is missing, the last segment must hold a predicate, because
					// its name is cut at '['. For example,
					// "/Config/Smtp/SendToAddresses/Address[3]" gives the name "Address" and the
					// parent path "/Config/Smtp/SendToAddresses". A segment without '[' makes
					// Substring throw ArgumentOutOfRangeException. The new element is appended to
					// the parent with the value as content, whatever index the predicate held.
					var xpathSplit = xPath.Split('/');
					var parent = xpathSplit.Last().Substring(0, xpathSplit.Last().IndexOf('['));
					xpathSplit = xpathSplit.RemoveAt(xpathSplit.Length - 1);
					var xpathParent = string.Join("/", xpathSplit);
					var _parent = _xml.XPathSelectElement(xpathParent);
					if (_parent == null)
						throw new Exception("Could not Create new XElement " + parent + " @ " + xpathParent + ".");
					_parent.Add(new XElement(parent, value));
				}
				else
				{
					_xml.XPathSelectElement(xPath).Value = value.ToString();
				}
				_xml.Save(_configFileNameFull);
				Xml = _xml.Root;
			}
			catch (Exception exception)
			{
				SeriLogLogging.WriteLineException(exception);
				Logging.Logging.LogMessage(_eventLog, exception.Message, EventLogEntryType.Error, 1000);
				throw;
			}
		}

		public virtual void Write(string xPath, string attributeName, object value, int index = -1)
		{
			SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				XDocument _xml = XDocument.Load(_configFileNameFull);
				if (_xml.XPathSelectElement(xPath) == null)
				{
					// Parses the path the same way as the two-argument string Write. The new
					// element takes that name and copies of the attributes and child elements of
					// the parent's first node. The first node must be an element, or the cast
					// throws.
					var xpathSplit = xPath.Split('/');
					var parent = xpathSplit.Last().Substring(0, xpathSplit.Last().IndexOf('['));
					xpathSplit = xpathSplit.RemoveAt(xpathSplit.Length - 1);
					var xpathParent = string.Join("/", xpathSplit) ?? "";
					if (_xml.XPathSelectElement(xpathParent) == null)
						throw new Exception("Could not find xpath in config file: " + xpathParent + ".  Cannot create new xPath " + xPath + ".");
					var _parent = _xml.XPathSelectElement(xpathParent);
					var _copyNode = _parent.FirstNode;
					if (_copyNode == null)
						throw new Exception("Could not create new element under " + xpathParent + " because there were no children to copy.");
					var _newNode = new XElement(parent, string.Empty);
					foreach (XAttribute attr in ((XElement)_copyNode).Attributes())
					{
						_newNode.Add(attr);
					}
					foreach (XElement _ele in ((XElement)_copyNode).Elements())
					{
						_newNode.Add(_ele);
					}

					// With the default index of -1, the new element goes after all existing
					// children.
					if (index == -1)
					{
						_parent.Add(_newNode);
					}
					else
					{
						// Rebuilds the child list through a temporary element, inserting the new
						// node in front of the child at position index: children A, B, C with
						// index 1 give A, new, B, C. The count includes text and comment nodes,
						// not only elements.
						var count = 0;
						var _temp = new XElement("root", string.Empty);
						foreach (var node in _xml.XPathSelectElements(xpathParent).Nodes())
						{
							if (count == index)
							{
								_temp.Add(_newNode);
							}
							_temp.Add(node);
							count++;
						}
						_parent.RemoveNodes();
						_parent.Add(_temp.Nodes());
					}
				}
				// The selected element must already carry attributeName, which for a new element
				// means the copied template had it. The value's ToString text is then written.
				_xml.XPathSelectElement(xPath).Attribute(attributeName).Value = value.ToString();
				_xml.Save(_configFileNameFull);
				Xml = _xml.Root;
			}
			catch (Exception exception)
			{
				SeriLogLogging.WriteLineException(exception);
				Logging.Logging.LogMessage(_eventLog, exception.Message, EventLogEntryType.Error, 1000);
				throw;
			}
		}

		/// <summary>
		/// Builds the /Config/... path in the same way as the list-based Write and creates the path
		/// when it is missing. If the attribute is absent, it is added with the value. In every
		/// case the attribute text is then set to value.ToString() before the file is saved and Xml
		/// refreshed.
		/// </summary>
		public virtual void Write(List<XElement> xPathList, string attributeName, object value, int index = -1)
		{
			SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
			try
			{
				XDocument _xml = XDocument.Load(_configFileNameFull);
				string xPath = "/Config/" + string.Join("/", xPathList.Select(r => r.Name.LocalName));

				//Detemine if xpathlist path is valid location in config file
				// if not, create the element
				if (_xml.Root.IsNull(xPathList))
				{
					_xml = _xml.CreateElement(xPath);
				}

				var element = _xml.Root.GetXElement(xPathList);

				if (element.IsNull(attributeName, TagTypes.Attribute, true))
				{
					_xml = _xml.CreateElement(xPath);
				}

				var _element = _xml.XPathSelectElement(xPath);
				var _attribute = _element.Attribute(attributeName);
				if (_attribute == null)
				{
					element.Add(new XAttribute(attributeName, value));
					_attribute = element.Attribute(attributeName);
				}
				_attribute.Value = value.ToString();
				_xml.Save(_configFileNameFull);
				Xml = _xml.Root;
			}
			catch (Exception exception)
			{
				SeriLogLogging.WriteLineException(exception);
				Logging.Logging.LogMessage(_eventLog, exception.Message, EventLogEntryType.Error, 1000);
				throw;
			}
		}

		/// <summary>
		/// Turns a list of tag names into a path of empty XElements and lazily yields each element
		/// that GetXElements finds along that path under xml.
		/// </summary>
		private static IEnumerable<XElement> HandleXmlLoop(XElement xml, List<string> eles)
		{
			var _eleList = new List<XElement>();
			foreach (var item in eles)
			{
				_eleList.Add(new XElement(item));
			}
			foreach (var xele in xml.GetXElements(_eleList)) yield return xele;
		}
		
		#region Constructor Cleanup

		/// <summary>
		/// Implements interface IDisposable.
		/// <para>Do not make this method virtual.</para>
		/// <para>A derived class should not be able to override this method.</para>
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// This object will be cleaned up by the Dispose method. 
			// Therefore, you should call GC.SupressFinalize to 
			// take this object off the finalization queue 
			// and prevent finalization code for this object 
			// from executing a second time.
			GC.SuppressFinalize(this);
		}


		/// <summary>
		/// Dispose(Boolean disposing) executes in two distinct scenarios.
		/// <para>If disposing equals true,  the method has been called directly or indirectly by a user's code. Managed and unmanaged resources can be disposed.</para>
		/// <para>If disposing equals false, the method has been called by the runtime from inside the finalizer and should not reference other objects. Only unmanaged resources can be disposed.</para>
		/// </summary>
		/// <param name="disposing"></param>
		/// <remarks>
		/// If any exceptions are thrown, that is fine. 
		/// If the method is being done in a finalizer, it will be ignored.
		/// If it is thrown by client code, the Dispose Method caller can handle it.
		/// </remarks>
		protected virtual void Dispose(Boolean disposing)
		{
			// Only the _disposed flag is kept. A second call returns here at once, and this class
			// releases nothing else itself.
			if (_disposed) return;

			_disposed = true;
		}

		/// <summary>
		/// Use C# destructor syntax for finalization code.
		/// <para>Simply used as a safety net to release unmanaged resources, when the user code did not call Dispose.</para>
		/// </summary>
		/// <remarks>
		/// Do not provide destructors in types derived from this class..
		/// </remarks>
		~ConfigProcessorImportUtility()
		{
			// Do not re-create Dispose clean-up code here.
			// Calling Dispose(false) is optimal for readability and maintainability.
			Dispose(false);
		}

		#endregion Constructor Cleanup

		#endregion Classwide Methods
	}
}
