/*
 * Builds the data set behind a linked-items report for one reconciliation: a single recon info
 * row, a link master table that groups GP and bank records sharing a link, and full GP and bank
 * detail tables. GetReportData sets up the tables by name and fills them in a fixed order.
 * PopulateLinkMasterTable resets and fills two shared lists of record numbers already placed,
 * which keep each record to one link-master row. Linked groups share a sort key made from a
 * document number and a running sequence in steps of 512, and unlinked records follow under one
 * fixed key. Each step logs its start, and any error is logged with the step name and rethrown.
 */
namespace EzBankRec.RAL.Controllers
{
    #region Namespaces
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using EzBankRec.Common.Descriptor;
    using EzBankRec.DataModel.Abstracts;
    using EzBankRec.DataModel.Controllers;
    using EzBankRec.DataModel.Models;
    using ECR.Common.Descriptor;
    using Messages = EzBankRec.Common.Descriptor.Messages;
    using global::EvtaNex;
    using global::EvtaNex.Logging;
    using global::EvtaNex.Shared;
    #endregion

    /// <summary>
    /// Report controller whose GetReportData returns the linked-items DataSet; the populate methods
    /// read _connClass and _reconInfo, which are not declared in this class.
    /// </summary>
    public class LinkedItemsReport : ReportControllers
    {
        /// <summary>
        /// Set by the first Dispose call so later calls return at once.
        /// </summary>
        private bool disposed = false; //To detect redundant calls

        #region Constructors

        /// <summary>
        /// Passes all four arguments to InitClass; an exception is logged under ".ctor" and
        /// rethrown with throw;, which keeps the original stack trace, so a failed setup yields no
        /// instance.
        /// </summary>
        public LinkedItemsReport(IConnection connClass, Reconciliation reconInfo, string reportName, CrystalReportTypes crystalReportType)
        {
            // Logs the current method and declaring type at entry, the same pattern every method
            // here follows.
            Logger.WriteLine($"Starting {System.Reflection.MethodBase.GetCurrentMethod().Name} in Class {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                InitClass(connClass, reconInfo, reportName, crystalReportType);
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, ".ctor");
                throw;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns a new data set on each call, filled from the given open connection.
        /// </summary>
        public override DataSet GetReportData(SqlConnection sqlConn, Reconciliation _reconInfo)
        {
            Logger.WriteLine($"Starting {System.Reflection.MethodBase.GetCurrentMethod().Name} in Class {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                var dataSetLinkedData = new DataSet(Messages.DataSetLinkedData);
                var tableGPData = new DataTable(Messages.DataSetTableGPData);
                var tableBKData = new DataTable(Messages.DataSetTableBankData);
                var tableLinkMaster = new DataTable(Messages.DataSetTableLinkMaster);
                var tableReconInfo = new DataTable(Messages.DataSetTableReconInfo);

                // The Tables lookups below use the same Messages names, so these calls must add
                // tables with those names; otherwise the indexer returns null and the next line
                // throws.
                GPDataDataTable.LoadFieldNames(dataSetLinkedData);
                BankDataDataTable.LoadFieldNames(dataSetLinkedData);
                LinkMasterDataTable.LoadFieldNames(dataSetLinkedData);
                ReconInfoDataTable.LoadFieldNames(dataSetLinkedData);

                // Clearing rows means the fill starts empty whatever LoadFieldNames put in the
                // tables.
                dataSetLinkedData.Tables[Messages.DataSetTableGPData].Rows.Clear();
                dataSetLinkedData.Tables[Messages.DataSetTableBankData].Rows.Clear();
                dataSetLinkedData.Tables[Messages.DataSetTableLinkMaster].Rows.Clear();
                dataSetLinkedData.Tables[Messages.DataSetTableReconInfo].Rows.Clear();

                // Order matters: PopulateLinkMasterTable replaces _usedGPRecs and _usedBKRecs, and
                // the arguments on the next two lines are read only after it returns, so they get
                // the lists built in this run.
                PopulateReconInfoTable(dataSetLinkedData.Tables[Messages.DataSetTableReconInfo]);
                PopulateLinkMasterTable(sqlConn, dataSetLinkedData.Tables[Messages.DataSetTableLinkMaster]);
                PopulateGPDataTable(sqlConn, dataSetLinkedData.Tables[Messages.DataSetTableGPData], _usedGPRecs);
                PopulateBankDataTable(sqlConn, dataSetLinkedData.Tables[Messages.DataSetTableBankData], _usedBKRecs);

                return dataSetLinkedData;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "GetReportData");
                throw;
            }
        }

