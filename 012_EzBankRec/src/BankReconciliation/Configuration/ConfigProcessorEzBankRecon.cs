using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Xml.Linq;

using EzBankRec.Common.Descriptor;
using EzBankRec.DataModel.Models;

using EvtaNex.Authentication;
using EvtaNex.ConfigProcessing;
using EvtaNex.Exceptions;
using EvtaNex.Logging;
using EvtaNex.Shared;
using EvtaNex.Xml;

namespace EzBankRec.BankReconciliation.Configuration
{
    //Inherits from EvtaNex.ConfigProcessing.ConfigProcessor
    public class ConfigProcessorEzBankRecon : ConfigProcessor
    {
        #region Statics/Constants

        public static object RegEx { get; private set; }
        #endregion

        #region Constructors
        public ConfigProcessorEzBankRecon(string configFileNameBase, string client, string version, bool gpAddIn = false)
            : base(configFileNameBase, client, version, gpAddIn)
        {
        }
        #endregion

        #region Methods

        /// <summary>Reads the configuration data from the loaded Xml.</summary>
        /// <param name="args">Not used.</param>
        /// <returns>Returns the base IConfigData Config object</returns>
        /// <exception cref="AuthenticationException">If the encryption keys do not match for the passwords.</exception>
        public override object Read(object[] args = null)
        {
            // Entry trace only; the method name and declaring type come from reflection, so
            // renaming the method changes the log text.
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            // Read refuses to parse unless the base class has both loaded and validated the file,
            // so callers get one config-invalid exception instead of null references from missing
            // elements further down.
            if (!IsConfigValidate || !IsLoded)
            {
                throw new Exception(Common.Descriptor.Messages.ExceptionConfigInvalid);
            }

            try
            {
                // The parsers get a copy of the loaded Xml, so nothing they do can change the
                // document the base class later writes back.
                var config = new BankReconciliationConfigData(ConfigFileInfo)
                {
                  ProcessSettings = GetProcessSettings(new XDocument(Xml))
                };

                // Debug and DebugFileName are copied up onto the config object so the base logging
                // setup can see them without reaching into ProcessSettings.
                config.Debug = config.ProcessSettings.Debug;
                config.DebugFileName = config.ProcessSettings.DebugFileName;
                return config;
            }
            catch (Exception e)
            {
                Logger.WriteLineException(e);
                throw;
            }
        }

        /// <summary>
        /// Gets all of the non-pertinent data.
        /// </summary>
        /// <param name="xdoc">The XDocument to pull the data from</param>
        /// <returns>ProcessSettings (neverNull)</returns>
        public static ProcessSettings GetProcessSettings(XDocument xdoc)
        {
            // Every getter below falls back to a default when its section is missing, so an almost
            // empty file still gives a complete ProcessSettings. Malformed sections throw instead,
            // and GetSecuritySettings turns key and format failures into AuthenticationException.
            var retVal = new ProcessSettings
              {
                AutomatchSettings = GetGlobalAutomatchSettings(xdoc),
                CheckbookSettings = GetCheckBookSettings(xdoc),
                ColumnSettings = GetColumnSettings(xdoc),
                OfxSettings = GetOfxSettings(xdoc),
                DepositDaysWarning = GetDaysWarning(xdoc, TrxTypes.Deposit),
                CheckDaysWarning = GetDaysWarning(xdoc,TrxTypes.Check),
                SqlTimeOut = GetSqlTimeout(xdoc),
                Debug = GetDebug(xdoc),
                DebugFileName = GetDebugFileName(xdoc),
                SecuritySettings = GetSecuritySettings(xdoc),
                CheckEBRTables = GetTableCheckerSettings(xdoc),
                CheckDEPTables = GetTableCheckerSettings(xdoc, false)
              };

            return retVal;
        }

