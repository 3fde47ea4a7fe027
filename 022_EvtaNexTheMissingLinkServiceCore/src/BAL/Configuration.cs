/*
 * Loads the service's XML configuration into a typed ConfigData object and hands it out as
 * IConfigData. The GetConfigData overloads chain downward: the parameterless one passes an empty
 * argument array, the array one pulls the "/C" config and "/S" schema names, and the two-name one
 * builds a ConfigProcessor, loads the file and calls Read with validation switched on.
 * ConfigProcessor.Read checks the XML against the schema, fills a ConfigData from the loaded Xml,
 * then gives every company its own copy of the connection. Each public method logs its start, and
 * on failure logs the exception and rethrows it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EvtaNex.TheMissingLink.Service.CustomCode;
using EvtaNex.TheMissingLink.Service.DataModel.Models;
using EvtaNex.TheMissingLink.Service.Econnect;
using EvtaNex.TheMissingLink.ConfigProcessing;
using Attributes = EvtaNex.Attributes;
using System.IO;
using System.Xml.Linq;
using System.Xml;
using EvtaNex.TheMissingLink.ConfigProcessing.Abstracts;
using System.Xml.Schema;
using EvtaNex.TheMissingLink.InterFaces;
using ConfigFileInfo = EvtaNex.ConfigProcessing.ConfigFileInfo;
using ConfigData = EvtaNex.TheMissingLink.Service.DataModel.Models.ConfigData;

namespace EvtaNex.TheMissingLink.Service.Core.BAL
{
    /// <summary>
    /// Stateless entry points; each call builds and disposes its own ConfigProcessor, so nothing is
    /// cached between calls.
    /// </summary>
    [Attributes.ExtendedDebug(true)]
    public static class Configuration
    {
        #region GetConfigData(string configFileName)

        [Attributes.ExtendedDebug(true)]
        public static IConfigData GetConfigData(string configFileName)
        {
            Logging.SeriLog.SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Turns extended debug logging off globally before loading, and only this overload
                // does this.
                Logging.SeriLog.SeriLogLogging.ExtendedDebug = false;
                // This overload passes no schema name, so Read falls back to
                // Descriptor.Messages.ConfigSchema when it builds the schema path.
                using (var configProcessor = new ConfigProcessor(Descriptor.Messages.ConfigFileName, Descriptor.Messages.ConfigClient, Descriptor.Messages.ConfigVersion, false))
                {
                    configProcessor.Load(configFileName);
                    // A single true element makes Read run schema validation before parsing.
                    object[] args = { true };
                    var configData = (ConfigData)configProcessor.Read(args);
                    // The file info is cloned while the processor is still alive, because the
                    // using block disposes it when the method returns.
                    configData.ConfigFileInfo = (ConfigFileInfo)configProcessor.ConfigFileInfo.Clone();
                    return configData;
                }
            }
            catch (Exception ex)
            {
                Logging.SeriLog.SeriLogLogging.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        #endregion GetConfigData(string configFileName)

        #region GetConfigData(string configFileName, string schemaFileName)

        public static IConfigData GetConfigData(string configFileName, string schemaFileName)
        {
            Logging.SeriLog.SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Both null and empty schema names become the default schema, so callers coming
                // through the array overload, which passes empty for a missing "/S", still get
                // validated.
                if (string.IsNullOrEmpty(schemaFileName))
                {
                    schemaFileName = Descriptor.Messages.ConfigSchema;
                }
                using (var configProcessor = new ConfigProcessor(Descriptor.Messages.ConfigFileName, schemaFileName, Descriptor.Messages.ConfigClient, Descriptor.Messages.ConfigVersion, false))
                {
                    configProcessor.Load(configFileName);
                    object[] args = { true };
                    var configData = (ConfigData)configProcessor.Read(args);
                    configData.ConfigFileInfo = (ConfigFileInfo)configProcessor.ConfigFileInfo.Clone();
                    return configData;
                }
            }
            catch (Exception ex)
            {
                Logging.SeriLog.SeriLogLogging.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        #endregion GetConfigData(string configFileName, string schemaFileName)

        #region GetConfigData(string[] args)

        public static IConfigData GetConfigData(string[] args)
        {
            Logging.SeriLog.SeriLogLogging.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (args == null)
                {
                    throw new ArgumentNullException(nameof(args));
                }
                // A missing "/C" switch yields an empty file name rather than null, and Load
                // decides what an empty name means.
                var configFileName = Shared.Common.GetArgsParm(args, "/C");
                if (configFileName == null)
                {
                    configFileName = string.Empty;
                }


                var schemaFileName = Shared.Common.GetArgsParm(args, "/S") ?? string.Empty;
                // Get Config Data
                return GetConfigData(configFileName, schemaFileName);
            }
            catch (Exception ex)
            {
                Logging.SeriLog.SeriLogLogging.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        #endregion GetConfigData(string[] args)

        #region GetConfigData()

        public static IConfigData GetConfigData()
        {
            Logging.SeriLog.SeriLogLogging.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // An empty argument array means neither switch is found, so both names reach the
                // two-name overload as empty strings.
                return GetConfigData(new string[] { });
            }
            catch (Exception ex)
            {
                Logging.SeriLog.SeriLogLogging.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        #endregion GetConfigData()
    }

    /// <summary>
    /// Import-utility based reader that turns the loaded config XML into the service's ConfigData
    /// model.
    /// </summary>
    public class ConfigProcessor : ConfigProcessorImportUtility
    {
        #region Constructors

        public ConfigProcessor() : base() { }

        public ConfigProcessor(string configFileNameBase, string client, string version, bool gpAddIn = false) : base(configFileNameBase, client, version, gpAddIn) { }

        public ConfigProcessor(string configFileNameBase, string schemaFileName, string client, string version, bool gpAddIn = false) : base(configFileNameBase, schemaFileName, client, version, gpAddIn) { }

        #endregion Constructors

        #region Read(object[] args = null)

        /// <summary>
        /// Parses the optional flag, validates the file against its schema when the flag is true,
        /// then builds ConfigData from Xml. With null args or a length other than one, the flag
        /// stays false and validation is skipped. For example, { true } validates, while { "yes" }
        /// fails TryParse and throws.
        /// </summary>
        public override object Read(object[] args = null)
        {
            try
            {
                // True to validate the config file against its schema, false otherwise.
                bool testDbConnection = false;
                if (args != null && args.Length == 1 && !bool.TryParse(args[0].ToString(), out testDbConnection))
                {
                    throw new Exception($"Could not read args[0] as boolean.  See ConfigProcessor Read() arguments.");
                }

                // Validate Xml
                try
                {
                    // Load Data into XDocument
                    var xdoc = XDocument.Load(ConfigFileInfo.ConfigFile);
                    // Assign Schema
                    var schema = Path.Combine(Path.GetDirectoryName(ConfigFileInfo.ConfigFile), (SchemaFileName ?? Descriptor.Messages.ConfigSchema));
                    if (testDbConnection)
                    {
                        using (var xmlValidator = new Models.XMLValidator(xdoc, schema))
                        {
                            if (!xmlValidator.Valid)
                            {
                                // All validation errors collected by the validator are raised
                                // together instead of stopping at the first one.
                                throw new AggregateException(xmlValidator.Exceptions);
                            }
                        }
                    }
                }
                catch (AggregateException ex)
                {
                    Logging.SeriLog.SeriLogLogging.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                    // Flatten unwraps nested AggregateExceptions so the caller sees one flat list
                    // of schema errors. The outer catch then logs it again and rethrows.
                    throw ex.Flatten();
                }
                catch (Exception ex)
                {
                    Logging.SeriLog.SeriLogLogging.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                    throw;
                }

                // Get Container
                var configData = new ConfigData();
                // The result gets its own clone of the file info, separate from the processor's
                // instance.
                configData.ConfigFileInfo = (ConfigFileInfo)ConfigFileInfo.Clone();
                // The same literal is passed as the last argument to both the connection read and
                // the SMTP read.
                ReadConnectionData(configData, Xml, "<encryption-key>");
                ReadProcessorData(configData, Xml);
                ReadSmtpData(configData, Xml, "<encryption-key>");
                ReadProcessingData(configData, Xml);
                // Get Updated Company List
                configData.Processing.Companies = UpdateCompanyDataConnectors(configData.ConnClass, ((ConfigProcessing.Abstracts.ConfigData)configData).Processing.Companies).ToList();
                // The processing section's debug settings are copied to the top-level fields so
                // consumers can read them without going into Processing.
                configData.Debug = configData.Processing.DebugMode;
                configData.DebugFileName = configData.Processing.DebugFileName;
                configData.ExtendedDebug = configData.Processing.ExtendedDebug;

                return configData;
            }
            catch (Exception ex)
            {
                Logging.SeriLog.SeriLogLogging.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        #endregion Read(object[] args = null)

        #region ToString()

        public override string ToString()
        {
            // Delegates to a reflection-style helper that renders this processor's properties as
            // text.
            return Shared.Common.PropertiesToString(this);
        }

        #endregion

        #region UpdateCompanyDataConnectors

        /// <summary>
        /// Points every company's data connector at its own database: each connector gets a Clone
        /// of the shared connection, then ChangeDatabase switches it to the company's DbID. The
        /// input list is changed in place and returned as is, and an empty list is returned
        /// unchanged.
        /// </summary>
        [Attributes.ExtendedDebug(true)]
        public virtual IEnumerable<ICompany> UpdateCompanyDataConnectors(IConnection connClass, IList<ICompany> companies)
        {
            Logging.SeriLog.SeriLogLogging.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                foreach (var item in companies)
                {
                    var tmlCompanyConnector = item.DataConnector;
                    // Cloning per company keeps one company's ChangeDatabase from replacing the
                    // connection held by connClass or by another company.
                    tmlCompanyConnector.ConnClass = (IConnection)connClass.Clone();
                    tmlCompanyConnector.ChangeDatabase(item.DbID
                                                        , false
                                                        , true
                                                        , true);
                }

                return companies;
            }
            catch (Exception ex)
            {
                Logging.SeriLog.SeriLogLogging.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
        #endregion
    }
}
