/*
 * Checks and, where allowed, creates the database tables; holds the lifecycle helpers and
 * notification handlers of the data editor form. CheckTables runs before the editor is used. It
 * can create missing tables only when the connection user is SA; for any other user the table
 * check's exceptions propagate to the caller. RefreshAll reloads the grids and metrics in a fixed
 * order. HandleClose detaches every handler subscribed here, so notifications about company
 * switches, reconciliations and snapshots stop reaching a closed form. Most methods log their
 * start, then log and rethrow any exception. The Created and Snapshot_Removed handlers log the
 * error and do not rethrow it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Threading.Tasks;
using System.Transactions;
using System.Windows.Forms;
using EzBankRec.BAL;
using EzBankRec.Common.Descriptor;
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.Models;
using EzBankRec.EventArgz;
using EvtaNex;
using EvtaNex.AccountNumber;
using EvtaNex.Data;
using EvtaNex.Exceptions;
using EvtaNex.Logging;
using EvtaNex.Sql;
using EvtaNex.Validations;

namespace EzBankRec.PAL {
    public partial class DataEditorForm : Form, ICallingForm {
        /// <summary>
        /// Cast from a raw value because MessageBoxOptions has no named member for it; the constant
        /// is passed as the options argument of the table-creation prompt in CheckTables.
        /// </summary>
        private const MessageBoxOptions MessageBoxTopMost = (MessageBoxOptions)0x40000;

    #region Helpers

        private async Task<bool> CheckTables() {
            // The progress form is built and shown before the try, so the finally block can always
            // close and dispose it, including when the user declines table creation and the method
            // returns false.
            var progress = new ProgressForm(Assembly.GetExecutingAssembly());
            progress.SetIndeterminate(true);
            progress.ApplicationTitle = Messages.ApplicationTitle;
            progress.CopyrightDate = Messages.ApplicationCopyrightDate.Year.ToString();
            progress.Show();

            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try {
                // Despite its name, this holds the connection's User value, which decides below
                // whether missing tables may be created.
                var cookedConnectionString = Criteria.ConnClass.User;

                var tblChecker = new TableCheckerDataEditor();
                // The table list must be loaded before CheckTables or CreateTables can compare or
                // build anything.
                tblChecker.LoadTablesList();

                using (var sqlConn = SqlHelper.CreateSqlConnection(Criteria.ConnClass, true, false)) {
                    // The comparison trims and upper-cases the user, so " sa" and "Sa" also take
                    // the creation path.
                    if (cookedConnectionString.Trim().ToUpper() == "SA") {
                        var result = 0;

                        try {
                            progress.PercentCompleted(Messages.ProgressCheckingTables, 1);

                            // The check runs on a worker thread so the UI thread stays free to
                            // paint the progress form while it waits.
                            await Task.Run(() => tblChecker.CheckTables(Criteria.ConnClass, sqlConn, true, true));
                        } catch (TableMissingException) {
                            // A missing table is only recorded here; the prompt and creation
                            // happen after the catch so the dialog is not shown from inside an
                            // exception handler.
                            result = 1;
                        } catch (TableStructureException) {
                            throw;
                        } catch (Exception ex) {
                            Logger.WriteLineException(ex, "CheckTables");
                            throw;
                        }

                        if (result == 1) {
                            // Answering No leaves the tables as they are and makes the method
                            // return false rather than throw.
                            if (MessageBox.Show(Messages.TablesNeedToBeCreated, Messages.CaptionError, MessageBoxButtons.YesNo, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxTopMost) == DialogResult.No) {
                                return false;
                            }

                            progress.PercentCompleted(Messages.ProgressCreatingTables, 50);
                            await Task.Run(() => tblChecker.CreateTables(Criteria.ConnClass, sqlConn, true));
                        }
                    } else {
                        progress.PercentCompleted(Messages.ProgressCheckingTables, 50);

                        // For users other than SA there is no creation path: a
                        // TableMissingException propagates to the caller through the outer catch.
                        await Task.Run(() => tblChecker.CheckTables(Criteria.ConnClass, sqlConn, true, true));
                    }
                }

                return true;
            } catch (Exception ex) {
                Logger.WriteLineException(ex, "CheckTables");
                throw;
            } finally {
                progress.Quit();
                progress.Dispose();
            }
        }

        /// <summary>
        /// Returns false instead of throwing when Close fails, so callers can decide how to react;
        /// NotificationsManager_OnSwitchCompany turns false into an exception.
        /// </summary>
        private bool CloseForm(CompanySwitchedEventArgs e) {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try {
                Close();

                return true;
            } catch (Exception ex) {
                Logger.WriteLineException(ex, "CloseForm");
                return false;
            }
        }

        /// <summary>
        /// Keeps the year and month and replaces the day with that month's length: any day in April
        /// yields April 30, and a February date yields the 28th, or the 29th in a leap year.
        /// </summary>
        private DateTime EOM(DateTime highDate) {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try {
                var last = new DateTime(highDate.Year, highDate.Month, DateTime.DaysInMonth(highDate.Year, highDate.Month));
                return last;
            } catch (Exception ex) {
                Logger.WriteLineException(ex, "EOM");
                throw;
            }
        }

        private string GetAccountFormat() {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try {
                // Two connections are opened, one to the company database and one to the system
                // database, because the account framework is read from both; both are disposed
                // when the format string is returned.
                using (var glSql = SqlHelper.CreateSqlConnection(Criteria.ConnClass, Criteria.ConnClass.Database, true, false)) {
                    using (var sySql = SqlHelper.CreateSqlConnection(Criteria.ConnClass, Criteria.ConnClass.SysDatabase, true, false)) {
                        var acctFormat = AccountHelper.GetAccountFramework(glSql, sySql);

                        return acctFormat;
                    }
                }
            } catch (Exception ex) {
                Logger.WriteLineException(ex, "GetAccountFormat");
                throw;
            }
        }

        private void HandleClose() {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try {
                if (ParentFormObject != null) {
                    // Only slot 0 of the parent's handle array is reset, and only when it is set,
                    // so the parent no longer records this form as its open child.
                    if (ParentFormObject.ChildFormWindowHandle[0] != IntPtr.Zero) {
                        ParentFormObject.ChildFormWindowHandle[0] = new nint();
                    }
                }
            } catch (Exception ex) {
                Logger.WriteLineException(ex, "HandleClose");
                throw;
            } finally {
                // The unsubscriptions sit in finally so they run even if resetting the parent
                // handle throws.
                ReconciliationHandler.CheckBook_Reconciled -= CheckBook_Reconciled;
                ReconciliationHandler.SnapShot_Removed -= Snapshot_Removed;

                NotificationsManager.OnCheckBookRecon_Created -= NotificationsManager_OnCheckBookRecon_Created;
                NotificationsManager.OnCheckBookRecon_Deleted -= NotificationsManager_OnCheckBookRecon_Deleted;
                NotificationsManager.OnSwitchCompany -= NotificationsManager_OnSwitchCompany;
                NotificationsManager.OnCompanyRecon_Changed -= NotificationsManager_OnCompanyRecon_Changed;
            }
        }

        /// <summary>
        /// The steps run one after another and each awaits the previous one; the progress
        /// percentages rise 15, 25, 50, 75, 95 in that order.
        /// </summary>
        private async Task RefreshAll() {
            try {
                Progress("Refreshing Bank Data.... Please wait.", 15, true);
                await RefreshBankDataGridView();

                Progress("Refreshing Current Rules Data.... Please wait.", 25, true);
                await RefreshCurrentRulesGridView();

                Progress("Refreshing Applied Rules Data.... Please wait.", 50, true);
                await RefreshAppliedRulesGridView();

                Progress("Refreshing Preview Data.... Please wait.", 75, true);
                await RefreshPreviewDataGridView();

                Progress("Refreshing Bank Metrics.... Please wait.", 95, true);
                await GetBankTrxMetrics();
            } catch (Exception ex) {
                Logger.WriteLineException(ex, "RefreshAll");
                throw;
            } finally {
                // ProgressQuit runs on success and on failure, so the progress display is closed
                // even when a refresh throws.
                ProgressQuit(string.Empty);
            }
        }

        private void SetStatus(ProcessStatusTypes status) {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try {
                // Every bank transaction of the current checkbook gets the same status;
                // scope.Complete is reached only if every Write succeeds.
                using (var conn = Connectivity.BuildSqlConnection(Criteria.ConnClass, true, false)) {
                    using (var scope = LinqHelper.CreateTransactionScope(Criteria.ConnClass)) {
                        var txns = EbrBankTransactionsWork.Get(Criteria.ConnClass, conn, Criteria.CheckbookID);

                        foreach (var txn in txns) {
                            txn.ProcessStatus = (int)status;
                            EbrBankTransactionsWork.Write(Criteria.ConnClass, conn, txn);
                        }

                        scope.Complete();
                    }
                }
            } catch (Exception ex) {
                Logger.WriteLineException(ex, "SetStatus");
                throw;
            }
        }

    #endregion

    #region Rule Validation

        internal void clearErrorProviderObjects(Control parent) {
            // Only direct children are cleared; controls nested in containers keep their errors.
            // A snapshot of the children: Mono's ErrorProvider adds its icon to the parent's controls.
            foreach (Control ctl in System.Linq.Enumerable.ToList(System.Linq.Enumerable.Cast<Control>(parent.Controls))) {
                errorProvider1.SetError(ctl, string.Empty);
            }
        }

        private void ValidateForm() {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);
            try {
                // Validation consists only of the bank metrics check; its exceptions are logged
                // here and rethrown.
                ValidateBankMetics();
            } catch (Exception ex) {
                Logger.WriteLineException(ex, "ValidateForm");
                throw;
            }
        }

        #endregion

        #region Notifications

        private void CheckBook_Reconciled(object sender, CheckbookReconciledEventArgs e) {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try {
                Logger.WriteLine("Received Checkbook Reconciled notification");
                // The form closes on any checkbook-reconciled notification; the event arguments
                // are not inspected.
                Close();
            } catch (Exception ex) {
                Logger.WriteLineException(ex, "CheckBook_Reconciled");
                throw;
            }
        }

        private void NotificationsManager_OnCheckBookRecon_Created(object sender, CheckBookReconCreatedEventArgs e) {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try {
                // The checkbook IDs are compared trimmed and case-insensitively; the recon numbers
                // are compared exactly.
                var chkbook = (e.CheckBookID.ToUpper().Trim() == Criteria.CheckbookID.Trim().ToUpper());
                var recon = (e.ReconInfo.ReconNumber != Criteria.ReconClass.ReconNumber);

                if (chkbook && recon) {
                    // Handle a rare occurrence where the DEP id recon is different than what we currently have
                    // It will update our ReconNumber.
                    Criteria.ReconClass = e.ReconInfo;
                }
            } catch (Exception ex) {
                Logger.WriteLineException(ex, "NotificationsManager_OnCheckBookRecon_Created");

                // Errors are shown through the standard error message instead of being rethrown
                // from this event handler.
                EvtaNex.Shared.Common.StandardErrorMessage(ex, _testMode);
            }
        }

        private void NotificationsManager_OnCheckBookRecon_Deleted(object sender, CheckBookReconDeletedEventArgs e) {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try {
                // Deletion notifications are only logged; the form keeps running.
                Logger.WriteLine("This is just a stub method at this time.  Currently, the user has to manually delete the DEP as a safety precaution per design.");
            } catch (Exception ex) {
                Logger.WriteLineException(ex, "NotificationsManager_OnCheckBookRecon_Deleted");
                throw;
            }
        }

        private void NotificationsManager_OnCompanyRecon_Changed(object sender, CompanyChangedReconEventArgs e) {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try {
                Logger.WriteLine("Received CompanyRecon_Changed notification");

                // A null argument closes the form as well, since it cannot be matched to this
                // form's checkbook.
                if (e != null) {
                    // Not my Notification if Checkbook, and Recon Number Match.
                    if (e?.CheckBookID != Criteria?.CheckbookID || e?.ReconInfo?.ReconNumber != Criteria?.ReconClass?.ReconNumber) {
                        CloseForm(new CompanySwitchedEventArgs());
                    }
                } else {
                    CloseForm(new CompanySwitchedEventArgs());
                }
            } catch (Exception ex) {
                Logger.WriteLineException(ex, "NotificationsManager_OnCompanyRecon_Changed");
                throw;
            }
        }

        private void NotificationsManager_OnSwitchCompany(object sender, CompanySwitchedEventArgs e) {
            Logger.WriteLine($"{EvtaNex.Common.Descriptor.Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try {
                if (!CloseForm(e)) {
                    // The null-coalescing fallback keeps the exception message from being null if
                    // the resource string is missing.
                    throw new ApplicationException(Messages.ExceptionCloseForm ?? "");
                }
            } catch (Exception ex) {
                Logger.WriteLineException(ex, "NotificationsManager_OnSwitchCompany");
                throw;
            }
        }

    #endregion

        private void RemoveProcessRun(Guid processID) {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try {
                // Remove current data RelatedRecords
                ReconciliationHandler.RemoveRelatedData(Criteria.ConnClass, processID);

                RulesManager.InitRule();

                // Refresh parent data
                pbRefreshAll_Click(this, new EventArgs());
            } catch (Exception ex) {
                Logger.WriteLineException(ex, "RemoveProcessRun");
                throw;
            }
        }

        private void Snapshot_Removed(object sender, SnapShotRemovedEventArgs e) {
            Logger.WriteLine(Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType);

            try {
                Logger.WriteLine("Received snapshot removed notification");
            } catch (Exception ex) {
                // The exception is logged and swallowed, so a failure here never propagates out of
                // the event.
                Logger.WriteLineException(ex, "Snapshot_Removed");
            }
        }

        protected override void Dispose(bool disposing) {
            // Managed components are disposed only on an explicit Dispose (disposing is true); the
            // base class is disposed in both cases.
            if (disposing && components != null) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