        /// <summary>
        /// Special for if the user wants to use the new generic automatching feature
        /// </summary>
        /// <param name="xdoc">The XDocument to pull the data from</param>
        /// <returns>AutomatchSettings (neverNull)</returns>
        public static AutomatchSettings GetGlobalAutomatchSettings(XDocument xdoc)
        {
            // A missing Automatching or UseGenericMatching element means generic matching is on.
            AutomatchSettings retVal = new AutomatchSettings();

            // If the Automatching element doesn't exist, assume the user wants it on.
            if (xdoc.Root.Element("Automatching") != null && xdoc.Root.Element("Automatching").Element("UseGenericMatching") != null)
            {
                // Only the exact text "1" turns it on. "true", " 1" or "yes" all turn it off,
                // which is different from the ToBool parsing used for the checkbook flag.
                if (xdoc.Root.Element("Automatching").Element("UseGenericMatching").Value == "1")
                {
                    retVal.UseGenericAutomatch = true;
                }
                else
                {
                    retVal.UseGenericAutomatch = false;
                }
            }
            else
            {
                retVal.UseGenericAutomatch = true;
            }
            
            return retVal;
        }

        /// <summary>
        /// Special for the new generic automatching feature
        /// </summary>
        /// <param name="xdoc">The XDocument to pull the data from</param>
        /// <returns>CheckBookSettings keyed by checkbook id (neverNull)</returns>
        public static Dictionary<string, CheckBookSettings> GetCheckBookSettings(XDocument xdoc)
        {
            Dictionary<string, CheckBookSettings> retVal = new Dictionary<string, CheckBookSettings>();
            if (xdoc.Root.Element("CheckBookSettings") != null)
            {
                // Each child element is read. The ID attribute and a
                // GenericAutoMatch child must be present, or this throws.
                foreach (XElement element in xdoc.Root.Element("CheckBookSettings").Elements())
                {
                    // Keys are upper-cased and trimmed, so " abc" and "ABC" are the same
                    // checkbook, and Add throws on that duplicate. Callers must normalise the same
                    // way when they look a checkbook up.
                    retVal.Add(element.Attribute("ID").Value.ToUpper().Trim(),
                               new CheckBookSettings
                                 {
                                   UseGenericAutomatch = element.Element("GenericAutoMatch").Value.ToBool()
                                 });
                }
            }

            return retVal;
        }

        /// <summary>
        /// Gets a bunch of columns and their lenght to be used in the import into the staging.
        /// </summary>
        /// <param name="xdoc">The XDocument to pull the data from</param>
        /// <returns>ColumnSettings (neverNull)</returns>
        public static ColumnSettings GetColumnSettings(XDocument xdoc)
        {
            // Both size maps start empty, and a section that is missing leaves its map empty.
            var retVal = new ColumnSettings(0,0);

            if (xdoc.Root.Element(Messages.TagsColumnSettings) != null && xdoc.Root.Element(Messages.TagsColumnSettings).Element(Messages.TagsGPColumns) != null)
            {
                foreach (var element in xdoc.Root.Element(Messages.TagsColumnSettings).Element(Messages.TagsGPColumns).Elements())
                {
                    // The element text is the column number and the Size attribute is its length,
                    // for example <Column Size="30">5</Column> maps column 5 to length 30. A
                    // repeated column number makes Add throw.
                    retVal.GPColumnSizes.Add(((XElement)element).Value.ToShort(),((XElement) element).Attribute(Messages.TagsSize).Value.ToShort());
                }
            }

            if (xdoc.Root.Element(Messages.TagsColumnSettings) != null && xdoc.Root.Element(Messages.TagsColumnSettings).Element(Messages.TagsBankColumns) != null)
            {
                foreach (var element in xdoc.Root.Element(Messages.TagsColumnSettings).Element(Messages.TagsBankColumns).Elements())
                {
                    retVal.BankColumnSizes.Add(((XElement)element).Value.ToShort(), ((XElement)element).Attribute(Messages.TagsSize).Value.ToShort());
                }
            }

            return retVal;
        }

