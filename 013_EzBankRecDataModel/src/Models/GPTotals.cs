/*
 * Computes the totals for the current bank reconciliation. It first confirms that a reconciliation
 * master row with Recond 0 exists for the checkbook and reconciliation number. It then runs eight
 * separate queries, each calling BankRecTrxsWork.Get again and joining the result to either the
 * payment or the receipt type list. Rows are split by whether ClrdAmt is zero and by whether
 * TRXTYPE is below 101, and the sums and counts go into the inherited total properties. Any
 * exception is logged and rethrown.
 */
#region Using Directives

using EzBankRec.DataModel.Abstracts;
using EzBankRec.DataModel.Controllers;
using System;
using System.Linq;
using System.Reflection;
using System.Data.SqlClient;
using EvtaNex.Logging;
using EvtaNex.Shared;

#endregion Using Directives

namespace EzBankRec.DataModel.Models
{
    /// <summary>
    /// Totals class handles all calculations for totals for resolving the current Reconciliation.
    /// </summary>
    public class GPTotals : ReconTotals
    {
        #region .ctor;
        /// <summary>
        /// Constructor of GPTotals class.
        /// </summary>
        public GPTotals() { }
        /// <summary>
        /// Holds the number of rows that ClearedPayments sums. GetTotals takes the int from Count()
        /// and narrows it to short.
        /// </summary>
        public short ClearedDepositCount { get; set; }
        public short ClearedPaymentCount { get; set; }
         
        #endregion .ctor;

        #region GetTotals

