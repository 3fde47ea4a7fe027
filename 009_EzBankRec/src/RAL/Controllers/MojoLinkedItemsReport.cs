/*
 * Fills the link master table for the linked items report using only deposit entries whose
 * document number contains " - CC" or " - CASH". Matching-temp rows are joined to work rows with a
 * nonzero deposit and ordered by document number, then transaction date; for each one the GP entry
 * is written first, then related GP offset entries, then the bank import entries for its link, all
 * sharing the GP entry's sort key. The inherited _usedGPRecs and _usedBKRecs sets keep any
 * sequence number from being written twice across groups. Afterwards rows whose GP number belongs
 * to no multi-row link are removed, and their numbers leave the sets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.Models;
using EvtaNex;
using EvtaNex.Logging;

namespace EzBankRec.RAL.Controllers
{
    public class MojoLinkedItemsReport : LinkedItemsReport
    {
        public MojoLinkedItemsReport(IConnection connClass, Reconciliation reconInfo, string reportName, ECR.Common.Descriptor.CrystalReportTypes crystalReportType) :
        base(connClass,reconInfo,reportName,crystalReportType)
        {

        }
        internal override void PopulateLinkMasterTable(SqlConnection sqlConn, DataTable dt)
        {
            Logger.WriteLine(string.Format("Starting {0} in Class {1}", MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType));

            try
            {
                // Each written row advances sequence by 512, so rows get 512, 1024, 1536 and so on
                // across all groups, never restarting per group.
                var sequence = 0;
                var sortKey = string.Empty;

                using (var db = new CompanyDataClassesDataContext(sqlConn))
                {
                    foreach (var d in from l in
    (from l in BankRecTrxMatchingTemp.Get(_connClass,sqlConn,_reconInfo.ReconNumber)
    join g in from gp in BankRecTrxsWork.Get(_connClass,sqlConn,_reconInfo.CheckBookID,_reconInfo.ReconNumber)
    where gp.DepAmt != 0
    select gp
    on l.GPSequenceNumber equals g.CMRECNUM
    select new { l, g } into d
    where d.g.DOCNUMBR.Contains(" - CC") || d.g.DOCNUMBR.Contains(" - CASH")
    orderby d.g.DOCNUMBR, d.g.TRXDATE
    select new { d.l, d.g.DOCNUMBR, d.g.DepAmt, d.g.TRXDATE }) select l)
                    {

                        // A GP entry already written, for example as an offset of an earlier
                        // group, is skipped together with its whole group.
                        if (!_usedGPRecs.Contains(d.l.GPSequenceNumber))
                        {
                            sequence = sequence + 512;
                            // The sort key is the upper-cased, trimmed document number followed by
                            // the sequence padded to 20 digits, so "dep - cc " at 512 gives "DEP -
                            // CC" then 17 zeros and 512; the offset and bank rows below reuse it
                            // so they sort with their GP row.
                            sortKey = d.DOCNUMBR.ToUpper().Trim() + sequence.ToString().PadLeft(20, '0');
                            ////////////////////////////////
                            // Add the GP Match
                            DataRow dr = dt.NewRow();
                            dr[FieldnamesLinkMaster.Seqnumber.ToString()] = sequence;
                            dr[FieldnamesLinkMaster.BankLinkID.ToString()] = d.l.BankSequenceNumber;
                            dr[FieldnamesLinkMaster.GPLinkID.ToString()] = d.l.GPSequenceNumber;
                            dr[FieldnamesLinkMaster.SortKey.ToString()] = sortKey;
                            dr[FieldnamesLinkMaster.LinkID.ToString()] = d.l.LinkID;
                            dr[FieldnamesLinkMaster.CheckbookID.ToString()] = _reconInfo.CheckBookID.Trim();
                            dt.Rows.Add(dr);
                            // AcceptChanges after each add marks the row Unchanged, so a later
                            // Delete only flags it until the final AcceptChanges removes it.
                            dt.AcceptChanges();
                            _usedGPRecs.Add(d.l.GPSequenceNumber);
                            _usedBKRecs.Add(d.l.BankSequenceNumber);
                            ////////////////////////////////
                            // Add any offsetting transactions
                            ////////////////////////////////
                            foreach (var gpWork in BankRecTrxsWork.Get(_connClass, sqlConn, _reconInfo.ReconNumber, _reconInfo.CheckBookID, d.l.GPSequenceNumber))
                            {
                                // Work rows looked up by this entry's LinkID; each one not yet
                                // used becomes a GP-only row with BankLinkID 0.
                                var offsetsQuery = BankRecTrxsWork.Get(_connClass, sqlConn, _reconInfo.CheckBookID, _reconInfo.ReconNumber, gpWork.LinkID);

                                foreach (var gpw in offsetsQuery)
                                {
                                    if (!_usedGPRecs.Contains((Decimal)gpw.CMRECNUM))
                                    {
                                        sequence = sequence + 512;
                                        dr = dt.NewRow();
                                        dr[FieldnamesLinkMaster.Seqnumber.ToString()] = sequence;
                                        dr[FieldnamesLinkMaster.BankLinkID.ToString()] = 0;
                                        dr[FieldnamesLinkMaster.GPLinkID.ToString()] = gpw.CMRECNUM;
                                        dr[FieldnamesLinkMaster.SortKey.ToString()] = sortKey;
                                        dr[FieldnamesLinkMaster.LinkID.ToString()] = gpw.LinkID;
                                        dr[FieldnamesLinkMaster.CheckbookID.ToString()] = _reconInfo.CheckBookID.Trim();
                                        dt.Rows.Add(dr);
                                        dt.AcceptChanges();
                                        _usedGPRecs.Add((Decimal)gpw.CMRECNUM);
                                    }
                                }


                            }

                            ////////////////////////////////
                            // Add the Bank Matches
                            ////////////////////////////////
                            foreach (var bank in BankRecTrxImportsWork.Get(_connClass, sqlConn, _reconInfo.CheckBookID, d.l.LinkID))
                            {
                                // Bank import rows for the group's LinkID; each unused one becomes
                                // a bank-only row with GPLinkID 0.
                                if (!_usedBKRecs.Contains((Decimal)bank.SEQNUMBR))
                                {


                                    sequence = sequence + 512;
                                    dr = dt.NewRow();
                                    dr[FieldnamesLinkMaster.Seqnumber.ToString()] = sequence;
                                    dr[FieldnamesLinkMaster.BankLinkID.ToString()] = (Decimal)bank.SEQNUMBR;
                                    dr[FieldnamesLinkMaster.GPLinkID.ToString()] = 0;
                                    dr[FieldnamesLinkMaster.SortKey.ToString()] = sortKey;
                                    dr[FieldnamesLinkMaster.LinkID.ToString()] = bank.LinkID;
                                    dr[FieldnamesLinkMaster.CheckbookID.ToString()] = _reconInfo.CheckBookID.Trim();
                                    dt.Rows.Add(dr);
                                    dt.AcceptChanges();
                                    _usedBKRecs.Add((Decimal)bank.SEQNUMBR);
                                }
                            }
                        }
                    }
                }

                ////////////////////////////////
                // Kill all lines that have 1 Matching line
                ////////////////////////////////
                var keepers = new List<Decimal>();
                // Groups all rows by LinkID and keeps only groups with at least two rows; every
                // GPLinkID in those groups, including 0 from bank rows, goes into keepers.
                var query = (from d in dt.Rows.Cast<DataRow>() group d by d[FieldnamesLinkMaster.LinkID.ToString()] into g where g.Count() > 1 select g).ToList();
                foreach (var row in query)
                {
                    foreach (var ddd in row)
                    {
                        keepers.Add((Decimal)ddd[FieldnamesLinkMaster.GPLinkID.ToString()]);
                    }
                }
                // A row is deleted when its GPLinkID is absent from keepers: if LinkID 7 has rows
                // with GPLinkID 101 and 0, both stay, while a lone row for LinkID 9 with GPLinkID
                // 205 goes unless 205 appears in another kept group.
                for (var i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    var gpSeqNum = (Decimal)dt.Rows[i][FieldnamesLinkMaster.GPLinkID.ToString()];
                    var bankSeqNum = (Decimal)dt.Rows[i][FieldnamesLinkMaster.BankLinkID.ToString()];
                    if (!keepers.Contains(gpSeqNum))
                    {
                        dt.Rows[i].Delete();
                        // Taking the row's numbers out of the used sets keeps them matching the
                        // rows that remain.
                        _usedGPRecs.Remove(gpSeqNum);
                        _usedBKRecs.Remove(bankSeqNum);

                    }
                }
                // Removes the rows flagged by Delete from the table.
                dt.AcceptChanges();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex, "PopulateLinkMasterTable");
                throw;
            }
        }
    }
}