        /// <summary>
        /// Gets the Ofx import type mappings.
        /// </summary>
        /// <param name="xdoc">The XDocument to pull the data from</param>
        /// <returns>OfxSettings (neverNull)</returns>
        public static OfxSettings GetOfxSettings(XDocument xdoc)
        {
            var retVal = new OfxSettings();
            var types = new Dictionary<string, OfxMappingType>();

            if (xdoc.Root.Element("Ofx") != null && xdoc.Root.Element("Ofx").Element("ImportSettings") != null && xdoc.Root.Element("Ofx").Element("ImportSettings").Element("TypeMappings") != null)
            {

                // Elements (plural) collects Type entries from every TypeMappings element under
                // ImportSettings, not only the first one.
                var typeMappings = xdoc.Root.Element("Ofx").Element("ImportSettings").Elements("TypeMappings");

                if (typeMappings.Elements(Messages.TagsType).Count() != 0)
                {
                    foreach (var element in typeMappings.Elements(Messages.TagsType))
                    {
                        // Each sign starts as UNKNOWN, so a mapping that gives only Negatives
                        // still has values for positives and absolutes.
                        var negatives = CMTrxTypes.UNKNOWN.ToString();
                        var positives = CMTrxTypes.UNKNOWN.ToString();
                        var absolutes = CMTrxTypes.UNKNOWN.ToString();
                        // The source type is used exactly as written, with no trim or case change,
                        // while the mapped values below are trimmed and upper-cased. A SourceType
                        // that appears twice makes Add throw.
                        var sourceType = element.Attribute(Messages.TagsSourceType).Value;

                        if (element.Elements(Messages.TagsNegatives).Count() != 0)
                        {
                            // An empty Negatives element also falls back to UNKNOWN, through the
                            // IsNullOEmpty default.
                            negatives = element.Element(Messages.TagsNegatives).Value.IsNullOEmpty(CMTrxTypes.UNKNOWN.ToString()).Trim().ToUpper();
                        }

                        if (element.Elements(Messages.TagsPositives).Count() != 0)
                        {
                            positives = element.Element(Messages.TagsPositives).Value.IsNullOEmpty(CMTrxTypes.UNKNOWN.ToString()).Trim().ToUpper();
                        }

                        if (element.Elements(Messages.TagsAbsolutes).Count() != 0)
                        {
                            absolutes = element.Element(Messages.TagsAbsolutes).Value.IsNullOEmpty(CMTrxTypes.UNKNOWN.ToString()).Trim().ToUpper();
                        }

                        types.Add(sourceType, new OfxMappingType(sourceType, negatives, positives, absolutes));
                    }
                }

            }

            // Assigned even when no mappings were found, so OfxTypeMappings is an empty dictionary
            // rather than null.
            retVal.OfxTypeMappings = types;
            
            return retVal;
        }

