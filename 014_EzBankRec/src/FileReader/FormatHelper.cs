/*
 * Chooses which configured FileFormat applies to an input file. A Reader checks the file against
 * the configured bank format types and yields candidate matches, each keyed by a display name and
 * holding a format name. A single candidate is used directly, several send the user to a modal
 * FormatLookup dialog, and none is an error. The chosen format name is then looked up among the
 * configured FileFormats by Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EzBankRec.DataModel.Models;
using EzBankRec.FileReader.BAL;
using EzBankRec.PAL;
using EvtaNex.Exceptions;
using EvtaNex.Logging;

namespace EzBankRec.FileReader
{
    public static class FormatHelper
    {
        #region Methods

        /// <summary>
        /// Lists the trimmed candidate keys and returns the dialog's Data, ignoring the ShowDialog
        /// result; FormatHandler treats a null result as the user cancelling.
        /// </summary>
        public static DataContainer GetFormatFromUser(Dictionary<string, string> availableFormatMatches, string file)
        {
            Logger.WriteLine(EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                Logger.WriteLine($"There is more than one format that meets the criteria: {string.Join("\r\n", availableFormatMatches.Select(r => r.Key.Trim()))} for file {file}");
                var alert = new FormatLookup(string.Format(Common.Descriptor.Messages.AlertMultipleFormatsForFileParm2, string.Join("\r\n", availableFormatMatches.Select(r => r.Key.Trim())), file), availableFormatMatches)
                {
                    ParentFormObject = null
                };
                alert.ShowDialog();
                return alert.Data;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, nameof(GetFormatFromUser));
                throw;
            }
        }

        public static FileFormat FormatHandler(FileFormatterConfigData configData, string file)
        {
            Logger.WriteLine(EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                using var cls = new Reader(file, configData.BankFormatTypes);
                var selected = new FileFormat();
                // Example: with matches {"Bank A": "FmtA", "Bank B": "FmtB"}, if the user picks ID
                // "Bank B" the inner query yields "FmtB" and the configured format named FmtB is
                // returned. SingleOrDefault throws if two formats share that name, and a name with
                // no match leaves null, which this branch returns without a check.
                if (cls.AvailableFormatMatches.Count() > 1)
                {
                    var formatLookupData = GetFormatFromUser(cls.AvailableFormatMatches, file);
                    if (formatLookupData == null)
                        throw new CancelledByUserException();
                    selected = configData.FileFormats.Where(r => r.Name == cls.AvailableFormatMatches.Where(j => j.Key == formatLookupData.ID).Select(k => k.Value).SingleOrDefault()).SingleOrDefault();
                }
                else if (cls.AvailableFormatMatches.Count() == 1)
                {
                    selected = configData.FileFormats.Where(r => r.Name == cls.AvailableFormatMatches.Take(1).Select(k => k.Value).SingleOrDefault()).SingleOrDefault();
                    // Unlike the multiple-match branch, a format name not found in the
                    // configuration is an error here, reported together with the candidate keys.
                    if (selected == null)
                        throw new Exception($"{Common.Descriptor.Messages.ExceptionInvalidFormat}\r\n\t{string.Join("\t", cls.AvailableFormatMatches.Keys)}\r\n");
                }
                else if (cls.AvailableFormatMatches.Count() == 0)
                {
                    throw new Exception($"{string.Format(Common.Descriptor.Messages.ExceptionNoFormatMatchesParm1, file)}");
                }
                return selected;
            }
            catch (Exception ex)
            {
                // A user cancellation also passes through here, so it is logged as an exception
                // before being rethrown.
                Logger.WriteLineException(ex, nameof(FormatHandler));
                throw;
            }
        }

        #endregion
    }
}
