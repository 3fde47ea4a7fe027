/*
 * Builds bank reconciliation configuration from a file on disk, exposed as extension methods on
 * IConfigData. Each method creates a ConfigProcessorEzBankRecon from the file name, client and
 * version held in Messages, loads the file found in the given folder, and returns what Read
 * produces. No state is shared between calls; each call parses the file anew.
 */
using System.IO;

namespace EzBankRec.Common.Extensions
{
    using EzBankRec.BankReconciliation.Configuration;
    using EzBankRec.Common.Descriptor;
    using EzBankRec.DataModel.Models;
    using EvtaNex.ConfigProcessing;

    public static class Xtenders
    {
        /// <summary>
        /// This method GetEzBankRecConfigData is responsible for getting all the configuration
        /// </summary>
        /// <param name="configFilesLocations">The location to EzBankRec config file</param>
        public static IConfigData GetEzBankRecConfigData(this IConfigData anyConfigData, string configFilesLocations)
        {
            // The processor is disposed when the block exits, after Read has produced the returned
            // object.
            using (var configProcessorEzBankRecon = new ConfigProcessorEzBankRecon(
                Messages.ConfigEzBankRecFileName, Messages.ConfigEzBankRecClient, Messages.ConfigEzBankRecVersion, true))
            {
                // Path.Combine throws on a null folder; if the file name were rooted, the folder
                // would be ignored.
                var configToUse = Path.Combine(
                                    configFilesLocations,
                                    Messages.ConfigEzBankRecFileName);
                configProcessorEzBankRecon.Load(configToUse);
                // The cast throws InvalidCastException if Read yields another IConfigData type.
                return (BankReconciliationConfigData)configProcessorEzBankRecon.Read();
            }
        }

        /// <summary>
        /// This method GetFileFormatterConfigData is responsible for getting all the configuration
        /// </summary>
        /// <param name="configFilesLocations">The location to EzBankRec config file</param>
        public static IConfigData GetFileFormatterConfigData(this IConfigData anyConfigData, string configFilesLocations)
        {
            using (var configProcessorEzBankRecon = new ConfigProcessorEzBankRecon(
                                                        Messages.ConfigEzBankRecFileName, 
                                                        Messages.ConfigEzBankRecClient, 
                                                        Messages.ConfigEzBankRecVersion, 
                                                        true))
            {
                // Resolves the same file as the method above, inside the given folder.
                var configToUse = Path.Combine(
                                    configFilesLocations,
                                    Messages.ConfigEzBankRecFileName);
                configProcessorEzBankRecon.Load(configToUse);
                // The object is returned as IConfigData, so callers must cast again to reach
                // reconciliation-specific members.
                return (BankReconciliationConfigData)configProcessorEzBankRecon.Read();
            }
        }
    }
}