        /// <summary>
        /// Gets the warning date back
        /// </summary>
        /// <param name="xdoc">The XDocument to pull the data from</param>
        /// <param name="trxType">The type of trx to return for.</param>
        /// <returns>the warning days</returns>
        public static int GetDaysWarning(XDocument xdoc, TrxTypes trxType)
        {
            // The default depends on the type, and any TrxTypes value other than Check gets the
            // deposit default.
            int retVal = trxType == TrxTypes.Check ? ProcessSettings.DefaultChecksDaysWarning : ProcessSettings.DefaultDepositDaysWarning;

            var dateMatching = xdoc.Root.Element(Messages.TagDateMatching);

            if (dateMatching != null)
            {
                switch (trxType)
                {
                    case TrxTypes.Deposit:
                        // Once a Deposits element exists, its DaysWarning child is required. The
                        // element being present does not fall back to the default.
                        if (dateMatching.Element(Messages.TagDeposits) != null)
                        {
                            retVal = dateMatching.Element(Messages.TagDeposits).Element(Messages.TagDaysWarning).Value.ToInt();
                        }
                        break;
                    case TrxTypes.Check:
                        if (dateMatching.Element(Messages.TagChecks) != null)
                        {
                            retVal = dateMatching.Element(Messages.TagChecks).Element(Messages.TagDaysWarning).Value.ToInt();
                        }
                        break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Gets the sql timeout....
        /// </summary>
        /// <param name="xdoc">The XDocument to pull the data from</param>
        /// <returns>integer in milliseconds</returns>
        public static int GetSqlTimeout(XDocument xdoc)
        {
            // Used whenever there is no Connection/Timeout element. When one is present its text
            // replaces the default with no range check.
            int retVal = ProcessSettings.DefaultTiimeout;

            var connection = xdoc.Root.Element(Messages.TagConnection);

            if (connection != null)
            {
                if (connection.Element(Messages.TagTimeout) != null)
                {
                    retVal = connection.Element(Messages.TagTimeout).Value.ToInt();
                }
            }

            return retVal;
        }

        /// <summary>
        /// Will tell us if we should turn on debug mode for the logging.
        /// </summary>
        /// <param name="xdoc">The XDocument to pull the data from.</param>
        /// <returns>true if the element is present and is true.</returns>
        public static bool GetDebug(XDocument xdoc)
        {
            // The first Debug element anywhere in the document decides, at any depth. Later Debug
            // elements are ignored.
            foreach (XElement element in xdoc.Descendants("Debug"))
            {
                return element.Value.ToBool();
            }
            return false;
        }

        /// <summary>
        /// Will get the path to a debug file to write to.
        /// </summary>
        /// <param name="xdoc">The XDocument to pull the data from</param>
        /// <returns>A file path as a string (never null)</returns>
        public static string GetDebugFileName(XDocument xdoc)
        {
            string retVal = string.Empty;
            // Unlike GetDebug, this scans every Debug element, so the last one carrying a FileName
            // attribute wins. It returns an empty string when there is none.
            foreach (XElement element in xdoc.Descendants("Debug"))
            {
                if (element.HasAttributes && element.Attributes(Messages.TagsFileName).Count() != 0)
                {
                    retVal = element.Attribute(Messages.TagsFileName).Value.Trim();
                }
            }

            return retVal;
        }

        /// <summary>
        /// Gets the table check settings.
        /// </summary>
        /// <param name="xdoc">The XDocument to pull the data from</param>
        /// <param name="whichOne">true for the EBR tables, false for the DEP tables</param>
        /// <returns>true if the matching attribute is present and is true.</returns>
        public static bool GetTableCheckerSettings(XDocument xdoc, bool whichOne = true)
        {
            string whichAttr = "CheckEbrTables";
            if (!whichOne)
            {
                whichAttr = "CheckDepTables";
            }
            bool retVal = false;
            // TableChecker elements are searched at any depth, and the last one with the requested
            // attribute wins. The result is false when the attribute is absent.
            foreach (XElement element in xdoc.Descendants("TableChecker"))
            {
                if (element.HasAttributes && element.Attributes(whichAttr).Count() != 0)
                {
                    retVal = element.Attribute(whichAttr).Value.ToBool();
                }
            }

            return retVal;
        }

        /// <summary>
        /// For obtaining passwords....
        /// </summary>
        /// <param name="xdoc">The document to pull the data from.</param>
        /// <returns>SecuritySettings (never null)</returns>
        /// <exception cref="AuthenticationException">On a bad encryption key.</exception>
        public static SecuritySettings GetSecuritySettings(XDocument xdoc)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                SecuritySettings retVal = new SecuritySettings();
                List<XElement> searchPath;

                // Master password path is Security/MasterPassword. It is always read as required,
                // so it gets a single decryption.
                searchPath = new List<XElement>() { new XElement(Messages.TagsSecurity), new XElement(Messages.TagsMasterPassword) };
                if (!EvtaNex.Xml.Common.IsNull(xdoc.Root, searchPath))
                {
                    XElement xElement = EvtaNex.Xml.Common.GetXElement(xdoc.Root, searchPath);
                    retVal.MasterPassword = SecurePassword(xElement, true);
                }

                searchPath = new List<XElement>() { new XElement(Messages.TagsSecurity), new XElement(Messages.TagsDataEditorProcessor), new XElement(Messages.TagsHistoricalRules), new XElement(Messages.TagsPassword) };
                if (!EvtaNex.Xml.Common.IsNull(xdoc.Root, searchPath))
                {
                    XElement xElement = EvtaNex.Xml.Common.GetXElement(xdoc.Root, searchPath);
                    bool required = true;
                    // A missing Required attribute means required, and it also flags the password
                    // for initialisation so the attribute can be written later.
                    if (!EvtaNex.Xml.Common.IsNull(xElement, Messages.TagsRequired, TagTypes.Attribute))
                    {
                        required = xElement.Attribute(Messages.TagsRequired).Value.ToString().ToBool();
                    }
                    else
                    {
                        retVal.NeedToInitHistPassword = true;
                    }

                    // The required flag picks the decryption depth in SecurePassword, so it must
                    // be read before this call.
                    retVal.HistoricalRulesDeletePassword = SecurePassword(xElement, required);
                    retVal.HistoricalPasswordRequired = required;
                }

                searchPath = new List<XElement>() { new XElement(Messages.TagsSecurity), new XElement(Messages.TagsDataEditorProcessor), new XElement(Messages.TagsPreviewData), new XElement(Messages.TagsPassword) };
                if (!EvtaNex.Xml.Common.IsNull(xdoc.Root, searchPath))
                {
                    XElement xElement = EvtaNex.Xml.Common.GetXElement(xdoc.Root, searchPath);
                    bool required = true;
                    if (!EvtaNex.Xml.Common.IsNull(xElement, Messages.TagsRequired, TagTypes.Attribute))
                    {
                        required = xElement.Attribute(Messages.TagsRequired).Value.ToString().ToBool();
                    }
                    else
                    {
                        // This flag is shared by the preview delete and preview edit passwords.
                        // Either one lacking Required sets it.
                        retVal.NeedToInitPreviewPassword = true;
                    }

                    retVal.PreviewDataDeletePassword = SecurePassword(xElement , required);
                    retVal.PreviewPasswordRequired = required;
                }

                searchPath = new List<XElement>() { new XElement(Messages.TagsSecurity), new XElement(Messages.TagsDataEditorProcessor), new XElement(Messages.TagsPreviewDataEdit), new XElement(Messages.TagsPassword) };
                if (!EvtaNex.Xml.Common.IsNull(xdoc.Root, searchPath))
                {
                    XElement xElement = EvtaNex.Xml.Common.GetXElement(xdoc.Root, searchPath);
                    var required = true;
                    if (!EvtaNex.Xml.Common.IsNull(xElement, Messages.TagsRequired,TagTypes.Attribute))
                    {
                        required = xElement.Attribute(Messages.TagsRequired).Value.ToString().ToBool();
                    }
                    else
                    {
                        // Same flag as the preview delete password above, so one initialisation
                        // covers both.
                        retVal.NeedToInitPreviewPassword = true;
                    }

                    retVal.PreviewEditPassword = SecurePassword(xElement, required);
                    retVal.PreviewEditPasswordRequired = required;
                }
                return retVal;

            }
            catch (AuthenticationException e)
            {
                Logger.WriteLineException(e);
                throw new AuthenticationException("Bad Encryption Key",e);
            }
            catch (FormatException e)
            {
                Logger.WriteLineException(e);
                throw new AuthenticationException("Bad Encryption Key", e);
            }
            catch (Exception e)
            {
                Logger.WriteLineException(e);
                throw;
            }
        }

        /// <summary>
        /// Mirrors WritePasswordElement. Required values were encrypted once and are decrypted
        /// once. Values that are not required were encrypted twice, so they are decrypted, turned
        /// back into text, and decrypted again. An empty or whitespace value gives an empty
        /// SecureString instead of throwing.
        /// </summary>
        private static SecureString SecurePassword(XElement passwordXml, bool required)
        {
          var passwordString = EvtaNex.Shared.Common.IsNull((string) passwordXml.Value,
                                                    string.Empty).ToString();
          if (!string.IsNullOrWhiteSpace(passwordString))
          {
            if (required)
            {
              return Security.ReturnDecryptedPassword(passwordString);
            }

            // The inner decryption returns the ciphertext of the first encryption, which is then
            // decrypted to the password.
            return
              Security.ReturnDecryptedPassword(
                                               Security.ConvertToUnsecureString(
                                                                                Security.ReturnDecryptedPassword
                                                                                  (passwordString)));

          }

          // Logged but not thrown, so a blank password entry still gives a usable SecureString.
          Logger.WriteLine("Error capturing password from Config file.");
          return
            Security.ConvertToSecureString(string.Empty);
        }

        /// <summary>
        /// This method saves the new master password. Should this change, it will be decrypted with the other methods.
        /// This is used in place of using only one method for the action delegates
        /// </summary>
        /// <param name="password">the new password as a secure string to save</param>
        public void WriteMasterPassword(SecureString password)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                var searchPath = new List<XElement>() { new XElement(Messages.TagsSecurity), new XElement(Messages.TagsMasterPassword) };
                // The master password is always encrypted once, which matches the required=true
                // read path in GetSecuritySettings.
                Write(searchPath, Security.ReturnEncryptedPassword(password));

            }
            catch (Exception e)
            {
                Logger.WriteLineException(e);
                throw;
            }
        }

