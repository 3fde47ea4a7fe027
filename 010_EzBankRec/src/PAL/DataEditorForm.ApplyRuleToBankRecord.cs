/*
 * Applies one rule to one bank transaction and lazily yields a Results for each outcome. A RowID
 * of -1 marks a skipped or non-matching case. A match writes a rules-applied record and yields the
 * bank row's sequence number with the rule ID. The description is pre-processed, run through
 * MorphData and filtered to the given rule before the transaction type is checked.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EzBankRec.BAL;
using EzBankRec.Common.Descriptor;
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.Models;
using EvtaNex;
using EvtaNex.Logging;

namespace EzBankRec.PAL
{
    public partial class DataEditorForm : Form, ICallingForm
    {
        private IEnumerable<Results> ApplyRuleToBankRecord(SqlConnection sqlConn, SelreRioBankTransaction bankRecord, RuleCommand rule)
        {
            Logger.Indent(1);
            Logger.WriteLine(string.Format("{0}{1}, {2}, {3}",
                DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t"),
                EvtaNex.Common.Descriptor.Messages.LogStartMethod,
                MethodBase.GetCurrentMethod().Name,
                MethodBase.GetCurrentMethod().DeclaringType));

            var preProcessorString = StringProcessor.GetPreProcessorResults(bankRecord.Descripton, sqlConn,
                Criteria.ConnClass, Criteria.CheckbookID);

            var applyRules = false;
            // Rules apply when this process has no applied record for the row. If it has one, they
            // apply only when the checkbook also holds a record for this rule and row; otherwise a
            // single -1 is yielded.
            if (!EbrRulesApplieds.Exists(Criteria.ConnClass, sqlConn, _currentProcessID, bankRecord.SEQNUMBR))
                applyRules = true;
            else if (!EbrRulesApplieds.Exists(Criteria.ConnClass, sqlConn, Criteria.CheckbookID, rule.ID, bankRecord.SEQNUMBR))
                yield return new Results { RowID = -1 };
            else
                applyRules = true;

            if (applyRules)
            {
                foreach (var r in MorphData(sqlConn, preProcessorString).Where(a => a.RuleID == rule.ID))
                {
                    // Morphed results carrying an empty rule ID yield -1 and are skipped.
                    if (r.RuleID == Guid.Empty)
                    {
                        yield return new Results { RowID = -1 };
                        continue;
                    }

                    var masterRule = RulesManager.GetMasterRecord(sqlConn, r.RuleID);
                    // A match needs the master rule's type to equal the bank record's TransType
                    // converted to RulesTrxTypes, or the rule must cover All types.
                    if (masterRule.TransactionType == (byte)EvtaNex.Shared.Common.ToEnumValue<RulesTrxTypes, string>(bankRecord.TransType)
                        || EvtaNex.Shared.Common.ToEnumValue<RulesTrxTypes, byte>(masterRule.TransactionType) == RulesTrxTypes.All)
                    {
                        SelreRioRulesApplied appliedRule = null;
                        // ForEach keeps the last record returned, so an existing applied row is
                        // reused; only when none exists is a new one built for the current
                        // process.
                        EvtaNex.Shared.Common.ForEach(
                            EbrRulesApplieds.Get(Criteria.ConnClass, sqlConn, Criteria.CheckbookID, masterRule.ID, bankRecord.SEQNUMBR),
                            a => appliedRule = a);

                        if (appliedRule == null)
                        {
                            appliedRule = new SelreRioRulesApplied
                            {
                                BankRowID = bankRecord.SEQNUMBR,
                                CheckBookID = Criteria.CheckbookID,
                                ProcessID = _currentProcessID,
                                RuleID = masterRule.ID
                            };
                        }

                        EbrRulesApplieds.Write(appliedRule, Criteria.ConnClass, sqlConn);
                        yield return new Results { RowID = bankRecord.SEQNUMBR, ID = appliedRule.RuleID };
                    }
                    else
                    {
                        yield return new Results { RowID = -1 };
                    }
                }
            }

            // Because this is an iterator, the Indent above runs on first enumeration, and this
            // UnIndent runs only if the caller enumerates to the end.
            Logger.UnIndent(1);
        }
    }
}