        #endregion

        #region Local Declarations
        /// <summary>
        /// GP record numbers (GPSequenceNumber / CMRECNUM) already written to the link master
        /// table; checked before each insert so a record joins only one group.
        /// </summary>
        internal List<decimal> _usedGPRecs = new List<decimal>();
        /// <summary>
        /// Bank import SEQNUMBR values already written to the link master table, used the same way.
        /// </summary>
        internal List<decimal> _usedBKRecs = new List<decimal>();
        #endregion

        #region Private Methods

        /// <summary>
        /// Adds the one header row; a null AccountNumber becomes empty, but CheckBookID is trimmed
        /// without a null check, so a null there throws and is logged and rethrown.
        /// </summary>
        internal virtual void PopulateReconInfoTable(DataTable dt)
        {
            Logger.WriteLine($"Starting {System.Reflection.MethodBase.GetCurrentMethod().Name} in Class {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                var dr = dt.NewRow();

                dr[FieldnamesReconInfo.AccountNumber.ToString()] = _reconInfo.AccountNumber?.Trim() ?? string.Empty;
                dr[FieldnamesReconInfo.BankStatementDate.ToString()] = _reconInfo.CutOffDate;
                dr[FieldnamesReconInfo.CheckbookID.ToString()] = _reconInfo.CheckBookID.Trim();
                dt.Rows.Add(dr);
                dt.AcceptChanges();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "PopulateReconInfoTable");
                throw;
            }
        }

