namespace EzBankRec.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BAL = EzBankRec.BAL;
    using ClassException = EvtaNex.Exceptions;
    using collections = System.Collections.ObjectModel;
    using commonDescriptor = EzBankRec.Common.Descriptor;
    using controllers = EzBankRec.DataModel.Models;
    using Desc = EvtaNex.Common.Descriptor;
    using forms = System.Windows.Forms;
    using Logging = EvtaNex.Logging.Logger;
    using Reflection = System.Reflection;
    using Sql = EvtaNex.Sql;

    /// <summary>
    /// Expanded methods
    /// </summary>
    public static class Xtenders
    {
        /// <summary>
        /// To support debugging
        /// </summary>
        private static string ddlName = string.Empty;

        /// <summary>
        /// Name of the description dropdown
        /// </summary>
        private static string ddlDescName = "ddlDescriptionTypes";

        /// <summary>
        /// Message if the wrong field is passed to an extension method
        /// </summary>
        private static string fieldError = $"Not a valid field for this extension.  Should be of the field {ddlName} ";

        /// <summary>
        /// Name of the trx type dropdown
        /// </summary>
        private static string ddlTrxName = "ddlTrxType";

        /// <summary>
        /// Gets the description type from the combobox
        /// </summary>
        /// <param name="ddl">Combobox</param>
        /// <returns>controllers.DescriptionType</returns>
        public static controllers.DescriptionType GetDescType(this forms.ComboBox ddl)
        {
            // Every method in this class logs its own name and declaring type on entry, then logs
            // any exception and rethrows it unchanged, so callers see the original exception type
            // and stack.
            Logging.WriteLine($"{Desc.Messages.LogStartMethod}, {Reflection.MethodBase.GetCurrentMethod().Name}, {Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // The "as" cast returns null when nothing is selected or the selected item is not
                // a DescriptionType, so callers must handle null rather than expect an exception.
                return ddl.SelectedItem as controllers.DescriptionType;
            }
            catch (Exception e)
            {
                Logging.WriteLineException(e, nameof(GetDescType));
                throw;
            }
        }

        /// <summary>
        /// Set the selected index by finding the key, the Descriptor.UpdateTypes and the Rules transaction type
        /// </summary>
        /// <remarks>
        /// This method only works with the Description dropdown
        /// </remarks>
        /// <param name="ddl">Description dropdown, IE ddlDescriptionTypes</param>
        /// <param name="key">Value to search for as the key</param>
        /// <param name="updateType">Update type</param>
        /// <param name="trxType">Transaction type</param>
        /// <returns>-1 if nothing found otherwise the selected index</returns>
        public static int Set(this forms.ComboBox ddl, string key, commonDescriptor.UpdateTypes updateType, commonDescriptor.RulesTrxTypes trxType)
        {
            Logging.WriteLine($"{Desc.Messages.LogStartMethod}, {Reflection.MethodBase.GetCurrentMethod().Name}, {Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Records which dropdown was last handled in the shared static field; the static
                // fieldError message is built once, when ddlName is still empty, so this
                // assignment does not change that text.
                ddlName = ddlDescName;

                if (ddl == null)
                {
                    throw new ArgumentNullException(nameof(ddl));
                }

                // An empty list gives -1 at once, before the Cast below, which would otherwise
                // have no items to check.
                if (ddl.Items.Count == 0)
                {
                    return -1;
                }

                // The current selection is kept so that a failed search leaves the dropdown
                // unchanged and returns whatever was selected before, which may itself be -1.
                int indexToReturn = ddl.SelectedIndex;

                // All three of key, update type and transaction type must match. SingleOrDefault
                // throws if two items match, and Cast throws if any item is not a DescriptionType,
                // so this overload only suits the description dropdown.
                controllers.DescriptionType item = ddl
                    .Items
                    .Cast<controllers.DescriptionType>()
                    .Where(r => r.Key == key && r.UpdateType == updateType && r.TransactionType == trxType)
                    .SingleOrDefault();

                if (item is null)
                {
                    return indexToReturn;
                }
                else
                {
                    // Setting SelectedIndex raises the combobox selection-changed events before
                    // the new index is returned.
                    ddl.SelectedIndex = ddl.Items.IndexOf(item);
                    return ddl.SelectedIndex;
                }
            }
            catch (Exception e)
            {
                Logging.WriteLineException(e, nameof(Set));
                throw;
            }
        }

        /// <summary>
        /// Set the selected index on the dropdown for Rules transaction types
        /// </summary>
        /// <param name="ddl">Dropdown object</param>
        /// <param name="trxType">Value to set the selected index to</param>
        /// <returns>-1 if nothing found otherwise the selected index</returns>
        public static int Set(this forms.ComboBox ddl, commonDescriptor.RulesTrxTypes trxType)
        {
            Logging.WriteLine($"{Desc.Messages.LogStartMethod}, {Reflection.MethodBase.GetCurrentMethod().Name}, {Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                ddlName = ddlTrxName;

                // Unlike the description overload there is no null check here, so a null dropdown
                // fails on this line with a NullReferenceException that is logged and rethrown.
                if (ddl.Items.Count == 0)
                {
                    return -1;
                }

                int indexToReturn = ddl.SelectedIndex;

                // Every item must be a DataContainer whose Value can be cast to RulesTrxTypes.
                // Duplicate values make SingleOrDefault throw instead of picking the first match.
                controllers.DataContainer item = ddl
                    .Items
                    .Cast<controllers.DataContainer>()
                    .Where(r => (commonDescriptor.RulesTrxTypes)r.Value == trxType)
                    .SingleOrDefault();

                if (item is null)
                {
                    return indexToReturn;
                }
                else
                {
                    ddl.SelectedIndex = ddl.Items.IndexOf(item);
                    return ddl.SelectedIndex;
                }
            }
            catch (Exception e)
            {
                Logging.WriteLineException(e, nameof(Set));
                throw;
            }
        }

        /// <summary>
        /// Gets the Rules transaction type for the add\edit\delete methods
        /// </summary>
        /// <param name="ddl">Dropdown</param>
        /// <returns>commonDescriptor.RulesTrxTypes</returns>
        public static commonDescriptor.RulesTrxTypes GetRulesType(this forms.ComboBox ddl)
        {
            Logging.WriteLine($"{Desc.Messages.LogStartMethod}, {Reflection.MethodBase.GetCurrentMethod().Name}, {Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                ddlName = ddlTrxName;

                // An empty dropdown is an error here rather than -1, because there is no
                // transaction type that could be returned.
                if (ddl.Items.Count == 0)
                {
                    throw new ClassException.DataSetEmptyException($"{nameof(ddlName)}");
                }

                // When the list has items but none is selected, SelectedItem is null and the cast
                // to DataContainer followed by .Value throws a NullReferenceException.
                return (commonDescriptor.RulesTrxTypes)((controllers.DataContainer)ddl.SelectedItem).Value;
            }
            catch (Exception e)
            {
                Logging.WriteLineException(e, nameof(GetRulesType));
                throw;
            }
        }

        /// <summary>
        /// Converts an observable collection to a list of controllers.CommandModule
        /// </summary>
        /// <param name="commands">Commands</param>
        /// <param name="preProcessID">Pre-process record identity</param>
        /// <param name="sourceStringID">Source string record identity</param>
        /// <returns>controllers.CommandModule</returns>
        public static IEnumerable<controllers.CommandModule> ToCommandModules(this collections.ObservableCollection<Tuple<int, int, int, int, string>> commands, Guid preProcessID, Guid sourceStringID)
        {
            Logging.WriteLine($"{Desc.Messages.LogStartMethod}, {Reflection.MethodBase.GetCurrentMethod().Name}, {Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // The result is built eagerly into a List, so every tuple is converted, and any
                // conversion error surfaces, inside this try block rather than later during
                // enumeration.
                List<controllers.CommandModule> commandModules = new List<controllers.CommandModule>();

                commandModules.AddRange(commands.Select(r => r.ToCommandModule(preProcessID, sourceStringID)));

                return commandModules;
            }
            catch (Exception e)
            {
                Logging.WriteLineException(e, nameof(ToCommandModules));
                throw;
            }
        }

        /// <summary>
        /// Converts a tuple to an controllers.CommandModule
        /// </summary>
        /// <param name="command">Character conversion</param>
        /// <param name="preProcessID">Pre-process identity</param>
        /// <param name="sourceStringID">Source String identity</param>
        /// <returns>controllers.CommandModule</returns>
        public static controllers.CommandModule ToCommandModule(this Tuple<int, int, int, int, string> command, Guid preProcessID, Guid sourceStringID)
        {
            Logging.WriteLine($"{Desc.Messages.LogStartMethod}, {Reflection.MethodBase.GetCurrentMethod().Name}, {Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Tuple order is Item1 sequence, Item2 start position, Item3 end position, Item4
                // destination position, Item5 data entry character. For example, (1, 3, 5, 0, "-")
                // gives Sequence 1, StartPosition 3, EndPosition 5, DestinationPosition 0 and
                // DataEntryChar "-". Both identities are copied onto every record.
                return new controllers.CommandModule
                {
                    PreProcessID = preProcessID,
                    SourceStringID = sourceStringID,
                    Sequence = command.Item1,
                    StartPosition = command.Item2,
                    EndPosition = command.Item3,
                    DestinationPosition = command.Item4,
                    DataEntryChar = command.Item5
                };
            }
            catch (Exception e)
            {
                Logging.WriteLineException(e, nameof(ToCommandModule));
                throw;
            }
        }
    }
}
