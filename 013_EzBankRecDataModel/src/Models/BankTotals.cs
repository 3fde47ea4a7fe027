/*
 * Computes four totals for an open reconciliation of one checkbook: outstanding and cleared
 * payments and deposits. GetTotals first requires an unreconciled master row, then maps the
 * payment and receipt CM transaction types to their type strings, and sums the imported bank
 * transactions whose trimmed type string matches. The rows are split by ReconStat and limited to
 * dates up to the cut-off. Results land in the inherited ReconTotals properties, and any failure
 * is logged and rethrown.
 */
namespace EzBankRec.DataModel.Models
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Reflection;

    using EzBankRec.Common.Descriptor;
    using EzBankRec.DataModel.Abstracts;
    using EzBankRec.DataModel.Controllers;

    using EvtaNex;
    using EvtaNex.Logging;
    using EvtaNex.Shared;

    /// <summary>
    /// Updates all the totals for the recon based upon 
    /// the large sql hit on bank tables
    /// </summary>
    public class BankTotals : ReconTotals
    {
        /// <summary>
        /// Update allt the totals 
        /// </summary>
        /// <param name="connClass">IConnection</param>
        /// <param name="sqlConn">SqlConnection</param>
        /// <param name="reconInfo">Recon</param>
        /// <param name="paymentTypes">PaymentTypes</param>
        /// <param name="receiptTypes">ReceiptTypes</param>
        /// <exception cref="System.ArgumentOutOfRangeException">reconInfo</exception>
        public void GetTotals(
            IConnection connClass,
            SqlConnection sqlConn,
            Reconciliation reconInfo,
            PaymentTypes paymentTypes,
            ReceiptTypes receiptTypes)
        {
            Logger.WriteLine(string.Format("Starting {0} in Class {1}", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // Stays zero unless a matching master row with Recond 0 is found; if several
                // match, the last one's RECONUM wins because ForEach overwrites it.
                decimal reconNum = new decimal();

                // get the current recnum for this checkbook
                CMReconciliationMaster
                    .Get(connClass, sqlConn, reconInfo.CheckBookID, reconInfo.ReconNumber)
                    .Where(r => r.Recond == 0)
                    .ToList()
                        .ForEach(r =>
                            {
                                reconNum = r.RECONUM;
                            });

                // Zero covers both no open master row and an open row whose RECONUM is itself 0;
                // either way nothing is summed.
                if (reconNum == 0)
                {
                    // we should never do recon updates for a reconciled recon
                    throw new ArgumentOutOfRangeException("reconInfo");
                }

                // Type strings are trimmed so padded values still join against the trimmed import
                // type strings below; each list reads the type table separately.
                List<string> paymentTrxTypes = BankRecTrxTypesMaster
                    .Get(connClass, sqlConn)
                    .Where(r => paymentTypes.TrxTypes.Contains(r.CMTrxType.ToEnumValue<CMTrxTypes, short>()))
                    .Select(r => r.TRXTYPESTRING.Trim()).ToList();

                List<string> depositTrxTypes = BankRecTrxTypesMaster
                    .Get(connClass, sqlConn)
                    .Where(r => receiptTypes.TrxTypes.Contains(r.CMTrxType.ToEnumValue<CMTrxTypes, short>()))
                    .Select(r => r.TRXTYPESTRING.Trim()).ToList();

                // The inner join keeps only imports whose type string is a payment type, so a type
                // string listed twice would count a row twice. Rows with ReconStat 0, a nonzero
                // amount and a date on or before the cut-off feed this total, which is 0 when no
                // row qualifies.
                this.OutstandingPayments =
                    BankRecTrxImportsWork
                    .Get(connClass, sqlConn, reconInfo.CheckBookID)
                    .Join(paymentTrxTypes, a => a.TRXTYPESTRING.Trim(), b => b.Trim(), (a, b) => new { Trxs = a, TypeStrings = b })
                    .Where(r => r.Trxs.ReconStat == 0 && r.Trxs.TRXAMNT != 0 && r.Trxs.TRXDATE <= reconInfo.CutOffDate)
                    .Sum(r => (decimal?)r.Trxs.TRXAMNT) ?? 0;

                // Deposits sum DepAmt rather than TRXAMNT and join on the receipt type strings,
                // with the same status and date filters.
                this.OutstandingDeposits =
                    BankRecTrxImportsWork
                    .Get(connClass, sqlConn, reconInfo.CheckBookID)
                    .Join(depositTrxTypes, a => a.TRXTYPESTRING.Trim(), b => b.Trim(), (a, b) => new { Trxs = a, TypeStrings = b })
                    .Where(r => r.Trxs.ReconStat == 0 && r.Trxs.DepAmt != 0 && r.Trxs.TRXDATE <= reconInfo.CutOffDate)
                    .Sum(r => (decimal?)r.Trxs.DepAmt) ?? 0;

                // Any nonzero ReconStat counts as cleared; a payment of 250 with ReconStat 1 dated
                // on the cut-off adds 250 here and nothing to OutstandingPayments.
                this.ClearedPayments =
                    BankRecTrxImportsWork
                    .Get(connClass, sqlConn, reconInfo.CheckBookID)
                    .Join(paymentTrxTypes, a => a.TRXTYPESTRING.Trim(), b => b.Trim(), (a, b) => new { Trxs = a, TypeStrings = b })
                    .Where(r => r.Trxs.ReconStat != 0 && r.Trxs.TRXAMNT != 0 && r.Trxs.TRXDATE <= reconInfo.CutOffDate)
                    .Sum(r => (decimal?)r.Trxs.TRXAMNT) ?? 0;

                this.ClearedDeposits =
                    BankRecTrxImportsWork
                    .Get(connClass, sqlConn, reconInfo.CheckBookID)
                    .Join(depositTrxTypes, a => a.TRXTYPESTRING.Trim(), b => b.Trim(), (a, b) => new { Trxs = a, TypeStrings = b })
                    .Where(r => r.Trxs.ReconStat != 0 && r.Trxs.DepAmt != 0 && r.Trxs.TRXDATE <= reconInfo.CutOffDate)
                    .Sum(r => (decimal?)r.Trxs.DepAmt) ?? 0;
            }
            catch (Exception ex)
            {
                // The bare throw after logging keeps the original stack trace for callers.
                Logger.WriteLineException(ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
    }
}
