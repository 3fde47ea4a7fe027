/*
 * Turns a stored matching rule into SQL and uses it to auto-match book transactions against
 * imported bank transactions for one reconciliation. ToSqlStatement drives the build:
 * ReplaceFields swaps "[GPField:...]" and "[BankField:...]" placeholders for table-qualified
 * columns, ChangeQueryForType picks the amount column by transaction type, PrepareSqlStatment
 * wraps the filter in a SELECT, and AddRestriction appends guards. Match runs that query and, for
 * each usable row, writes both work records plus a matching-temp row sharing one LinkID, then
 * yields a summary line. The try blocks log any exception and rethrow it unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using EzBankRec.Common.Descriptor;
using EzBankRec.Common.Exceptions;
using EzBankRec.DataModel.Controllers;
using EzBankRec.DataModel.Models;
using EvtaNex;
using EvtaNex.Shared;
using EvtaNex.Exceptions;
using EvtaNex.Logging;
using EvtaNex.Sql;

// ReSharper disable PossibleNullReferenceException

namespace EzBankRec.MatchingException
{
    public static class MatchingCore
    {
        /// <summary>
        /// Lazy iterator: nothing runs, not even the query, until the caller enumerates. Each pair
        /// is written before its line is yielded, so stopping early leaves later rows unprocessed.
        /// gpList and bkList are the caller's own lists and are changed here.
        /// </summary>
        internal static IEnumerable<string> Match(IConnection connClass, SqlConnection sqlConn, string importID, CMTrxTypeDef typeDef, Reconciliation reconInfo, ExtendedLogic seq, List<AutomatchItem> gpList, List<AutomatchItem> bkList)
        {
            Logger.WriteLine($"Starting - {System.Reflection.MethodBase.GetCurrentMethod().Name} Class {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");
            var x = string.Empty;
            var syntax = ToSqlStatement(seq, connClass.Database, typeDef, reconInfo.StatementDate, reconInfo.CutOffDate);
            short bk = 0;
            short gp = 1;
            foreach (var result in sqlConn.SqlExecuteQuery<MatchingResult>(sqlConn.State, connClass.Database, syntax))
            {
                int[] seqNumbers = new int[2];
                decimal[] amounts = new decimal[2];
                if (result != null)
                {
                    seqNumbers[bk] = result.GPSeqNumber;
                    amounts[bk] = result.GPAmount;

                    seqNumbers[gp] = result.BKSeqNumber;
                    amounts[gp] = result.BKAmount;

                    // SingleOrDefault throws if a list holds the same sequence number twice; a
                    // null from either lookup makes the check below skip this row.
                    var bkListElement = bkList.Where(r => r.SequenceNumber == seqNumbers[bk]).SingleOrDefault();
                    var gpListElement = gpList.Where(r => r.SequenceNumber == seqNumbers[gp]).SingleOrDefault();
                    if (bkListElement != null && gpListElement != null)
                    {
                        TWO_BankTrxRec_WORK gpTrxRecord = null;
                        // The lambda's return exits only that call and does not stop the
                        // iteration, so if several records come back, gpTrxRecord holds the last
                        // one assigned.
                        BankRecTrxsWork.Get(connClass, sqlConn, reconInfo.CheckBookID, gpListElement.SequenceNumber).IsEmpty(true).ForEach(r =>
                        {
                            gpTrxRecord = r;
                            return;
                        });

                        gpTrxRecord.RANKINGVALUE = seq.RankingValue;
                        // AddRestriction forces one of the two amount columns to zero, so the sum
                        // equals the other; DepAmt 250.00 and TRXAMNT 0 gives ClrdAmt 250.00.
                        gpTrxRecord.ClrdAmt = gpTrxRecord.DepAmt + gpTrxRecord.TRXAMNT;
                        gpTrxRecord.clearedate = reconInfo.CutOffDate;
                        // This LinkID is copied to the bank record and the new matching-temp row.
                        // AddRestriction requires LinkID = 0, so rows saved here with a non-zero
                        // value drop out of later runs.
                        gpTrxRecord.LinkID = BankRecTrxMatchingTemp.Max(connClass, sqlConn, reconInfo.ReconNumber);

                        TWO_BankTrxImports_WORK bkTrxRecord = null;
                        BankRecTrxImportsWork.Get(connClass, sqlConn, reconInfo.CheckBookID, bkListElement.SequenceNumber).IsEmpty(true).ForEach(r =>
                        {
                            bkTrxRecord = r;
                            return;
                        });

                        bkTrxRecord.LinkID = gpTrxRecord.LinkID;
                        bkTrxRecord.ReconStat = 1;

                        TWO_BankTrxMatching_TEMP tempMatchRecord = null;
                        // An existing matching-temp row for this reconciliation and pair throws
                        // AutomatchException, which ends enumeration; pairs already yielded stay
                        // written.
                        BankRecTrxMatchingTemp.Get(connClass, sqlConn, reconInfo.ReconNumber, gpTrxRecord.SEQNUMBR, bkTrxRecord.SEQNUMBR).ForEach(r =>
                        {
                            tempMatchRecord = r;
                            return;
                        });

                        if (tempMatchRecord != null)
                        {
                            throw new AutomatchException($"{Messages.ExceptionAutoMatchParm} GP: {gpTrxRecord.SEQNUMBR} Bank: {bkTrxRecord.SEQNUMBR}");
                        }

                        tempMatchRecord = new TWO_BankTrxMatching_TEMP
                        {
                            BankSequenceNumber = seqNumbers[bk],
                            GPSequenceNumber = seqNumbers[gp],
                            LinkID = gpTrxRecord.LinkID,
                            RCRDTYPE = 0,
                            RECONUM = reconInfo.ReconNumber
                        };

                        BankRecTrxsWork.Write(connClass, sqlConn, gpTrxRecord);
                        BankRecTrxImportsWork.Write(connClass, sqlConn, bkTrxRecord);
                        BankRecTrxMatchingTemp.Write(connClass, sqlConn, tempMatchRecord);

                        // Each half pads the sequence number to 10 characters with thousands
                        // separators (16384 gives "16,384"; 0 gives an empty string under "#,##").
                        // The amount is padded to 13 characters with two decimals. Trimmed text is
                        // cut to 30 characters and left-aligned, and the date is MM/dd/yyyy in 12
                        // characters.
                        x = $" GP Seq Number:{seqNumbers[gp],10:#,##}-{amounts[gp],13:#,##.00}-{gpTrxRecord.DSCRIPTN.Trim().Substring(0, Math.Min(30, gpTrxRecord.DSCRIPTN.Trim().Length)),-30}-{gpTrxRecord.DOCNUMBR.Trim().Substring(0, Math.Min(30, gpTrxRecord.DOCNUMBR.Trim().Length)),-30}-{gpTrxRecord.TRXDATE,12:MM/dd/yyyy}\t Bank Seq Number:{seqNumbers[bk],10:#,##}-{amounts[bk],13:#,##.00}-{gpTrxRecord.DSCRIPTN.Trim().Substring(0, Math.Min(30, gpTrxRecord.DSCRIPTN.Trim().Length)),-30}-{gpTrxRecord.DOCNUMBR.Trim().Substring(0, Math.Min(30, gpTrxRecord.DOCNUMBR.Trim().Length)),-30}-{gpTrxRecord.TRXDATE,12:MM/dd/yyyy}";
                        // Later rows naming either sequence number now find null above and are
                        // skipped, so each item is matched at most once per call.
                        bkList.Remove(bkListElement);
                        gpList.Remove(gpListElement);
                        yield return x;
                    }
                }
            }
        }

        /// <summary>
        /// For check-side types, every "[TRXAMNT]" reference on either table becomes "[DepAmt]";
        /// for deposit-side types it is the reverse. With CheckType, "t1.[TRXAMNT] = t2.[TRXAMNT]"
        /// becomes "t1.[DepAmt] = t2.[DepAmt]". The match is textual, so t1 and t2 must be spelled
        /// exactly as ReplaceFields wrote them. Other values throw.
        /// </summary>
        internal static string ChangeQueryForType(string t1, string t2, string query, CMTrxTypes cMTrxType)
        {
            Logger.WriteLine($"Starting - {System.Reflection.MethodBase.GetCurrentMethod().Name} Class {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                switch (cMTrxType)
                {
                    case CMTrxTypes.CheckType:
                    case CMTrxTypes.CheckTypeCleared:
                    case CMTrxTypes.TaxType:
                    case CMTrxTypes.StubType:
                    case CMTrxTypes.WithdrawType:
                    case CMTrxTypes.TransfFromType:
                        query = query.Replace($"{t1}.[TRXAMNT]", $"{t1}.[DepAmt]");
                        query = query.Replace($"{t2}.[TRXAMNT]", $"{t2}.[DepAmt]");
                        break;

                    case CMTrxTypes.DepositType:
                    case CMTrxTypes.DepositTypeCleared:
                    case CMTrxTypes.CorrectingReceiptType:
                    case CMTrxTypes.ReversingReceiptType:
                    case CMTrxTypes.DividendType:
                    case CMTrxTypes.InterestType:
                    case CMTrxTypes.SalesType:
                        query = query.Replace($"{t1}.[DepAmt]", $"{t1}.[TRXAMNT]");
                        query = query.Replace($"{t2}.[DepAmt]", $"{t2}.[TRXAMNT]");
                        break;

                    default:
                        throw new ArgumentOutOfRangeException(nameof(cMTrxType), cMTrxType, "Expected valid CmTrxType");
                }
                return query;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Empty or null inputs throw ArgumentNullException. In test mode the text opens "IF
        /// EXISTS(SELECT TOP 1" and is left unclosed for the caller to finish.
        /// </summary>
        public static string PrepareSqlStatment(string t1, string t2, string database, bool testMode, string query, DateTime statementDate, DateTime cutOffDate)
        {
            Logger.WriteLine($"Starting - {System.Reflection.MethodBase.GetCurrentMethod().Name} Class {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            if (string.IsNullOrEmpty(t1)) throw new ArgumentNullException(nameof(t1));
            if (string.IsNullOrEmpty(t2)) throw new ArgumentNullException(nameof(t2));
            if (string.IsNullOrEmpty(database)) throw new ArgumentNullException(nameof(database));
            if (string.IsNullOrEmpty(query)) throw new ArgumentNullException(nameof(query));

            try
            {
                string t3 = $"[{database}].dbo.[" + nameof(CM20200) + "]";
                string sqlStatement = !testMode ? $"SELECT TOP 100 PERCENT {t1}.[SEQNUMBR], {t1}.[TRXAMNT], {t2}.[SEQNUMBR], {t2}.[TRXAMNT] FROM " : $"IF EXISTS(SELECT TOP 1 {t1}.[SEQNUMBR], {t1}.[TRXAMNT], {t2}.[SEQNUMBR], {t2}.[TRXAMNT] FROM ";

                // The selected amount columns follow the filter: if it references [DepAmt] past
                // position 0, the SELECT returns DepAmt instead of TRXAMNT.
                if (query.IndexOf("[DepAmt]") > 0)
                {
                    sqlStatement = sqlStatement.Replace("[TRXAMNT]", "[DepAmt]");
                }

                // The comma list is a cross join, narrowed by the WHERE conditions; NOLOCK reads
                // without shared locks, so uncommitted rows can appear.
                var sqlfrom = $"{t1} WITH (NOLOCK), {t2} WITH (NOLOCK), {t3} WITH (NOLOCK)";

                var syntaxstatement = new System.Text.StringBuilder();
                // Dates become eight-digit yyyyMMdd literals in the invariant culture with the
                // time dropped. t1 is bounded by the cut-off date and t2 by the statement date.
                syntaxstatement.Append($" WHERE {t1}.[CHEKBKID] = {t2}.[CHEKBKID] AND {t1}.[TRXDATE] <= '{cutOffDate.Date.ToString("yyyyMMdd", CultureInfo.InvariantCulture)}'");
                syntaxstatement.Append($" AND {t2}.[TRXDATE] <= '{statementDate.Date.ToString("yyyyMMdd", CultureInfo.InvariantCulture)}'");
                syntaxstatement.Append($" AND {t2}.[CMRECNUM] = {t3}.[CMRECNUM]");
                syntaxstatement.Append($" AND {t2}.[CHEKBKID] = {t3}.[CHEKBKID]");

                var statement = new System.Text.StringBuilder();
                statement.Append(sqlStatement);
                statement.Append(sqlfrom);
                statement.Append(syntaxstatement);

                if (!string.IsNullOrEmpty(query))
                {
                    statement.Append(" AND " + query);
                }

                return statement.ToString();
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Replaces each token that starts with replaceString and ends at the next "]". With
        /// tableName "[TWO_BankTrxRec_WORK]", "[GPField:Check Amount]" becomes
        /// "[TWO_BankTrxRec_WORK].[TRXAMNT]". Replace rewrites every copy of a token at once. A
        /// token with no closing "]" makes Substring throw, and an unknown label throws in
        /// GetComparisonFieldName.
        /// </summary>
        internal static string ReplaceFields(string replaceString, string tableName, string query)
        {
            Logger.WriteLine($"Starting - {System.Reflection.MethodBase.GetCurrentMethod().Name} Class {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            if (string.IsNullOrEmpty(tableName)) throw new ArgumentNullException(nameof(tableName));
            if (string.IsNullOrEmpty(query)) throw new ArgumentNullException(nameof(query));

            try
            {
                var indexOf = query.IndexOf(replaceString);
                var closingPos = 0;

                string sourceField = string.Empty;
                string destinationField = string.Empty;

                while (query.IndexOf(replaceString) != -1)
                {
                    indexOf = query.IndexOf(replaceString);
                    closingPos = query.IndexOf("]", indexOf + 1);
                    sourceField = query.Substring(indexOf, closingPos - indexOf + 1);
                    indexOf = query.IndexOf(":", indexOf);
                    destinationField = query.Substring(indexOf + 1, closingPos - indexOf - 1);

                    destinationField = GetComparisonFieldName(destinationField);
             
                    query = query.Replace(sourceField, $"{tableName}.[{destinationField}]");
                }

                return query;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Placeholders get bare bracketed table names first, so ChangeQueryForType can find
        /// "[table].[column]". Only afterwards are the names prefixed with "[database].dbo.". In
        /// test mode the suffix closes the IF EXISTS, so the batch returns 'True' or 'False'.
        /// </summary>
        public static string ToSqlStatement(this ExtendedLogic seq, string database, CMTrxTypeDef typeDef, DateTime statementDate, DateTime cutOffDate, bool testMode = false)
        {
            Logger.WriteLine($"Starting - {System.Reflection.MethodBase.GetCurrentMethod().Name} Class {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");

            if (seq == null) throw new ArgumentNullException(nameof(seq));
            if (string.IsNullOrEmpty(seq.Logic)) throw new ArgumentNullException("seq.Logic");

            try
            {
                var query = string.Empty;

                var bank = $"[{nameof(TWO_BankTrxImports_WORK)}]";
                var gp = $"[{nameof(TWO_BankTrxRec_WORK)}]";

                query = ReplaceFields("[GPField:", gp, seq.Logic);
                query = ReplaceFields("[BankField:", bank, query);
                var sql = !testMode ? string.Empty : ") SELECT 'True' ELSE SELECT 'False'";

                query = ChangeQueryForType(bank, gp, query, (CMTrxTypes)typeDef.CMTrxType);

                bank = $"[{database}].dbo." + bank;
                gp = $"[{database}].dbo." + gp;

                var final = PrepareSqlStatment(bank, gp, database, testMode, query, statementDate, cutOffDate);

                return AddRestriction(final, (CMTrxTypes)typeDef.CMTrxType, bank, gp) + sql;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }

        /// <summary>
        /// Label matching is exact and case-sensitive, and several labels share a column: "No." and
        /// "Document Number" both give DOCNUMBR. An unknown label throws OutOfRangeException naming
        /// this method.
        /// </summary>
        private static string GetComparisonFieldName(string source)
        {
            switch (source)
            {
                case "Paid To/Rcvd From":
                    return "paidtorcvdfrom";

                case "Checkbook ID":
                case "Checkbook":
                    return "CHEKBKID";

                case "TRX Date":
                case "Date":
                    return "TRXDATE";

                case "Check Amount":
                case "TRX Amount":
                case "Credit Amount":
                case "Credit":
                    return "TRXAMNT";

                case "Description":
                    return "DSCRIPTN";

                case "Document Number":
                case "No.":
                    return "DOCNUMBR";

                case "Debit Amount":
                case "Deposit Amount":
                case "Debit":
                    return "DepAmt";

                default:
                    throw new OutOfRangeException(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Check-side types keep only rows whose TRXAMNT is 0 on both tables, and deposit-side
        /// types only rows whose DepAmt is 0. Both also require LinkID 0 on both tables, excluding
        /// rows that are already linked.
        /// </summary>
        private static string AddRestriction(string query, CMTrxTypes cMTrxType, string t1, string t2)
        {
            try
            {
                switch (cMTrxType)
                {
                    case CMTrxTypes.CheckType:
                    case CMTrxTypes.CheckTypeCleared:
                    case CMTrxTypes.TaxType:
                    case CMTrxTypes.StubType:
                    case CMTrxTypes.WithdrawType:
                    case CMTrxTypes.TransfFromType:
                        var restrictionSqlCheckType = $" AND ({t1}.[TRXAMNT] = 0 AND {t2}.[TRXAMNT] = 0) AND ({t1}.LinkID = 0 AND {t2}.LinkID = 0)";
                        query += restrictionSqlCheckType;
                        break;

                    case CMTrxTypes.DepositType:
                    case CMTrxTypes.DepositTypeCleared:
                    case CMTrxTypes.CorrectingReceiptType:
                    case CMTrxTypes.ReversingReceiptType:
                    case CMTrxTypes.DividendType:
                    case CMTrxTypes.InterestType:
                    case CMTrxTypes.SalesType:
                        var restrictionSqlDepositType = $" AND ({t1}.[DepAmt] = 0 AND {t2}.[DepAmt] = 0) AND ({t1}.LinkID = 0 AND {t2}.LinkID = 0)";
                        query += restrictionSqlDepositType;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException(nameof(cMTrxType), cMTrxType, "Expected valid CmTrxType");
                }
                return query;
            }
            catch (Exception ex)
            {
                Logger.WriteLineException(ex);
                throw;
            }
        }
    }
}