        /// <summary>
        /// GetTotal method gets the totals for display in MDI form.
        /// </summary>
        public void GetTotals(EvtaNex.IConnection connClass, SqlConnection sqlConn, Reconciliation reconInfo, PaymentTypes paymentTypes, ReceiptTypes receiptTypes)
        {
            Logger.WriteLine($"Starting {MethodBase.GetCurrentMethod().Name} in Class {MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                decimal reconNum = decimal.Zero;
                // Each master row with Recond 0 overwrites reconNum, so the last match wins. If
                // none match, reconNum stays zero and the next check throws.
                CMReconciliationMaster.Get(connClass, sqlConn, reconInfo.CheckBookID, reconInfo.ReconNumber).Where(r => r.Recond == 0).ForEach(r => reconNum = r.RECONUM);
                if (reconNum == decimal.Zero)
                    throw new ArgumentOutOfRangeException(nameof(reconInfo));

                // Sums TRXAMNT for uncleared payment rows below type 101. For example, a 250
                // payment of a listed type with ClrdAmt 0 adds 250 here. Once ClrdAmt is nonzero,
                // the row counts toward ClearedPayments instead. The join emits one row per
                // matching list entry, so a type listed twice counts twice. The cast to decimal?
                // lets an empty result sum to null, which becomes 0.
                OutstandingPayments =
                (from wT in BankRecTrxsWork.Get(connClass, sqlConn, reconInfo.ReconNumber, reconInfo.CheckBookID)
                 join tytps in paymentTypes.TrxTypes on new
                 {
                     // Both keys are cast to Int16 so the anonymous key types match for the join.
                     a = (Int16)wT.TRXTYPE
                 } equals new
                 {
                     a = (Int16)tytps
                 }
                 select new { Trxs = wT, tTypes = tytps } into xGroup
                 where xGroup.Trxs.ClrdAmt == decimal.Zero && xGroup.Trxs.TRXAMNT != decimal.Zero && xGroup.Trxs.TRXTYPE < 101
                 select (decimal?)xGroup.Trxs.TRXAMNT).Sum() ?? 0;
                // Works like the payment query, but uses receipt types and DepAmt instead of
                // TRXAMNT.
                OutstandingDeposits
                    = (from wT in BankRecTrxsWork.Get(connClass, sqlConn, reconInfo.ReconNumber, reconInfo.CheckBookID)
                        join tytpr in receiptTypes.TrxTypes on new { a = wT.TRXTYPE } equals new { a = (Int16)tytpr }
                        select new { Trxs = wT, tTypes = tytpr } into address
                        where address.Trxs.ClrdAmt == decimal.Zero && address.Trxs.DepAmt != decimal.Zero && address.Trxs.TRXTYPE < 101
                        select (decimal?)address.Trxs.DepAmt).Sum() ?? 0;

                // Sums ClrdAmt rather than TRXAMNT, so this total reflects the amount actually
                // cleared.
                ClearedPayments
                    = (from wT in BankRecTrxsWork.Get(connClass, sqlConn, reconInfo.ReconNumber, reconInfo.CheckBookID)
                       join tytps in paymentTypes.TrxTypes on new { a = wT.TRXTYPE } equals new { a = (Int16)tytps }
                       select new { Trxs = wT, tTypes = tytps } into address
                       where address.Trxs.ClrdAmt != decimal.Zero && address.Trxs.TRXAMNT != decimal.Zero && address.Trxs.TRXTYPE < 101
                       select (decimal?)address.Trxs.ClrdAmt).Sum() ?? 0;
                // Uses the same filter as ClearedPayments but counts the rows instead of summing
                // them.
                ClearedPaymentCount
                    = (short)(from wT in BankRecTrxsWork.Get(connClass, sqlConn, reconInfo.ReconNumber, reconInfo.CheckBookID)
                       join tytps in paymentTypes.TrxTypes on new { a = wT.TRXTYPE } equals new { a = (Int16)tytps }
                       select new { Trxs = wT, tTypes = tytps } into address
                       where address.Trxs.ClrdAmt != decimal.Zero && address.Trxs.TRXAMNT != decimal.Zero && address.Trxs.TRXTYPE < 101
                       select (decimal?)address.Trxs.ClrdAmt).Count();
                // Uses the same filter as ClearedDeposits but counts the rows instead of summing
                // them.
                ClearedDepositCount
                    = (short)(from wT in BankRecTrxsWork.Get(connClass, sqlConn, reconInfo.ReconNumber, reconInfo.CheckBookID)
                       join tytpr in receiptTypes.TrxTypes on new { a = wT.TRXTYPE } equals new { a = (Int16)tytpr }
                       select new { Trxs = wT, tTypes = tytpr } into address
                       where address.Trxs.ClrdAmt != decimal.Zero && address.Trxs.DepAmt != decimal.Zero && address.Trxs.TRXTYPE < 101
                       select (decimal?)address.Trxs.ClrdAmt).Count();
                // Sums the cleared amount of receipt-typed rows below type 101 that have a nonzero
                // DepAmt.
                ClearedDeposits
                     = (from wT in BankRecTrxsWork.Get(connClass, sqlConn, reconInfo.ReconNumber, reconInfo.CheckBookID)
                        join tytpr in receiptTypes.TrxTypes on new { a = wT.TRXTYPE } equals new { a = (Int16)tytpr }
                        select new { Trxs = wT, tTypes = tytpr } into address
                        where address.Trxs.ClrdAmt != decimal.Zero && address.Trxs.DepAmt != decimal.Zero && address.Trxs.TRXTYPE < 101
                        select (decimal?)address.Trxs.ClrdAmt).Sum() ?? 0;

                // Types 101 and above are treated as adjustments. Only cleared rows are included,
                // and receipt types give increases.
                AdjustmentIncreases
                     = (from wT in BankRecTrxsWork.Get(connClass, sqlConn, reconInfo.ReconNumber, reconInfo.CheckBookID)
                        join tytpr in receiptTypes.TrxTypes on
                        new { a = wT.TRXTYPE } equals new { a = (Int16)tytpr }
                        select new { Trxs = wT, tTypes = tytpr } into address
                        where address.Trxs.ClrdAmt != decimal.Zero && address.Trxs.DepAmt != decimal.Zero && address.Trxs.TRXTYPE >= 101
                        select (decimal?)address.Trxs.ClrdAmt).Sum() ?? 0;
                // Sums cleared rows of payment types 101 and above to give the decreases.
                AdjustmentDecreases
                  = (from wT in BankRecTrxsWork.Get(connClass, sqlConn, reconInfo.ReconNumber, reconInfo.CheckBookID)
                     join tytps in paymentTypes.TrxTypes on
                     new { a = wT.TRXTYPE } equals new { a = (Int16)tytps }
                     select new { Trxs = wT, tTypes = tytps } into address
                     where address.Trxs.ClrdAmt != decimal.Zero && address.Trxs.TRXAMNT != decimal.Zero && address.Trxs.TRXTYPE >= 101
                     select (decimal?)address.Trxs.ClrdAmt).Sum() ?? 0;
            }
            catch (Exception ex)
            {
                // Properties assigned before the failure keep their new values, while later ones
                // keep their previous values. The bare throw preserves the original stack trace.
                Logger.WriteLineException(ex, "GetTotals");
                throw;
            }
        }
        #endregion GetTotals
    }
}
