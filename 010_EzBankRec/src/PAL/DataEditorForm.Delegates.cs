/*
 * Declares the form's callback delegate types and loads summary figures for the selected
 * checkbook's bank transactions into the form. GetBankTrxMetrics opens a SQL connection from
 * Criteria and runs separate count, sum, minimum and maximum queries over
 * SelreRioBankTransactions. Rows are matched to Criteria.CheckbookID ignoring case and surrounding
 * spaces. It then writes the results into text boxes and date pickers and calls ValidateForm,
 * logging and rethrowing any failure.
 */
using EzBankRec.Common.Descriptor;
using EzBankRec.DataModel;
using EzBankRec.DataModel.Controllers;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using EvtaNex;
using EvtaNex.Logging;
using EvtaNex.Sql;

namespace EzBankRec.PAL
{
    public partial class DataEditorForm : Form, ICallingForm
    {
        public delegate void MessageDelegate(string value, int percentCompete, bool forceUpdate = false);
        public delegate void ProgressDelegate();
        public delegate void QuitDelegate(string message);
        private delegate bool CheckResults(System.Collections.Generic.IEnumerable<object> enumeration);
        public delegate void SetIndeterminantDelegate(bool value);
        async Task GetBankTrxMetrics()
        {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try
            {
                using (SqlConnection cnn = SqlHelper.CreateSqlConnection(Criteria.ConnClass, true, false))
                using (CompanyDataClassesDataContext dc = new CompanyDataClassesDataContext(cnn))
                {
                    int iCreditCount = 0;
                    int iDebitCount = 0;
                    decimal mCreditCount = 0;
                    decimal mDebitCount = 0;
                    // 1900-01-01 is the fallback shown in both date pickers when the checkbook has
                    // no transactions.
                    DateTime dLoDate = new DateTime(1900, 1, 1);
                    DateTime dHiDate = new DateTime(1900, 1, 1);

                    // A row counts as a debit or a credit when that amount is nonzero, so a row
                    // with both amounts nonzero is counted in both totals.
                    iDebitCount = dc.SelreRioBankTransactions.Count(r => r.DebitAmount != 0 && r.CheckBookID.ToUpper().Trim() == Criteria.CheckbookID.ToUpper().Trim());
                    iCreditCount = dc.SelreRioBankTransactions.Count(r => r.CreditAmount != 0 && r.CheckBookID.ToUpper().Trim() == Criteria.CheckbookID.ToUpper().Trim());
                    // Casting to decimal? lets the sum of an empty set come back as null instead
                    // of failing, and ?? then turns it into 0.
                    mDebitCount = dc.SelreRioBankTransactions.Where(r =>  r.CheckBookID.ToUpper().Trim() == Criteria.CheckbookID.ToUpper().Trim()).Select(r => r.DebitAmount).Sum(r => (decimal?)r) ?? 0;
                    mCreditCount = dc.SelreRioBankTransactions.Where(r => r.CheckBookID.ToUpper().Trim() == Criteria.CheckbookID.ToUpper().Trim()).Select(r => r.CreditAmount).Sum(r => (decimal?)r) ?? 0;
                    // The nullable cast works the same way for Min and Max, so no matching rows
                    // gives 1900-01-01 rather than an error.
                    dLoDate = dc.SelreRioBankTransactions.Where(r => r.CheckBookID.ToUpper().Trim() == Criteria.CheckbookID.ToUpper().Trim()).Select(r => r.TransactionDate).Min(r => (DateTime?)r) ?? new DateTime(1900, 1, 1);
                    dHiDate = dc.SelreRioBankTransactions.Where(r => r.CheckBookID.ToUpper().Trim() == Criteria.CheckbookID.ToUpper().Trim()).Select(r => r.TransactionDate).Max(r => (DateTime?)r) ?? new DateTime(1900, 1, 1);

                    // The section after the semicolon formats negatives, for example -1234.5 shows
                    // as "(1,234.50)".
                    txtTotalDebits.Text = mDebitCount.ToString("#,##0.00;(#,##0.00)");
                    txtTotalCredits.Text = mCreditCount.ToString("#,##0.00;(#,##0.00)");
                    dtLowDate.Value = dLoDate;
                    dtHighDate.Value = dHiDate;
                    txtDebitCount.Text = iDebitCount.ToString("#,##0;(#,##0)");
                    txtCreditCount.Text = iCreditCount.ToString("#,##0;(#,##0)");

                    // This runs after every field is filled so validation sees the new values.
                    ValidateForm();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "GetBankTrxMetrics");
                // A bare throw keeps the original stack trace, so the caller still receives the
                // exception after it is logged.
                throw;
            }
        }
    }
}
