/*
 * Links rows the user picked in two ListViews, a GP list and a bank list, under one shared link
 * ID, and can later check or undo those links. LinkRecords first calls GetBucketTotals, which
 * opens the shared SQL connection, takes the link ID and sums the deposits and payments of each
 * side into fields. Inside one transaction it then writes matching-temp rows and stamps the GP and
 * bank work records through MultiSidedLink or SingleSidedLink. ValidateLinkTotals and
 * AutoMatchLinkedItems read the link ID and totals left by that call. CheckLinkRecords repairs
 * links whose temp rows or work records no longer agree, and UnLinkRecords clears every record and
 * ListView row that carries a chosen link ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Transactions;
using System.Windows.Forms;
using EzBankRec.Common.Descriptor;
using EzBankRec.Common.Exceptions;
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.DAL;
using EzBankRec.DataModel.EventArgz;
using EzBankRec.DataModel.Models;
using EzBankRec.Extensions;
using System.Drawing;
using System.Data.SqlClient;
using System.ComponentModel;
using EvtaNex;
using EvtaNex.Shared;
using Logging = EvtaNex.Logging;
using Sql = EvtaNex.Sql;
using Shared = EvtaNex.Shared;

namespace EzBankRec.BAL
{
    /// <summary>
    /// Keeps the SQL connection, the reconciliation and the link ID and totals of the last
    /// LinkRecords call in fields. Later calls such as ValidateLinkTotals and AutoMatchLinkedItems
    /// act on that link until LinkRecords or CheckLinkRecords sets _linkId again.
    /// </summary>
    public class Linking : IDisposable
    {
        #region Private Member Variables

        /// <summary>
        /// Checkbook whose GP and bank work records are read and written. Only the constructors
        /// that take a checkbook ID set it.
        /// </summary>
        private readonly string _checkBookID;
        private readonly Connection _connection;
        private readonly Reconciliation _reconInfo;
        /// <summary>
        /// Connection that every link write goes through. The connection constructor creates one,
        /// and the overloads that take a SqlConnection then replace it with the caller's.
        /// </summary>
        private readonly SqlConnection _sqlConnection;
        /// <summary>
        /// Passed on unchanged to OnAutoAdjust handlers.
        /// </summary>
        private string _accountFormat;
        /// <summary>
        /// This field and the next three are set only by the obsolete constructors.
        /// </summary>
        private Color _color;
        private List<int> _gpColoredItems;
        private List<int> _bkColoredItems;
        private StatusBar _statusBar;
        /// <summary>
        /// Link ID of the current link. GetBucketTotals sets it for a new link, and
        /// CheckLinkRecords sets it once for each temp row it validates. Every temp and work record
        /// written during LinkRecords gets this value.
        /// </summary>
        private int _linkId;
        /// <summary>
        /// Keyed by the deposit and payment message tags. A new dictionary is built on each
        /// GetBucketTotals call.
        /// </summary>
        private Dictionary<string, decimal> _gpLinkTotals;
        private Dictionary<string, decimal> _bkLinkTotals;
        /// <summary>
        /// Scalar copies of the dictionary totals: GP deposits, GP payments, bank deposits and bank
        /// payments. The reconciled test and the public ValidateLinkTotals read these.
        /// </summary>
        private decimal _gpdepttl;
        private decimal _gpchkttl;
        private decimal _bkdepttl;
        private decimal _bkchkttl;

        #endregion

        /// <summary>
        /// Raised with a balance-mismatch text when the linked totals do not net out.
        /// </summary>
        [Description("Used to send notifications to listeners for status or other messages")]
        public event EventHandler<MessageAlertEventArg> OnMessageAlert;
        /// <summary>
        /// Raised when the user agrees to an adjustment. A handler gets the checkbook, both
        /// ListViews, both nets and the reconciliation.
        /// </summary>
        [Description("Used to send notifications to listeners to execute AutoAdjust Method")]
        public event EventHandler<AutoAdjustEventArgs> OnAutoAdjust;

        /// <summary>
        /// Null until GetBucketTotals has run for a link.
        /// </summary>
        public Dictionary<string, decimal> GPLinkTotals
        {
            get { return _gpLinkTotals; }
        }

        public Dictionary<string, decimal> BKLinkTotals
        {
            get { return _bkLinkTotals; }
        }

        #region Constructors

        /// <summary>
        /// Only logs. The connection, the SQL connection and the reconciliation stay unset, so this
        /// form suits only UnLinkRecords, which uses just its parameters.
        /// </summary>
        public Linking()
        {
            Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
        }

        /// <summary>
        /// The cast to the concrete Connection throws InvalidCastException for any other
        /// IConnection implementation. Every failure is logged and rethrown, so construction never
        /// half-succeeds silently.
        /// </summary>
        public Linking(IConnection connection)
            : this()
        {
            Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                if (connection == null)
                {
                    throw new ArgumentNullException("connection");
                }

                _connection = (Connection) connection;

                // The readonly field has no initialiser, so it is always empty here and this
                // always creates the connection. The true argument is passed through to SqlHelper
                // unchanged.
                if (_sqlConnection == null)
                {
                    _sqlConnection = Sql.SqlHelper.CreateSqlConnection(_connection, true);
                }
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex, ".ctor");
                throw;
            }
        }

        /// <summary>
        /// Checks run in this order: reconInfo, checkbookID, accountFormat. An empty checkbook ID
        /// or account format also throws ArgumentNullException, not ArgumentException.
        /// </summary>
        public Linking(IConnection connClass, string checkbookID, Reconciliation reconInfo, string accountFormat)
            : this(connClass)
        {
            Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                if (reconInfo == null)
                {
                    throw new ArgumentNullException("reconInfo");
                }
                if (string.IsNullOrEmpty(checkbookID))
                {
                    throw new ArgumentNullException("checkbookID");
                }
                if (string.IsNullOrEmpty(accountFormat))
                {
                    throw new ArgumentNullException("accountFormat");
                }

                _reconInfo = reconInfo;
                _checkBookID = checkbookID;
                _accountFormat = accountFormat;
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex, ".ctor");
                throw;
            }
        }

        /// <summary>
        /// The chained constructor first creates a SQL connection from connClass. This body then
        /// replaces it with sqlConn, so later writes go through the caller's connection.
        /// </summary>
        public Linking(IConnection connClass, SqlConnection sqlConn, string checkbookID, Reconciliation reconInfo, string accountFormat)
            : this(connClass, checkbookID, reconInfo, accountFormat)
        {
            Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                if (sqlConn == null)
                {
                    throw new ArgumentNullException("sqlConn");
                }

                _sqlConnection = sqlConn;
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex, ".ctor");
                throw;
            }
        }

        /// <summary>
        /// Clones the connection instead of casting it. The colored lists are cast to
        /// List&lt;int&gt;, so passing any other IList&lt;int&gt; implementation throws
        /// InvalidCastException.
        /// </summary>
        [Obsolete("Not ready for use yet.  Needs to handle the coloring, Automatch and status bar from the Old Code LinkRecords()")]
        public Linking(IConnection connClass, string checkbookID, IList<int> gpColoredList, IList<int> bkColoredList,
                       Color colorPickerColor, StatusBar statusBar, Reconciliation reconInfo, string accountFormat)
            : this(connClass)
        {
            Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                if (connClass == null)
                {
                    throw new ArgumentNullException("connClass");
                }
                if (gpColoredList == null)
                {
                    throw new ArgumentNullException("gpColoredList");
                }
                if (bkColoredList == null)
                {
                    throw new ArgumentNullException("bkColoredList");
                }
                if (reconInfo == null)
                {
                    throw new ArgumentNullException("reconInfo");
                }
                if (string.IsNullOrEmpty(checkbookID))
                {
                    throw new ArgumentNullException("checkbookID");
                }
                if (string.IsNullOrEmpty(accountFormat))
                {
                    throw new ArgumentNullException("accountFormat");
                }

                // Replaces the connection the chained constructor stored with a clone of it.
                _connection = (Connection) connClass.Clone();
                _gpColoredItems = (List<int>) gpColoredList;
                _bkColoredItems = (List<int>) bkColoredList;
                _color = colorPickerColor;
                _statusBar = statusBar;
                _accountFormat = accountFormat;
                _reconInfo = reconInfo;
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex, ".ctor");
                throw;
            }
        }

        /// <summary>
        /// Same as the obsolete constructor above, then swaps in the caller's SQL connection as the
        /// non-obsolete overload does.
        /// </summary>
        [Obsolete("Not ready for use yet.  Needs to handle the coloring, Automatch and status bar from the Old Code LinkRecords()")]
        public Linking(IConnection connClass, SqlConnection sqlConn, string checkbookID, IList<int> gpColoredList,
                       IList<int> bkColoredList, Color colorPickerColor, StatusBar statusBar, Reconciliation reconInfo, string accountFormat)
            : this(connClass, checkbookID, gpColoredList, bkColoredList, colorPickerColor, statusBar, reconInfo, accountFormat)
        {
            Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            try
            {
                if (sqlConn == null)
                {
                    throw new ArgumentNullException("sqlConn");
                }

                _sqlConnection = sqlConn;
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex, ".ctor");
                throw;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates one new link from the selected rows. When isBidirectionalLink is true, every GP
        /// row is linked against every bank row with no balance precondition. Otherwise each
        /// non-empty side is linked on its own, and its deposits must equal its payments first. All
        /// writes share one transaction scope, so a LinkingTotalException or a wrapped link
        /// exception leaves the database unchanged.
        /// </summary>
        public void LinkRecords(IEnumerable<ListViewItem> gpItems, IEnumerable<ListViewItem> bkItems, bool isBidirectionalLink)
        {
            Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // Must run first. It opens _sqlConnection and sets _linkId and the totals that
                // both branches below read.
                GetBucketTotals(gpItems, bkItems);

                try
                { 
                    // The scope's timeout is the connection's TimeOut value taken as minutes. For
                    // example, a TimeOut of 5 gives a five-minute scope.
                    using (TransactionScope ts = Sql.SqlHelper.BuildTransactionScope(_connection, TimeSpan.FromMinutes(_connection.TimeOut)))
                    {
                        // Enlisting makes the writes through _sqlConnection join this scope. This
                        // works because GetBucketTotals has already opened the connection.
                        _sqlConnection.EnlistTransaction(System.Transactions.Transaction.Current);
                        if (isBidirectionalLink)
                        {
                            MultiSidedLink(gpItems, bkItems);
                        }
                        else
                        {
                            // An empty side is skipped without a balance check. For example, GP
                            // rows with deposits 100 and payments 100 are linked. With deposits
                            // 100 and payments 60 the method throws before any GP write.
                            if (gpItems.Count() != 0)
                            {
                                if (_gpLinkTotals[Common.Descriptor.Messages.TagsDeposits] ==
                                    _gpLinkTotals[Common.Descriptor.Messages.TagsPayments])
                                {
                                    SingleSidedLink(Common.Descriptor.ListViewSelectionType.GPView, gpItems);
                                }
                                else
                                {
                                    // The exception carries the CheckbookID column texts of every
                                    // GP row, the BKSeqNum texts of every bank row and the link
                                    // ID, so the caller can show which selection failed.
                                    throw new LinkingTotalException(
                                        string.Format("{0}: {1} {2}: {3} {4} {5}: {6}",
                                                      Common.Descriptor.Messages.ExceptionLinkTotal,
                                                      Common.Descriptor.ListViewSelectionType.GPView,
                                                      Common.Descriptor.Messages.TagsDeposits,
                                                      _gpLinkTotals[Common.Descriptor.Messages.TagsDeposits],
                                                      Common.Descriptor.ListViewSelectionType.GPView,
                                                      Common.Descriptor.Messages.TagsPayments,
                                                      _gpLinkTotals[Common.Descriptor.Messages.TagsPayments]),
                                        null,
                                        gpItems.Select(
                                            r => r.SubItems[ColumnHeaderNames.CheckbookID.ToString()].Text).ToList(),
                                        bkItems.Select(r => r.SubItems[ColumnHeaderNames.BKSeqNum.ToString()].Text).
                                            ToList(),
                                        _linkId);
                                }
                            }

                            // This check runs after the GP side may already be written. Throwing
                            // here still undoes those writes, because ts.Complete is never
                            // reached.
                            if (bkItems.Count() != 0)
                            {
                                if (_bkLinkTotals[Common.Descriptor.Messages.TagsDeposits] ==
                                    _bkLinkTotals[Common.Descriptor.Messages.TagsPayments])
                                {
                                    SingleSidedLink(Common.Descriptor.ListViewSelectionType.BKView, bkItems);
                                }
                                else
                                {
                                    throw new LinkingTotalException(
                                        string.Format("{0}: {1} {2}: {3} {4} {5}: {6}",
                                                      Common.Descriptor.Messages.ExceptionLinkTotal,
                                                      Common.Descriptor.ListViewSelectionType.BKView,
                                                      Common.Descriptor.Messages.TagsDeposits,
                                                      _bkLinkTotals[Common.Descriptor.Messages.TagsDeposits],
                                                      Common.Descriptor.ListViewSelectionType.BKView,
                                                      Common.Descriptor.Messages.TagsPayments,
                                                      _bkLinkTotals[Common.Descriptor.Messages.TagsPayments]),
                                        null,
                                        gpItems.Select(
                                            r => r.SubItems[ColumnHeaderNames.CheckbookID.ToString()].Text).ToList(),
                                        bkItems.Select(r => r.SubItems[ColumnHeaderNames.BKSeqNum.ToString()].Text).
                                            ToList(),
                                        _linkId);
                                }
                            }
                        }

                        // Only reached when nothing above threw. Leaving the using block without
                        // this call rolls back every temp and work record written for the link.
                        ts.Complete();                      
                    }
                }
                catch (Exception ex)
                {
                    Logging.Logger.WriteLineException(ex, "LinkRecords");
                    throw;
                }
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex, "LinkRecords");
                throw;
            }
        }

        /// <summary>
        /// Checks the rows of the chosen list or lists whose link column equals _linkId, which is
        /// the link from the last LinkRecords call. Enum values other than the three cases do
        /// nothing. The method returns false whatever rows were checked.
        /// </summary>
        public bool AutoMatchLinkedItems(Common.Descriptor.WhichListViewTypes whichListView,
                                         IEnumerable<ListViewItem> gpItems, IEnumerable<ListViewItem> bkItems)
        {
            Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                switch (whichListView)
                {
                    case Common.Descriptor.WhichListViewTypes.Both:
                        CheckMarkLinkedItems(gpItems, true);
                        CheckMarkLinkedItems(bkItems, true);
                        break;

                    case Common.Descriptor.WhichListViewTypes.GP:
                        CheckMarkLinkedItems(gpItems, true);
                        break;

                    case Common.Descriptor.WhichListViewTypes.Bank:
                        CheckMarkLinkedItems(bkItems, true);
                        break;
                }
                return false;
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex, "AutoMatchLinkedItems");
                throw;
            }
        }

        /// <summary>
        /// Reconciles matching-temp rows with the GP and bank work records for one reconciliation.
        /// It finds links whose records are missing, resets records whose partner vanished, resets
        /// records still carrying a link ID with no temp row, and then re-checks the balance of
        /// each remaining temp row. The findings become PublicExceptions that are shown and
        /// returned. Writes go through the DataManager with no transaction scope, so each reset
        /// stands on its own.
        /// </summary>
        public EvtaNex.Exceptions.PublicAggregateExeception CheckLinkRecords(IConnection connClass, string checkbookID, decimal reconNumber)
        {
            Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            
            try
            {
                // Collects one exception per report message. Both the dialog and the returned
                // aggregate use this list.
                List<EvtaNex.Exceptions.PublicException> ex = new List<EvtaNex.Exceptions.PublicException>();
                // Temp rows deleted here. Every entry is added with GridViewID Both.
                List<LinkedItemProperties> bkLinksRemoved = new List<LinkedItemProperties>();
                // Work records, GP or bank, whose link fields were reset and written back.
                List<LinkedItemProperties> gpLinkResets = new List<LinkedItemProperties>();
                // Links or sides whose records could not be found. A Both entry means the temp row
                // for the link was missing.
                List<LinkedItemProperties> linkedItems = new List<LinkedItemProperties>();
                // Temp rows whose GP and bank nets differ after the cleanup. ItemIndex carries the
                // bank sequence number.
                List<LinkedItemProperties> linkedItemsBalErrors = new List<LinkedItemProperties>();

                string message;

                using (DataManager dm = new DataManager(connClass))
                {
                    // The temp rows are materialised with ToList before the loop, so deleting rows
                    // inside it does not disturb the enumeration.
                    foreach (var twO_BankTrxMatchingTemp in dm.GetTrxMatchingTemp(reconNumber).ToList())
                    {
                        // When the GP record is gone, the link is reported for the GP side and the
                        // bank side is examined next.
                        if (dm.GetGPBankTrxsRecWork(checkbookID, twO_BankTrxMatchingTemp.GPSequenceNumber).Count() == 0)
                        {
                            linkedItems.Add(new LinkedItemProperties()
                                                {
                                                    LinkID = twO_BankTrxMatchingTemp.LinkID,
                                                    GridViewID = ListViewSelectionType.GPView,
                                                    SequenceNumber = twO_BankTrxMatchingTemp.GPSequenceNumber
                                                });

                            // If the bank record is also gone, both sides are reported. Otherwise
                            // every matching bank record is reset to unlinked and written back.
                            if (dm.GetBankImportsWork(checkbookID, (int)twO_BankTrxMatchingTemp.BankSequenceNumber).Count() == 0)
                            {
                                linkedItems.Add(new LinkedItemProperties()
                                                    {
                                                        LinkID = twO_BankTrxMatchingTemp.LinkID,
                                                        GridViewID = ListViewSelectionType.BKView,
                                                        SequenceNumber = twO_BankTrxMatchingTemp.BankSequenceNumber
                                                    });
                            }
                            else
                            {
                                foreach (var twO_BankTrxImport in dm.GetBankImportsWork(checkbookID, (int)twO_BankTrxMatchingTemp.BankSequenceNumber).ToList())
                                {
                                    ResetBankLinkFields(twO_BankTrxImport);

                                    dm.WriteBankImportsWork(twO_BankTrxImport);

                                    gpLinkResets.Add(new LinkedItemProperties()
                                                         {
                                                             LinkID = twO_BankTrxMatchingTemp.LinkID,
                                                             GridViewID = ListViewSelectionType.BKView,
                                                             SequenceNumber = twO_BankTrxMatchingTemp.BankSequenceNumber
                                                         });
                                }
                            }

                            // A bank-side entry for this link and sequence exists only when the
                            // bank record was missing. So the temp row is deleted when the bank
                            // record was found and just reset. When both records are missing, the
                            // row is kept and only reported.
                            if (linkedItems.Where(r => 
                                r.GridViewID == ListViewSelectionType.BKView && 
                                r.LinkID == twO_BankTrxMatchingTemp.LinkID && 
                                r.SequenceNumber == twO_BankTrxMatchingTemp.BankSequenceNumber).Count() == 0)
                            {
                                dm.DeleteTrxMatchingTemp(twO_BankTrxMatchingTemp);

                                bkLinksRemoved.Add(
                                    new LinkedItemProperties()
                                        {
                                            LinkID = twO_BankTrxMatchingTemp.LinkID,
                                            GridViewID = ListViewSelectionType.Both
                                        });
                            }
                        }

                        // Mirrors the block above from the bank side. It runs for every temp row
                        // with a non-zero bank sequence, including rows the GP block already
                        // handled.
                        if (twO_BankTrxMatchingTemp.BankSequenceNumber != 0.0m)
                        {
                            // The first condition skips bank sides already reported for this link
                            // and sequence, so no report entry is duplicated.
                            if (linkedItems.Where(r =>
                                r.GridViewID == ListViewSelectionType.BKView &&
                                r.LinkID == twO_BankTrxMatchingTemp.LinkID &&
                                r.SequenceNumber == twO_BankTrxMatchingTemp.BankSequenceNumber).Count() == 0
                                && dm.GetBankImportsWork(checkbookID, (int)twO_BankTrxMatchingTemp.BankSequenceNumber).Count() == 0)
                            {
                                linkedItems.Add(new LinkedItemProperties()
                                                    {
                                                        LinkID = twO_BankTrxMatchingTemp.LinkID,
                                                        GridViewID = ListViewSelectionType.BKView,
                                                        SequenceNumber = twO_BankTrxMatchingTemp.BankSequenceNumber
                                                    });

                                // The GP sequence is cast through int here, which drops any
                                // fraction before the lookup. The reset loop below uses the value
                                // uncast.
                                if (dm.GetGPBankTrxsRecWork(checkbookID, (decimal)(int)twO_BankTrxMatchingTemp.GPSequenceNumber).Count() == 0)
                                {
                                    linkedItems.Add(new LinkedItemProperties()
                                                        {
                                                            LinkID = twO_BankTrxMatchingTemp.LinkID,
                                                            GridViewID = ListViewSelectionType.GPView,
                                                            SequenceNumber = twO_BankTrxMatchingTemp.GPSequenceNumber
                                                        });
                                }
                                else
                                {
                                    // The bank record is gone but the GP record exists, so each
                                    // matching GP record loses its link fields and is written
                                    // back.
                                    foreach (var twO_BankTrxRec in dm.GetGPBankTrxsRecWork(checkbookID, twO_BankTrxMatchingTemp.GPSequenceNumber).ToList())
                                    {
                                        ResetGPLinkFields(twO_BankTrxRec);

                                        dm.WriteGPTrxsRecWork(twO_BankTrxRec);

                                        gpLinkResets.Add(
                                            new LinkedItemProperties()
                                                {
                                                    LinkID = twO_BankTrxMatchingTemp.LinkID,
                                                    GridViewID =
                                                        ListViewSelectionType.GPView,
                                                    SequenceNumber = twO_BankTrxMatchingTemp.GPSequenceNumber
                                                });
                                    }
                                }

                                // Deleted only when the GP side was not reported missing, that is,
                                // when the GP record was found and reset.
                                if (linkedItems.Where(
                                        r =>
                                        r.GridViewID == ListViewSelectionType.GPView &&
                                        r.LinkID == twO_BankTrxMatchingTemp.LinkID &&
                                        r.SequenceNumber == twO_BankTrxMatchingTemp.GPSequenceNumber).Count() == 0)
                                {
                                    dm.DeleteTrxMatchingTemp(twO_BankTrxMatchingTemp);

                                    bkLinksRemoved.Add(
                                        new LinkedItemProperties()
                                            {
                                                LinkID = twO_BankTrxMatchingTemp.LinkID,
                                                GridViewID = ListViewSelectionType.Both
                                            });
                                }
                            }
                        }
                    }

                    // Second pass over GP work records that still carry a link ID for this
                    // reconciliation but have no temp row. Each one is reported as a whole missing
                    // link and then reset.
                    foreach (var twO_BankTrxRec in
                        dm.GetGPTrxsRecWorkLinks(checkbookID, reconNumber).ToList())
                    {
                        if (
                            dm.GetTrxMatchingTemp(reconNumber, twO_BankTrxRec.LinkID).Count() == 0)
                        {
                            linkedItems.Add(new LinkedItemProperties()
                                                {
                                                    LinkID = twO_BankTrxRec.LinkID,
                                                    GridViewID = ListViewSelectionType.Both
                                                });

                            // Captured before the reset, because ResetGPLinkFields sets LinkID to
                            // 0 and the report needs the original value.
                            int linkId = twO_BankTrxRec.LinkID;

                            ResetGPLinkFields(twO_BankTrxRec);
                            dm.WriteGPTrxsRecWork(twO_BankTrxRec);

                            gpLinkResets.Add(new LinkedItemProperties()
                                                 {
                                                     LinkID = linkId,
                                                     GridViewID = ListViewSelectionType.GPView,
                                                     SequenceNumber = twO_BankTrxRec.CMRECNUM
                                                 });
                        }
                    }

                    // Same pass for bank work records. This lookup takes no reconciliation number.
                    // Links the GP pass already reported as Both are skipped, so a link with
                    // orphans on both sides yields one Both entry.
                    foreach (var bkWorkRecord in dm.GetBankImportsWorkLinks(checkbookID).ToList())
                    {
                        if (linkedItems.Where(r => r.LinkID == bkWorkRecord.LinkID && r.GridViewID == ListViewSelectionType.Both).Count() == 0 && dm.GetTrxMatchingTemp(reconNumber, bkWorkRecord.LinkID).Count() == 0)
                        {
                            linkedItems.Add(new LinkedItemProperties()
                                                {
                                                    LinkID = bkWorkRecord.LinkID,
                                                    GridViewID = ListViewSelectionType.Both
                                                });

                            // Captured before ResetBankLinkFields sets LinkID to 0.
                            int linkId = bkWorkRecord.LinkID;

                            ResetBankLinkFields(bkWorkRecord);
                            dm.WriteBankImportsWork(bkWorkRecord);

                            gpLinkResets.Add(new LinkedItemProperties()
                                                 {
                                                     LinkID = linkId,
                                                     GridViewID = ListViewSelectionType.BKView,
                                                     SequenceNumber = bkWorkRecord.SEQNUMBR
                                                 });
                        }
                    }

                    // ValidateLinkTotals reads through _sqlConnection, not the DataManager, so
                    // that connection must be open and on the right database.
                    if (_sqlConnection.State != ConnectionState.Open)
                    {
                        _sqlConnection.Open();
                        _sqlConnection.ChangeDatabase(_connection.Database);
                    }

                    // The temp rows are re-read after the deletions above. Each row sets _linkId
                    // and is checked, so a link with three temp rows that does not balance is
                    // reported three times.
                    foreach (var twO_BankTrxMatchingTemp in dm.GetTrxMatchingTemp(reconNumber).ToList())
                    {
                        _linkId = twO_BankTrxMatchingTemp.LinkID;
                        if (!ValidateLinkTotals())
                        {
                            linkedItemsBalErrors.Add(new LinkedItemProperties()
                                                         {
                                                             LinkID = twO_BankTrxMatchingTemp.LinkID,
                                                             SequenceNumber = twO_BankTrxMatchingTemp.GPSequenceNumber,
                                                             ItemIndex = (int)twO_BankTrxMatchingTemp.BankSequenceNumber
                                                         });
                        }
                    }
                }

                message = string.Empty;

                // Each missing item becomes its own exception. The message is rebuilt from scratch
                // for each item, so messages do not run together.
                foreach (var item in linkedItems)
                {
                    message = string.Format("For Link ID: {0}", item.LinkID);
                    switch (item.GridViewID)
                    {
                        case ListViewSelectionType.Both:
                            message += "\t" + Common.Descriptor.Messages.ExceptionLinkMissing + "  " + Common.Descriptor.Messages.ExceptionRelatedGPnBKRecLinkReset;
                            break;
                        case ListViewSelectionType.GPView:
                            message += "\t" + string.Format(Common.Descriptor.Messages.ExceptionLinkExpectedForGPCMRecNum, item.SequenceNumber);
                            break;
                        case ListViewSelectionType.BKView:
                            message += "\t" + string.Format(Common.Descriptor.Messages.ExceptionLinkExpectedForBKSeqNum, item.SequenceNumber);
                            break;
                    }

                    message += "\r\n";

                    ex.Add(new EvtaNex.Exceptions.PublicException(message));
                }

                // Every entry in bkLinksRemoved was added as Both, so each message here takes the
                // all-removed text.
                foreach (var item in bkLinksRemoved)
                {
                    message = string.Format("{0} {1}", Common.Descriptor.Messages.ForLinkID, item.LinkID);
                    switch (item.GridViewID)
                    {
                        case ListViewSelectionType.Both:
                            message += "\t" + string.Format(Common.Descriptor.Messages.ExceptionLinkAllRemoved, item.LinkID);
                            break;
                        case ListViewSelectionType.GPView:
                            message += "\t" + string.Format(Common.Descriptor.Messages.ExceptionLinkGPRemoved, item.SequenceNumber);
                            break;
                        case ListViewSelectionType.BKView:
                            message += "\t" + string.Format(Common.Descriptor.Messages.ExceptionLinkBKRemoved, item.SequenceNumber);
                            break;
                    }

                    message += "\r\n";

                    ex.Add(new EvtaNex.Exceptions.PublicException(message));
                }

                // All resets share one message under one heading. It is added only when at least
                // one reset happened.
                message = Common.Descriptor.Messages.ExceptionLinksReset + "\r\n";

                foreach (var item in gpLinkResets)
                {
                    switch (item.GridViewID)
                    {
                        case ListViewSelectionType.Both:
                            message += "\t" + Common.Descriptor.Messages.ExceptionLinkReset;
                            break;
                        case ListViewSelectionType.GPView:
                            // The GP and bank formats each take the link ID and the sequence
                            // number.
                            message += string.Format(Common.Descriptor.Messages.ExceptionLinkForGPCMRecNumReset, item.LinkID,
                                                     item.SequenceNumber);
                            break;
                        case ListViewSelectionType.BKView:
                            message += string.Format(Common.Descriptor.Messages.ExceptionLinkForForBKSeqNumReset, item.LinkID,
                                                     item.SequenceNumber);
                            break;
                    }

                    message += "\r\n";
                }

                if (gpLinkResets.Count() != 0)
                {
                    ex.Add(new EvtaNex.Exceptions.PublicException(message));
                }

                // Each balance error adds a line in the form link ID, GP record number, bank
                // sequence. The block becomes one exception only when the list is non-empty.
                message = Common.Descriptor.Messages.ExceptionLinkBadTotals + "\r\n";

                foreach (var item in linkedItemsBalErrors)
                {
                    message += string.Format("\t{0} - GP CMRecnum: {1}, Bank Seqnumber: {2}", item.LinkID, item.SequenceNumber, item.ItemIndex);
                    message += "\r\n";
                }

                if (linkedItemsBalErrors.Count() != 0)
                {
                    ex.Add(new EvtaNex.Exceptions.PublicException(message));
                }

                // The same list goes to ShowErrorDialog and into the returned aggregate, so the
                // caller receives what the user was shown.
                ex.ShowErrorDialog();

                return new EvtaNex.Exceptions.PublicAggregateExeception(ex);
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex, "CheckLinkRecords");
                throw;
            }
        }

        /// <summary>
        /// Formats the instance's properties through the shared helper.
        /// </summary>
        public override string ToString()
        {
            return Shared.Common.PropertiesToString(this);
        }

        /// <summary>
        /// Removes whole links chosen by selecting rows in either list. It uses only its parameters
        /// and static helpers, so it works on an instance from the parameterless constructor. It
        /// runs on its own SQL connection and transaction, and the database and ListView rows are
        /// changed only inside that scope.
        /// </summary>
        public void UnLinkRecords(IConnection connection, ref ListView gpListView, ref ListView bklistView,
                                  string checkbookID)
        {
            Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            
            try
            {
                Connection connClass = (Connection)connection;
                ListView.SelectedListViewItemCollection selectedGPViewItems = gpListView.SelectedItems;
                ListView.SelectedListViewItemCollection selectedBKViewItems = bklistView.SelectedItems;

                if (gpListView == null)
                {
                    throw new ArgumentNullException("gpListView");
                }

                if (bklistView == null)
                {
                    throw new ArgumentNullException("bklistView");
                }

                if (string.IsNullOrEmpty(checkbookID))
                {
                    throw new ArgumentNullException("checkbookID");
                }

                // At least one row must be selected in either list. Only the selection of the
                // focused list is read below, however.
                if ((selectedGPViewItems.Count == 0) && (selectedBKViewItems.Count == 0))
                {
                    throw new ApplicationException(Common.Descriptor.Messages.ExceptionMustSelectAtLeasetOneRecord);
                }

                List<LinkedItemProperties> linkedItems = new List<LinkedItemProperties>();

                // Focus decides which list's selection is used. When the GP list is not focused,
                // the bank selection is read, even if the bank list has no selected rows.
                if (gpListView.Focused)
                {
                    linkedItems = (from ListViewItem r in gpListView.SelectedItems
                        select new LinkedItemProperties()
                                   {
                                       GridViewID = ListViewSelectionType.GPView,
                                       ItemIndex = r.Index,
                                       LinkID =
                                           r.SubItems[ColumnHeaderNames.BTXLID.ToString()].Text.ToInt(),
                                       SequenceNumber =
                                           r.SubItems[ColumnHeaderNames.CheckbookID.ToString()].Text.ToDecimal(),
                                       TrxType =
                                           r.SubItems[ColumnHeaderNames.TrxType.ToString()].Text
                                   }).ToList();
                }
                else
                {
                    linkedItems = (from ListViewItem r in bklistView.SelectedItems
                        select new LinkedItemProperties()
                                   {
                                       GridViewID = ListViewSelectionType.GPView,
                                       ItemIndex = r.Index,
                                       LinkID =
                                           r.SubItems[ColumnHeaderNames.BTXLID.ToString()].Text.ToInt(),
                                       SequenceNumber =
                                           r.SubItems[ColumnHeaderNames.BKSeqNum.ToString()].Text.ToDecimal(),
                                       TrxType = r.SubItems[ColumnHeaderNames.TrxType.ToString()].Text
                                   }).ToList();
                }

                // Distinct means a link spanning several selected rows is processed once. For
                // example, rows with link IDs 7, 7 and 9 give [7, 9]. IsEmpty receives the
                // no-items message for the case where no link IDs were found.
                var linkIDList = linkedItems.Select(r => r.LinkID).Distinct().IsEmpty(Common.Descriptor.Messages.ExceptionNoItemsSelectedBothSides).ToList();

                // A connection separate from _sqlConnection. It is opened and switched to the
                // configured database before being enlisted in the scope below.
                using (SqlConnection sqlConn = Sql.SqlHelper.CreateSqlConnection(connClass, true))
                {
                    sqlConn.Open();
                    sqlConn.ChangeDatabase(connClass.Database);

                    using (TransactionScope ts = Sql.SqlHelper.BuildTransactionScope(connClass))
                    {
                        sqlConn.EnlistTransaction(System.Transactions.Transaction.Current);
                        CM20500 reconMasterRecord = null;

                        // If several master records come back, the ForEach keeps the last one. Its
                        // RECONUM selects the temp and work rows for every link below.
                        CMReconciliationMaster
                            .Get(connClass, sqlConn, checkbookID, false)
                            .IsEmpty("Checkboook: " + checkbookID)
                            .ForEach(r => reconMasterRecord = r);

                        // For each link, the order is fixed: first reset the records named by its
                        // temp rows, then any leftover GP and bank records still carrying the
                        // link, and last delete its temp rows.
                        foreach (var linkid in linkIDList)
                        {
                            // Each temp row names one GP and one bank sequence, and both are
                            // cleared. DeleteBankLinks also receives the full selection, which it
                            // uses to clear list rows.
                            foreach (var item in BankRecTrxMatchingTemp.Get(connClass, sqlConn, (int)reconMasterRecord.RECONUM, linkid).ToList())
                            {
                                DeletGPLinks(gpListView, checkbookID, connClass, sqlConn, reconMasterRecord, linkid,
                                             item.GPSequenceNumber);
                                DeleteBankLinks(bklistView, checkbookID, connClass, linkedItems, sqlConn,
                                                item.BankSequenceNumber);
                            }

                            // Catches GP work records that carry the link ID but are not named by
                            // any temp row.
                            List<decimal> gpSequences = new List<decimal>();

                            BankRecTrxsWork
                                .Get(connClass, sqlConn, checkbookID, (int)reconMasterRecord.RECONUM, linkid)
                                .IsEmpty(false)
                                .ForEach(r => gpSequences.Add(r.CMRECNUM));

                            foreach (var gpSequence in gpSequences)
                            {
                                DeletGPLinks(gpListView, checkbookID, connClass, sqlConn, reconMasterRecord, linkid, gpSequence);
                            }

                            // Same sweep for bank import records, looked up by link ID through the
                            // decimal overload.
                            List<decimal> bkSequence = new List<decimal>();

                            BankRecTrxImportsWork
                                .Get(connClass, sqlConn, checkbookID, (decimal)linkid)
                                .IsEmpty(false)
                                .ForEach(r => bkSequence.Add(r.SEQNUMBR));

                            foreach (var seqnum in bkSequence)
                            {
                                DeleteBankLinks(bklistView, checkbookID, connClass, linkedItems, sqlConn, seqnum);
                            }

                            // Deletes every temp row for the link in this reconciliation once no
                            // record refers to it.
                            BankRecTrxMatchingTemp.Delete(connClass, sqlConn, linkid, (int)reconMasterRecord.RECONUM);
                        }
                        // Without this call, every reset and deletion above is rolled back when
                        // the scope ends.
                        ts.Complete();
                    }
                }
            }
            catch(Exception ex)
            {
                Logging.Logger.WriteLineException(ex, "UnLinkRecords");
                throw;
            }
        }

        /// <summary>
        /// Looks up the bank record by sequence number, which is truncated to int. If several come
        /// back, the last one is kept. If none is found, nothing changes, including the list.
        /// Otherwise the record is reset and written, and every bank row whose link ID matches any
        /// of the passed links is cleared, not just the row for this sequence.
        /// </summary>
        private static void DeleteBankLinks(ListView bklistView, string checkbookID,
                                            Connection connClass, List<LinkedItemProperties> links,
                                            SqlConnection sqlConn, decimal sequenceNumber)
        {
            TWO_BankTrxImports_WORK bkRecord = null;
            BankRecTrxImportsWork
                .Get(connClass, sqlConn, checkbookID, (int) sequenceNumber)
                .IsEmpty(false)
                .ForEach(r => bkRecord = r);

            if (bkRecord != null)
            {
                ResetBankLinkFields(bkRecord);
                BankRecTrxImportsWork.Write(connClass, sqlConn, bkRecord);

                foreach (ListViewItem bk in bklistView.Items.Cast<ListViewItem>().Where(r =>
                                                                                        links.Select(l => l.LinkID).
                                                                                            Contains(
                                                                                                r.SubItems[
                                                                                                    ColumnHeaderNames.
                                                                                                        BTXLID.
                                                                                                        ToString()].Text.
                                                                                                    ToInt())))
                {
                    // Setting the text to "0" means the row parses to link 0 afterwards and no
                    // longer matches the removed link. The row is also unchecked and given image
                    // 1.
                    bk.SubItems[ColumnHeaderNames.BTXLID.ToString()].Text = "0";
                    bk.Checked = false;
                    bk.ImageIndex = 1;
                }
            }
        }

        #endregion

        #region Private Misc Methods

        /// <summary>
        /// Prepares a new link. It rejects null item lists, opens the shared connection and takes
        /// the link ID from BankRecTrxMatchingTemp.Max for this reconciliation. It then sums the
        /// GPAmount column as deposits and the ChkAmount column as payments for each side. For
        /// example, GP rows (100, 0) and (0, 40) give deposits 100 and payments 40.
        /// </summary>
        private void GetBucketTotals(IEnumerable<ListViewItem> gpItems, IEnumerable<ListViewItem> bkItems)
        {
            Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            
            try
            {
                if (gpItems == null)
                {
                    throw new ArgumentNullException("gpItems");
                }

                if (bkItems == null)
                {
                    throw new ArgumentNullException("bkItems");
                }

                SqlConnection sqlConn = _sqlConnection;

                if (sqlConn.State != ConnectionState.Open)
                {
                    sqlConn.Open();
                }
                // Runs on every call, so a connection that was already open is also pointed at the
                // configured database.
                sqlConn.ChangeDatabase(_connection.Database);

                _linkId = BankRecTrxMatchingTemp.Max(_connection, sqlConn, _reconInfo.ReconNumber);

                // New dictionaries on each call, so the Add calls below never meet an existing
                // key.
                _gpLinkTotals = new Dictionary<string, decimal>();
                _bkLinkTotals = new Dictionary<string, decimal>();

                _gpLinkTotals.Add(Common.Descriptor.Messages.TagDeposits,
                                  gpItems.Select(
                                      r => r.SubItems[ColumnHeaderNames.GPAmount.ToString()].Text.ToDecimal()).Sum());
                _gpLinkTotals.Add(Common.Descriptor.Messages.TagsPayments,
                                  gpItems.Select(
                                      r => r.SubItems[ColumnHeaderNames.ChkAmount.ToString()].Text.ToDecimal()).Sum());
                _bkLinkTotals.Add(Common.Descriptor.Messages.TagDeposits,
                                  bkItems.Select(
                                      r => r.SubItems[ColumnHeaderNames.GPAmount.ToString()].Text.ToDecimal()).Sum());
                _bkLinkTotals.Add(Common.Descriptor.Messages.TagsPayments,
                                  bkItems.Select(
                                      r => r.SubItems[ColumnHeaderNames.ChkAmount.ToString()].Text.ToDecimal()).Sum());

                // Copies the four sums into the scalar fields that MultiSidedLink, SingleSidedLink
                // and the public ValidateLinkTotals read.
                _gpLinkTotals.TryGetValue(Common.Descriptor.Messages.TagDeposits, out _gpdepttl);
                _gpLinkTotals.TryGetValue(Common.Descriptor.Messages.TagsPayments, out _gpchkttl);
                _bkLinkTotals.TryGetValue(Common.Descriptor.Messages.TagDeposits, out _bkdepttl);
                _bkLinkTotals.TryGetValue(Common.Descriptor.Messages.TagsPayments, out _bkchkttl);
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex, "GetBucketTotals");
                throw;
            }
        }

        /// <summary>
        /// Links every GP row to every bank row. It writes one temp row per pair, so 2 GP rows and
        /// 3 bank rows give 6 temp rows. Each bank record is rewritten once per GP row, and each GP
        /// record is updated once after its inner loop. The caller's transaction makes this
        /// all-or-nothing.
        /// </summary>
        private void MultiSidedLink(IEnumerable<ListViewItem> gpItems, IEnumerable<ListViewItem> bkItems)
        {
            Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            
            ListViewItem gpLvItem = null;
            ListViewItem bkLvItem = null;

            // The link is reconciled when the GP net equals the bank net. For example, GP 100 - 40
            // = 60 against bank 60 - 0 = 60 gives true.
            var reconciled = ((_gpdepttl - _gpchkttl) - (_bkdepttl - _bkchkttl)) == 0;

            try
            {
                foreach (var item in gpItems)
                {
                    gpLvItem = item;
                    // The GP record number is read from the CheckbookID column of the GP row.
                    decimal cmrecNumber = item.SubItems[ColumnHeaderNames.CheckbookID.ToString()].Text.ToDecimal();

                    foreach (var bkItem in bkItems)
                    {
                        bkLvItem = bkItem;
                        decimal seqNumber = bkItem.SubItems[ColumnHeaderNames.BKSeqNum.ToString()].Text.ToDecimal();

                        TWO_BankTrxMatching_TEMP newTempRecord = new TWO_BankTrxMatching_TEMP
                                                                     {
                                                                         BankSequenceNumber = seqNumber,
                                                                         GPSequenceNumber = cmrecNumber,
                                                                         LinkID = _linkId,
                                                                         RCRDTYPE = (short) (int)Common.Descriptor.ListViewSelectionType.Both,
                                                                         RECONUM = _reconInfo.ReconNumber
                                                                     };

                        // Written before the bank record is looked up. If the lookup fails, the
                        // transaction scope in LinkRecords discards this row too.
                        BankRecTrxMatchingTemp.Write(_connection, _sqlConnection, newTempRecord);

                        // IsEmpty receives a label naming the sequence. The lambda writes the link
                        // ID back into the bank row, so the list shows the new link.
                        BankRecTrxImportsWork
                            .Get(_connection, _sqlConnection, _checkBookID, (int) seqNumber)
                            .IsEmpty(string.Format("seqnumber: {0}", seqNumber))
                            .ForEach(r =>
                                         {
                                             r.LinkID = _linkId;

                                             bkLvItem.SubItems[ColumnHeaderNames.BTXLID.ToString()].Text = _linkId.ToString();

                                             // When reconciled, ReconStat becomes 1 and the
                                             // ranking becomes 5. Otherwise both are 0.
                                             r.ReconStat = (short) reconciled.ToInt();
                                             r.RANKINGVALUE = (decimal) ((short) reconciled.ToInt()*5);
                                             BankRecTrxImportsWork.Write(_connection, _sqlConnection, r);
                                         });
                    }

                    // Runs after all bank rows for this GP row, so the GP record is stamped once
                    // per GP row.
                    BankRecTrxsWork
                        .Get(_connection, _sqlConnection, _checkBookID, cmrecNumber)
                        .IsEmpty(string.Format("cmrecnum: {0}", cmrecNumber))
                        .ForEach(r =>
                                     {
                                         r.LinkID = _linkId;

                                         gpLvItem.SubItems[ColumnHeaderNames.BTXLID.ToString()].Text = _linkId.ToString();

                                         // When reconciled, the cleared amount is TRXAMNT plus
                                         // DepAmt. Otherwise it is DepAmt alone. For example,
                                         // TRXAMNT 40 and DepAmt 0 give 40 or 0. An unreconciled
                                         // link gets the default DateTime as its clear date.
                                         r.ClrdAmt = ((decimal) (reconciled.ToInt())*r.TRXAMNT) + r.DepAmt;
                                         r.clearedate = reconciled ? _reconInfo.StatementDate : new DateTime();
                                         r.RANKINGVALUE = (decimal) (reconciled.ToInt()*5);
                                         BankRecTrxsWork.Write(_connection, _sqlConnection, r);
                                     });
                }
            }
            catch (Exception ex)
            {
                // The wrapper carries the last GP and bank rows reached and the link ID, showing
                // where the loop stopped.
                Logging.Logger.WriteLineException(ex, "MultiSidedLink");
                throw new BiDirectionLinkException(Common.Descriptor.Messages.ExceptionBiDirectionlLinkError, ex, gpLvItem, bkLvItem, _linkId);
            }
        }

        /// <summary>
        /// Only changes the object in memory. Callers must write it back, as CheckLinkRecords and
        /// DeleteBankLinks do.
        /// </summary>
        public static void ResetBankLinkFields(TWO_BankTrxImports_WORK bankWorkRec)
        {
            bankWorkRec.LinkID = 0;
            bankWorkRec.ReconStat = 0;
            bankWorkRec.RANKINGVALUE = 0;
        }


        /// <summary>
        /// Always clears LinkID. The ranking, the fixed clear date and the cleared amount are reset
        /// only for TRXTYPE values below 100, so records of type 100 or more keep their cleared
        /// values. The change is in memory only until the caller writes it.
        /// </summary>
        public static void ResetGPLinkFields(TWO_BankTrxRec_WORK gpWorkRec)
        {
            gpWorkRec.LinkID = 0;

            if (gpWorkRec.TRXTYPE < 100)
            {
                gpWorkRec.RANKINGVALUE = 0;
                gpWorkRec.clearedate = new DateTime(1900, 1, 1);
                gpWorkRec.ClrdAmt = 0;
            }
        }

        /// <summary>
        /// Links the rows of one list under _linkId. Each row gets a temp row whose other-side
        /// sequence is 0 and whose RCRDTYPE is the view value. Any failure, including the Both
        /// case, is logged and rethrown as UniDirectionLinkException with the row being processed.
        /// </summary>
        private void SingleSidedLink(Common.Descriptor.ListViewSelectionType whichListView, IEnumerable<ListViewItem> lvItems)
        {
            Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            ListViewItem lvItem = null;
            try
            {
                // Uses the totals of both sides even for a one-sided link. For example, GP
                // deposits 50 and payments 50 with an empty bank side give 0 = 0, so the link is
                // reconciled.
                var reconciled = ((_gpdepttl - _gpchkttl) - (_bkdepttl - _bkchkttl)) == 0;
                foreach (var item in lvItems)
                {
                    lvItem = item;
                    // Only the bank view reads BKSeqNum and only the GP view reads the CheckbookID
                    // column. The unused one stays 0 in the temp row.
                    decimal seqNumber = whichListView == Common.Descriptor.ListViewSelectionType.BKView ? item.SubItems[ColumnHeaderNames.BKSeqNum.ToString()].Text.ToDecimal() : 0;
                    decimal cmrecNumber = whichListView == Common.Descriptor.ListViewSelectionType.GPView ? item.SubItems[ColumnHeaderNames.CheckbookID.ToString()].Text.ToDecimal() : 0;

                    TWO_BankTrxMatching_TEMP newTempRecord = new TWO_BankTrxMatching_TEMP
                    {
                        BankSequenceNumber = seqNumber,
                        GPSequenceNumber = cmrecNumber,
                        LinkID = _linkId,
                        RCRDTYPE = (short) whichListView,
                        RECONUM = _reconInfo.ReconNumber
                    };

                    BankRecTrxMatchingTemp.Write(_connection, _sqlConnection, newTempRecord);

                    switch (whichListView)
                    {
                        // The temp row for Both has already been written when this throws, so only
                        // the caller's transaction discards it. LinkRecords passes only GPView or
                        // BKView.
                        case Common.Descriptor.ListViewSelectionType.Both:
                            throw new ArgumentOutOfRangeException("whichListView");

                        case Common.Descriptor.ListViewSelectionType.BKView:
                            BankRecTrxImportsWork
                                .Get(_connection, _sqlConnection, _checkBookID, (int) seqNumber)
                                .IsEmpty(string.Format("seqnumber: {0}", seqNumber))
                                .ForEach(r =>
                                             {
                                                 r.LinkID = _linkId;

                                                 item.SubItems[ColumnHeaderNames.BTXLID.ToString()].Text = _linkId.ToString();

                                                 r.ReconStat = (short) reconciled.ToInt();
                                                 r.RANKINGVALUE = (decimal) ((short) reconciled.ToInt()*5);
                                                 BankRecTrxImportsWork.Write(_connection, _sqlConnection, r);
                                             });
                            break;
                        case Common.Descriptor.ListViewSelectionType.GPView:
                            BankRecTrxsWork
                                .Get(_connection, _sqlConnection, _checkBookID, cmrecNumber)
                                .IsEmpty(string.Format("cmrecnum: {0}", cmrecNumber))
                                .ForEach(r =>
                                             {
                                                 r.LinkID = _linkId;

                                                 item.SubItems[ColumnHeaderNames.BTXLID.ToString()].Text = _linkId.ToString();

                                                 // Same rule as the multi-sided link: TRXAMNT plus
                                                 // DepAmt when reconciled, DepAmt alone otherwise.
                                                 r.ClrdAmt = ((decimal) (reconciled.ToInt()*r.TRXAMNT)) + r.DepAmt;
                                                 r.clearedate = reconciled ? _reconInfo.StatementDate : new DateTime();
                                                 r.RANKINGVALUE = (decimal) (reconciled.ToInt()*5);
                                                 BankRecTrxsWork.Write(_connection, _sqlConnection, r);
                                             });
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex, "SingleSidedLink");
                throw new UniDirectionLinkException(Common.Descriptor.Messages.ExceptionUniDirectionlLinkError, ex, lvItem, _linkId);
            }
        }

        /// <summary>
        /// Recomputes the balance of _linkId from the database rather than from the selected rows.
        /// It sums TRXAMNT as payments and DepAmt as deposits over the GP work records of this
        /// reconciliation and the bank records carrying the link. For example, GP 100 - 40 = 60
        /// against bank 60 - 0 = 60 gives true. With no records on either side, 0 equals 0 and it
        /// also returns true.
        /// </summary>
        private bool ValidateLinkTotals()
        {
            Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));
            
            try
            {
                decimal gpPayments;
                decimal gpDeposits;
                decimal bkPayments;
                decimal bkDeposits;

                gpDeposits = 0;
                gpPayments = 0;
                bkDeposits = 0;
                bkPayments = 0;

                // Needed when called from CheckLinkRecords or after an auto-adjust, where the
                // connection may not be open yet.
                if (_sqlConnection.State != ConnectionState.Open)
                {
                    _sqlConnection.Open();
                    _sqlConnection.ChangeDatabase(_connection.Database);
                }

                BankRecTrxsWork
                    .Get(_connection, _sqlConnection, _checkBookID, _reconInfo.ReconNumber, _linkId)
                    .IsEmpty(false)
                    .ForEach(r =>
                                 {
                                     gpPayments += r.TRXAMNT;
                                     gpDeposits += r.DepAmt;
                                 });

                // The decimal cast selects the lookup by link ID. The int overload used elsewhere
                // looks records up by sequence number.
                BankRecTrxImportsWork
                    .Get(_connection, _sqlConnection, _checkBookID, (decimal)_linkId)
                    .IsEmpty(false)
                    .ForEach(r =>
                                 {
                                     bkPayments += r.TRXAMNT;
                                     bkDeposits += r.DepAmt;
                                 });

                return (gpDeposits - gpPayments) == (bkDeposits - bkPayments);
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex, "ValidateLinkTotals");
                throw;
            }
        }

        /// <summary>
        /// Judges the last link by the cached totals from GetBucketTotals. Equal nets return true.
        /// On a mismatch the alert event is raised, and then the result depends on autoAdjust. If
        /// false, the method returns false without asking. If true and the user says yes,
        /// OnAutoAdjust runs and the database balance is re-checked. If the user says no, a
        /// MatchingException is thrown.
        /// </summary>
        public bool ValidateLinkTotals(ListView gpListView, ListView bkListView, bool autoAdjust)
        {
            Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            string message = string.Empty;
            bool foundBal = false;
            try
            {
                if ((_gpdepttl - _gpchkttl) != (_bkdepttl - _bkchkttl))
                {
                    string messageBalMismatch = string.Format("Matching Error: GP Trxs = : {0} Bank Trxs = : {1}",
                                                              _gpdepttl - _gpchkttl,
                                                              _bkdepttl - _bkchkttl);

                    string messageAutoAdjust = "The totals of the linked items do not match, would you like to create an adjustment?";

                    // The sender passed to handlers is the message string itself.
                    OnMessageAlert?.Invoke(messageBalMismatch, new MessageAlertEventArg() { Message = messageBalMismatch });

                    if (autoAdjust)
                    {
                        if (MessageBox.Show(messageAutoAdjust, "Error message", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                        {
                            OnAutoAdjust?.Invoke(messageAutoAdjust,
                                new AutoAdjustEventArgs()
                                {
                                    AccountFormat = _accountFormat,
                                    CheckbookID = _checkBookID,
                                    GPListView = gpListView,
                                    BKListView = bkListView,
                                    BKTotals = (_bkdepttl - _bkchkttl),
                                    GPTotals = (_gpdepttl - _gpchkttl),
                                    ReconInfo = _reconInfo
                                });
                            // Event handlers run synchronously, so any adjustment a handler writes
                            // is visible to this re-check. The re-check reads the database for
                            // _linkId, not the cached totals.
                            foundBal = ValidateLinkTotals();
                        }
                        else
                        {
                            // Carries GP net minus bank net. For example, 60 - 50 gives 10.
                            throw new
                            Common.Exceptions.MatchingException(
                                messageBalMismatch, (_gpdepttl - _gpchkttl - (_bkdepttl - _bkchkttl)));
                        }
                    }
                }
                else
                {
                    foundBal = true;
                }

                return foundBal;

            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex, "ValidateLinkTotals");
                throw;
            }
            finally
            {
                OnMessageAlert?.Invoke(message, new MessageAlertEventArg() { Message = message });
            }
        }

        /// <summary>
        /// Checks every row whose link column parses to _linkId and returns whether any matched.
        /// The event-args object only wraps the item, and no handler is invoked.
        /// </summary>
        private bool CheckMarkLinkedItems(IEnumerable<ListViewItem> lvItems, bool checkStatus)
        {
            Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                bool foundChief = false;
                foreach (ListViewItem item in lvItems.Where(r => r.SubItems[ColumnHeaderNames.BTXLID.ToString()].Text.ToInt() == _linkId))
                {
                    ItemCheckedEventArgs eventArgs = new ItemCheckedEventArgs(item);
                    eventArgs.Item.Checked = true;
                    foundChief = true;
                }

                return foundChief;
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex, "CheckMarkLinkedItems");
                throw;
            }
        }

        /// <summary>
        /// Looks up the GP record for this reconciliation, checkbook and record number, keeping the
        /// last match. If none is found, the list is left alone. Otherwise the record is reset and
        /// written, and every GP row carrying linkID loses the link.
        /// </summary>
        private static void DeletGPLinks(ListView gpListView, string checkbookID, Connection connClass, SqlConnection sqlConn, CM20500 reconMasterRecord, int linkID, decimal cmrecNumber)
        {
            Logging.Logger.WriteLine(string.Format("{0}, {1}, {2}", EvtaNex.Common.Descriptor.Messages.LogStartMethod, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                TWO_BankTrxRec_WORK gpRecord = null;
                BankRecTrxsWork
                    .Get(connClass, sqlConn, (int)reconMasterRecord.RECONUM, checkbookID, cmrecNumber)
                    .IsEmpty(false)
                    .ForEach(r => gpRecord = r);

                if (gpRecord != null)
                {
                    ResetGPLinkFields(gpRecord);
                    BankRecTrxsWork.Write(connClass, sqlConn, gpRecord);

                    foreach (ListViewItem gp in gpListView.Items
                        .Cast<ListViewItem>()
                        .Where(r => r.SubItems[ColumnHeaderNames.BTXLID.ToString()].Text.ToInt() == linkID))
                    {
                        gp.SubItems[ColumnHeaderNames.BTXLID.ToString()].Text = "0";

                        // The row's type text is uppercased and mapped to the enum through its
                        // description. Only types below 100 are unchecked, the same threshold
                        // ResetGPLinkFields uses.
                        if ((int)gp.SubItems[ColumnHeaderNames.TrxType.ToString()].Text.ToUpper().GetEnumFromDescription<Common.Descriptor.CMTrxTypes>() < 100)
                        {
                            gp.Checked = false;
                            gp.ImageIndex = 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Logger.WriteLineException(ex, "DeletGPLinks");
                throw;
            }
        }

        #endregion

        #region Dispose
        /// <summary>
        /// Dispose(bool) only records that disposal happened. It does not close _sqlConnection or
        /// release _connection.
        /// </summary>
        bool disposed = false;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            disposed = true;
        }

        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization.
        /// </summary>
        ~Linking()
        {
            Dispose(false);
        }
        #endregion
    }
}