        /// <summary>
        /// Builds the groups of linked GP and bank records, then appends the unlinked GP and bank
        /// records after them.
        /// </summary>
        internal virtual void PopulateLinkMasterTable(SqlConnection sqlConn, DataTable dt)
        {
            Logger.WriteLine($"Starting {System.Reflection.MethodBase.GetCurrentMethod().Name} in Class {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                // Running row number, raised by 512 before each linked row; it is also the suffix
                // of each group's sort key.
                var sequenceNumber = 0;
                var key = string.Empty;
                // Fresh lists on each call, so a second run does not skip records placed by the
                // first.
                _usedBKRecs = new List<decimal>();
                _usedGPRecs = new List<decimal>();

                // Joins matching rows to GP work rows where GPSequenceNumber equals CMRECNUM; as
                // an inner join it drops matches with no GP row, and the order by document number
                // then date sets the order groups are built in.
                foreach (var trxm in BankRecTrxMatchingTemp.Get(_connClass, sqlConn, _reconInfo.ReconNumber)
                            .Join(BankRecTrxsWork.Get(_connClass, sqlConn, _reconInfo.ReconNumber, _reconInfo.CheckBookID).Select(gp => gp), l => l.GPSequenceNumber, g => g.CMRECNUM, (l, g) => new { l, g })
                            .OrderBy(d => d.g.DOCNUMBR)
                            .ThenBy(d => d.g.TRXDATE)
                            .Select(d => new { d.l, d.g.DOCNUMBR, d.g.DepAmt, d.g.TRXDATE }))
                {
                    // A GP record already pulled into an earlier group through its link starts no
                    // new group.
                    if (!_usedGPRecs.Contains(trxm.l.GPSequenceNumber))
                    {
                        sequenceNumber += 512;
                        // Example: DOCNUMBR " chk100 " with sequence 512 gives "CHK100" followed
                        // by 00000000000000000512; padding to 20 digits keeps keys with the same
                        // document number in sequence order when compared as text.
                        key = trxm.DOCNUMBR.ToUpper().Trim() + sequenceNumber.ToString().PadLeft(20, '0');
                        var dr = dt.NewRow();
                        dr[FieldnamesLinkMaster.Seqnumber.ToString()] = sequenceNumber;
                        // The first row of a group holds both sides of the match.
                        dr[FieldnamesLinkMaster.BankLinkID.ToString()] = trxm.l.BankSequenceNumber;
                        dr[FieldnamesLinkMaster.GPLinkID.ToString()] = trxm.l.GPSequenceNumber;
                        dr[FieldnamesLinkMaster.SortKey.ToString()] = key;
                        dr[FieldnamesLinkMaster.LinkID.ToString()] = trxm.l.LinkID;
                        dr[FieldnamesLinkMaster.CheckbookID.ToString()] = _reconInfo.CheckBookID.Trim();
                        dt.Rows.Add(dr);
                        dt.AcceptChanges();

                        // Marking both sides here keeps the loops below from adding the same GP or
                        // bank record a second time.
                        _usedGPRecs.Add(trxm.l.GPSequenceNumber);
                        _usedBKRecs.Add(trxm.l.BankSequenceNumber);

                        // The outer Get returns records for this GP number, the inner Get
                        // (checkbook before recon) those sharing each one's LinkID; each new one
                        // joins the group with BankLinkID 0 and the group's key.
                        foreach (var gp in BankRecTrxsWork.Get(_connClass, sqlConn, _reconInfo.ReconNumber, _reconInfo.CheckBookID, trxm.l.GPSequenceNumber))
                        {
                            foreach (var gp2 in BankRecTrxsWork.Get(_connClass, sqlConn, _reconInfo.CheckBookID, _reconInfo.ReconNumber, gp.LinkID))
                            {
                                if (!_usedGPRecs.Contains(gp2.CMRECNUM))
                                {
                                    sequenceNumber += 512;
                                    dr = dt.NewRow();
                                    dr[FieldnamesLinkMaster.Seqnumber.ToString()] = sequenceNumber;
                                    dr[FieldnamesLinkMaster.BankLinkID.ToString()] = 0;
                                    dr[FieldnamesLinkMaster.GPLinkID.ToString()] = gp2.CMRECNUM;
                                    dr[FieldnamesLinkMaster.SortKey.ToString()] = key;
                                    dr[FieldnamesLinkMaster.LinkID.ToString()] = gp2.LinkID;
                                    dr[FieldnamesLinkMaster.CheckbookID.ToString()] = _reconInfo.CheckBookID.Trim();
                                    dt.Rows.Add(dr);
                                    dt.AcceptChanges();

                                    _usedGPRecs.Add(gp2.CMRECNUM);
                                }
                            }
                        }

                        // Bank imports carrying the match's LinkID join the group with GPLinkID 0,
                        // skipped if already placed.
                        foreach (var bk in BankRecTrxImportsWork.Get(_connClass, sqlConn, _reconInfo.CheckBookID, trxm.l.LinkID))
                        {
                            if (!_usedBKRecs.Contains(bk.SEQNUMBR))
                            {
                                sequenceNumber += 512;
                                dr = dt.NewRow();
                                dr[FieldnamesLinkMaster.Seqnumber.ToString()] = sequenceNumber;
                                dr[FieldnamesLinkMaster.BankLinkID.ToString()] = bk.SEQNUMBR;
                                dr[FieldnamesLinkMaster.GPLinkID.ToString()] = 0;
                                dr[FieldnamesLinkMaster.SortKey.ToString()] = key;
                                dr[FieldnamesLinkMaster.LinkID.ToString()] = bk.LinkID;
                                dr[FieldnamesLinkMaster.CheckbookID.ToString()] = _reconInfo.CheckBookID.Trim();
                                dt.Rows.Add(dr);
                                dt.AcceptChanges();

                                _usedBKRecs.Add(bk.SEQNUMBR);
                            }
                        }
                    }
                }

                // Unlinked GP records (link ID argument 0) follow the groups: a key of lowercase
                // z's compares above keys of upper-case letters and digits. sequenceNumber is
                // passed by value, so each of these rows and the bank rows below get the same
                // Seqnumber; after three linked rows (1536) every one gets 2048.
                BankRecTrxsWork.Get(_connClass, sqlConn, _reconInfo.CheckBookID, _reconInfo.ReconNumber, 0).OrderBy(r => r.DOCNUMBR).ThenBy(r => r.TRXDATE).ForEach(r => UpdateLinkMasterTable(dt, r.CMRECNUM, 0, sequenceNumber, "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz"));

                // Unlinked bank imports are kept only up to the cut-off date; no date filter is
                // applied to the unlinked GP records above.
                BankRecTrxImportsWork.Get(_connClass, sqlConn, _reconInfo.CheckBookID, 0m).Where(r => r.TRXDATE <= _reconInfo.CutOffDate).OrderBy(r => r.DOCNUMBR).ThenBy(r => r.TRXDATE).ForEach(r => UpdateLinkMasterTable(dt, 0, r.SEQNUMBR, sequenceNumber, "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz"));

                dt.AcceptChanges();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "PopulateLinkMasterTable");
                throw;
            }
        }

        /// <summary>
        /// Appends one row at the given sequence plus 512; the increment changes only the local
        /// copy. LinkID is not assigned, so it keeps the column's default value.
        /// </summary>
        internal virtual void UpdateLinkMasterTable(DataTable dt, decimal gpSeq, int bkSeq, int seqenceNumber, string sortKey)
        {
            Logger.WriteLine($"Starting {System.Reflection.MethodBase.GetCurrentMethod().Name} in Class {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                seqenceNumber += 512;
                var dr = dt.NewRow();

                dr[FieldnamesLinkMaster.Seqnumber.ToString()] = seqenceNumber;
                dr[FieldnamesLinkMaster.GPLinkID.ToString()] = gpSeq;
                dr[FieldnamesLinkMaster.BankLinkID.ToString()] = bkSeq;
                dr[FieldnamesLinkMaster.SortKey.ToString()] = sortKey;
                dr[FieldnamesLinkMaster.CheckbookID.ToString()] = _reconInfo.CheckBookID.Trim();
                dt.Rows.Add(dr);
                dt.AcceptChanges();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "UpdateLinkMasterTable");
                throw;
            }
        }

        /// <summary>
        /// Writes one detail row per GP work record for this reconciliation and checkbook, without
        /// consulting the used list; each record costs three more Get calls for account, GL date
        /// and over/short amount.
        /// </summary>
        internal virtual void PopulateGPDataTable(SqlConnection sqlConn, DataTable dt, List<decimal> usedGPRecs)
        {
            Logger.WriteLine($"Starting {System.Reflection.MethodBase.GetCurrentMethod().Name} in Class {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                foreach (var gp in BankRecTrxsWork.Get(_connClass, sqlConn, _reconInfo.ReconNumber, _reconInfo.CheckBookID))
                {
                    var dr = dt.NewRow();
                    // SingleOrDefault yields null when no account matches, turned into an empty
                    // string; more than one match throws.
                    var acct = AccountIndexMaster.Get(_connClass, sqlConn, gp.ACTINDX).Select(r => r.ACTNUMST.Trim()).SingleOrDefault() ?? string.Empty;
                    // The GL date is the date of the first record sharing this LinkID with TRXTYPE
                    // up to 101; with none, 1900-01-01 is used for the GL lookup below.
                    var glDate = BankRecTrxsWork.Get(_connClass, sqlConn, _reconInfo.CheckBookID, _reconInfo.ReconNumber, gp.LinkID).Where(r => r.TRXTYPE <= 101).Select(r => (DateTime?)r.TRXDATE).Take(1).SingleOrDefault() ?? new DateTime(1900, 1, 1);

                    // Net of open GL lines for this account and date: debit 100 and credit 40 give
                    // 60; no lines give 0.
                    dr[Fieldnames.OverShortAmount.ToString()] = GLTransactionsOpen.Get(_connClass, sqlConn, gp.ACTINDX, glDate).Select(r => (decimal?)(r.DEBITAMT - r.CRDTAMNT)).Sum() ?? 0;

                    dr[Fieldnames.Reconum.ToString()] = gp.RECONUM;
                    dr[Fieldnames.CMRecnum.ToString()] = gp.CMRECNUM;
                    dr[Fieldnames.Seqnumber.ToString()] = gp.SEQNUMBR;
                    dr[Fieldnames.TrxType.ToString()] = gp.TRXTYPE;
                    dr[Fieldnames.Docnumbr.ToString()] = gp.DOCNUMBR;
                    dr[Fieldnames.TrxDate.ToString()] = gp.TRXDATE;
                    dr[Fieldnames.DepAmt.ToString()] = gp.DepAmt;
                    dr[Fieldnames.TrxAmnt.ToString()] = gp.TRXAMNT;
                    dr[Fieldnames.Dscriptn.ToString()] = gp.DSCRIPTN;
                    dr[Fieldnames.LinkID.ToString()] = gp.LinkID;
                    dr[Fieldnames.AccountNumber.ToString()] = acct ?? string.Empty;
                    // Reconciled when the cleared amount is non-zero, including a negative one.
                    dr[Fieldnames.Reconciled.ToString()] = gp.ClrdAmt != 0 ? true : false;

                    dt.Rows.Add(dr);
                    dt.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "PopulateGPDataTable");
                throw;
            }
        }

        /// <summary>
        /// One row per bank import for the checkbook, across all dates and links; the
        /// reconciliation number comes from the current recon info, not from the import.
        /// </summary>
        internal virtual void PopulateBankDataTable(SqlConnection sqlConn, DataTable dt, List<decimal> usedBKrecs)
        {
            Logger.WriteLine($"Starting {System.Reflection.MethodBase.GetCurrentMethod().Name} in Class {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                foreach (var bk in BankRecTrxImportsWork.Get(_connClass, sqlConn, _reconInfo.CheckBookID))
                {
                    var dr = dt.NewRow();

                    dr[Fieldnames.Reconum.ToString()] = _reconInfo.ReconNumber;
                    dr[Fieldnames.Seqnumber.ToString()] = bk.SEQNUMBR;
                    dr[Fieldnames.TrxTypeString.ToString()] = bk.TRXTYPESTRING;
                    dr[Fieldnames.Docnumbr.ToString()] = bk.DOCNUMBR;
                    dr[Fieldnames.TrxDate.ToString()] = bk.TRXDATE;
                    dr[Fieldnames.DepAmt.ToString()] = bk.DepAmt;
                    dr[Fieldnames.TrxAmnt.ToString()] = bk.TRXAMNT;
                    dr[Fieldnames.Dscriptn.ToString()] = bk.DSCRIPTN;
                    dr[Fieldnames.LinkID.ToString()] = bk.LinkID;
                    // ReconStat 0 means not reconciled; every other value counts as reconciled.
                    dr[Fieldnames.Reconciled.ToString()] = bk.ReconStat == 0 ? false : true;

                    dt.Rows.Add(dr);
                    dt.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "PopulateBankDataTable");
                throw;
            }
        }
        
        #region IDispose Pattern

        /// <summary>
        /// Dispose Of resources.
        /// </summary>
        /// <param name="disposing">boolean where true means resources are to be disposed</param>
        protected override void Dispose(bool disposing)
        {
            // Repeat calls stop here; the only state changed is the flag, whatever disposing is.
            if (disposed)
            {
                return;
            }

            disposed = true;
        }

        /// <summary>
        /// Finalize
        /// </summary>
        ~LinkedItemsReport()
        {
            // Runs on finalization, passing false as the disposing flag.
            Dispose(false);
        }

        #endregion /IDispose Pattern

        #endregion
    }
}