        /// <summary>
        /// This method saves the new password for the history rules delete. Should this change, it will check the master password required flag and decrypt with the correct key. 
        /// This is used in place of using only one method for the action delegates.
        /// </summary>
        /// <param name="password">the new password as a secure string to save</param>
        /// <param name="required">do we need to check the actual password or only the master (decrypt with master.)</param>
        public void WriteHistoryRulesDeletePassword(SecureString password, bool required)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                var searchPath = new List<XElement>() { new XElement(Messages.TagsSecurity), new XElement(Messages.TagsDataEditorProcessor), new XElement(Messages.TagsHistoricalRules), new XElement(Messages.TagsPassword) };
                // The password is written to the same path that GetSecuritySettings reads, so the
                // two paths must change together.
                WritePasswordElement(password, required, searchPath);

            }
            catch (Exception e)
            {
                Logger.WriteLineException(e);
                throw;
            }
        }

        /// <summary>
        ///  This method saves the new password for the preview data delete. Should this change, it will check the master password required flag and decrypt with the correct key. 
        /// This is used in place of using only one method for the action delegates
        /// </summary>
        /// <param name="password">the new password as a secure string to save</param>
        /// <param name="required">do we need to check the actual password or only the master (decrypt with master.)</param>
        public void WritePreviewDataDeletePassword(SecureString password,bool required)
        {
          Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                var searchPath = new List<XElement>() { new XElement(Messages.TagsSecurity), new XElement(Messages.TagsDataEditorProcessor), new XElement(Messages.TagsPreviewData), new XElement(Messages.TagsPassword) };
                WritePasswordElement(password, required, searchPath);

            }
            catch (Exception e)
            {
                Logger.WriteLineException(e);
                throw;
            }
        }

        /// <summary>
        /// This method saves the new password for the Edit preview data delete. Should this change, it will check the master password required flag and decrypt with the correct key. 
        /// This is used in place of using only one method for the action delegates
        /// </summary>
        /// <param name="password">the new password as a secure string to save</param>
        /// <param name="required">do we need to check the actual password or only the master (decrypt with master.)</param>
        public void WritePreviewEditPassword(SecureString password, bool required)
        {
          Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                var searchPath = new List<XElement>() { new XElement(Messages.TagsSecurity), new XElement(Messages.TagsDataEditorProcessor), new XElement(Messages.TagsPreviewDataEdit), new XElement(Messages.TagsPassword) };
                WritePasswordElement(password, required, searchPath);

            }
            catch (Exception e)
            {
                Logger.WriteLineException(e);
                throw;
            }
        }

        /// <summary>
        /// All the password save methods follow this logic. This eliminated the duplications
        /// </summary>
        /// <param name="password">the new password</param>
        /// <param name="required">the required flag</param>
        /// <param name="xPathList">the xpath as a list</param>
        private void WritePasswordElement(SecureString password, bool required, List<XElement> xPathList)
        {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // The number of encryptions must match what SecurePassword expects for the same
                // Required value, or the value saved here will not decrypt on the next read.
                if (required)
                {
                    Write(xPathList, Security.ReturnEncryptedPassword(password));
                }
                else
                {
                    // First pass. Its ciphertext is wrapped back into a SecureString so it can be
                    // encrypted a second time.
                    string masterEncrypted = Security.ReturnEncryptedPassword(password);
                    Write(xPathList, Security.ReturnEncryptedPassword(Security.ConvertToSecureString(masterEncrypted)));
                }

                // Required is written after the password so the stored flag always matches the
                // encryption depth just used. It also sets the attribute for entries that were
                // flagged as needing initialisation.
                Write(xPathList, Messages.TagsRequired, required.ToString(), -1);

            }
            catch (Exception e)
            {
                Logger.WriteLineException(e);
                throw;
            }
        }
        #endregion
    }
}
