/*
 * Exercises bank file import through temporary files, each written into its own fresh folder.
 * Candidate formats are built as FormatterCriteria, and the test checks which of them Reader
 * reports as matches. OFX files are read through OfxController.OfxReader into XML and mapped into
 * OfxRecord values, using either the sample configuration or an edited copy of the shipped one.
 * The remaining tests cover the payments-sign rule in DataManager and how StreamReaderHelper
 * splits a delimited row that holds a quoted line break.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

using EzBankRec.Common.Descriptor;
using EzBankRec.DataModel.DAL;
using EzBankRec.DataModel.Models;
using EzBankRec.FileReader.BAL;
using EzBankRec.FileReader.Configuration;
using Xunit;

namespace Tests.EzBankRec
{
    /// <summary>The rules the import rests on: which bank format a file is, and how an OFX file is read.</summary>
    public class ParsingTests
    {
        static string Temp(string name, string text)
        {
            // A new GUID-named folder per call keeps tests from sharing files, while the file
            // keeps the exact name given, which the config test needs.
            string dir = Path.Combine(Path.GetTempPath(), "ebr-parse-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, name), text);
            return Path.Combine(dir, name);
        }

        /// <summary>
        /// The name is passed for both constructor arguments, and the delimiter defaults to CSV.
        /// The callback sets only the fields that the pattern type reads.
        /// </summary>
        static FormatterCriteria Format(string name, ImportPatternTypes pattern, Action<FormatterCriteria> set, ImportFileTypes delimiter = ImportFileTypes.CSV)
        {
            var c = new FormatterCriteria(name, name, delimiter) { PatternType = pattern };
            set(c);
            return c;
        }

#pragma warning disable CS0618 // FormatHelper.FormatHandler reads the matches through this Reader.
        /// <summary>
        /// The keys are sorted so the assertions compare names without depending on dictionary
        /// order.
        /// </summary>
        static string[] Matches(string file, params FormatterCriteria[] formats) =>
            new Reader(file, formats).AvailableFormatMatches.Keys.OrderBy(k => k).ToArray();
#pragma warning restore CS0618

        [Fact]
        public void FormatDetection_MatchesEachPatternTypeOnlyWhereItsRuleHolds()
        {
            string csv = Temp("bank.csv", " Date , Amount,\"Memo, long\"\r\n01/05/2024,10.00,x\r\n");
            var found = Matches(csv,
                // Column names: trimmed, case-sensitive; a quoted comma stays in its column (quotes kept).
                Format("names", ImportPatternTypes.Column_Name_Match, c => c.ColumnNames = new Dictionary<short, string> { [1] = "Date", [2] = "Amount", [3] = "\"Memo, long\"" }),
                Format("names-case", ImportPatternTypes.Column_Name_Match, c => c.ColumnNames = new Dictionary<short, string> { [1] = "DATE" }),
                Format("names-past-end", ImportPatternTypes.Column_Name_Match, c => c.ColumnNames = new Dictionary<short, string> { [4] = "Memo" }),
                // Column types: every row read after the header converts.
                Format("types", ImportPatternTypes.Column_Type_Match, c => { c.IgnoreHeaderRow = true; c.ColumnTypes = new Dictionary<short, Type> { [1] = typeof(DateTime), [2] = typeof(decimal) }; }),
                Format("types-bad", ImportPatternTypes.Column_Type_Match, c => { c.IgnoreHeaderRow = true; c.ColumnTypes = new Dictionary<short, Type> { [3] = typeof(decimal) }; }),
                // Contains: any case, only within LinesToRead (and on ExactLine when set).
                Format("contains", ImportPatternTypes.Contains_Match, c => c.StringToSearchFor = "aMOUNT"),
                Format("contains-too-far", ImportPatternTypes.Contains_Match, c => c.StringToSearchFor = "10.00"),
                Format("contains-line-2", ImportPatternTypes.Contains_Match, c => { c.StringToSearchFor = "10.00"; c.LinesToRead = 2; c.ExactLine = 2; }),
                // Exact: the whole trimmed line, on the line asked for.
                Format("exact", ImportPatternTypes.Exact_Match_On_Line, c => { c.StringToSearchFor = "01/05/2024,10.00,x "; c.LinesToRead = 2; }),
                Format("exact-wrong-line", ImportPatternTypes.Exact_Match_On_Line, c => { c.StringToSearchFor = "01/05/2024,10.00,x"; c.LinesToRead = 2; c.ExactLine = 1; }),
                Format("exact-part", ImportPatternTypes.Exact_Match_On_Line, c => c.StringToSearchFor = "Date"),
                // A format of another delimiter is not tried once one of the comma formats matched.
                Format("ofx", ImportPatternTypes.Contains_Match, c => c.StringToSearchFor = "Date", ImportFileTypes.OFX));
            Assert.Equal(new[] { "contains", "contains-line-2", "exact", "names", "types" }, found);

            // Tab-delimited files are tried once the comma formats found nothing.
            string tab = Temp("bank.txt", "Date\tAmount\r\n01/05/2024\t10.00\r\n");
            // Both formats share one names dictionary, so only the delimiter differs. Split on
            // commas, the tab line is a single field holding Date, a tab and Amount.
            var names = new Dictionary<short, string> { [1] = "Date", [2] = "Amount" };
            Assert.Equal(new[] { "tab" }, Matches(tab,
                Format("comma", ImportPatternTypes.Column_Name_Match, c => c.ColumnNames = names),
                Format("tab", ImportPatternTypes.Column_Name_Match, c => c.ColumnNames = names, ImportFileTypes.Text)));
        }

        [Fact]
        public void FormatDetection_NameAndTypeMatchChecksTheRowsAfterTheHeader()
        {
            // The header names alone make no match: the rows read after them must convert too.
            Action<FormatterCriteria> rule = c => { c.IgnoreHeaderRow = true; c.ColumnNames = new Dictionary<short, string> { [1] = "Date", [2] = "Amount" }; c.ColumnTypes = new Dictionary<short, Type> { [1] = typeof(DateTime), [2] = typeof(decimal) }; };
            // Both the names and the converted row hold, so the one format matches.
            Assert.Equal(new[] { "both" }, Matches(Temp("good.csv", "Date,Amount\r\n01/05/2024,10.00\r\n"), Format("both", ImportPatternTypes.Column_Name_And_Type_Match, rule)));
            // The header is the same, but soon and ten convert to neither DateTime nor decimal, so
            // nothing matches.
            Assert.Empty(Matches(Temp("bad.csv", "Date,Amount\r\nsoon,ten\r\n"), Format("both", ImportPatternTypes.Column_Name_And_Type_Match, rule)));
        }

        [Fact]
        public void TypicalBalance_PaymentsFollowThePaymentsModel()
        {
            // Only the payments model flips the sign; the deposits model is left at its default.
            var imp = new ImportMappings { TypicalBalancePaymentsModel = new TypicalBalanceType(new ModifyTransaction(TypicalBalanceCMTrxTypeActionTypes.DoNothing, TypicalBalanceAmountActionTypes.Positive)) };
            using (var dm = new DataManager())
            {
                // The check row's -9.99 payment comes back as 9.99, while the deposit of 0 is left
                // alone.
                var record = dm.HandleNegativeTrxAmounts(imp, new FormatDestinationRecord { TrxType = "CHK", DepositAmount = "0", PaymentAmount = "-9.99" });
                Assert.Equal(("0", "9.99"), (record.DepositAmount, record.PaymentAmount));
            }
        }

        [Fact]
        public void Ofx_ClosesTheSgmlTagsAndMapsEachTransaction()
        {
            // The mapping settings come from the Sample OFX format in the test configuration.
            var settings = GpRows.Config().FileFormats.Single(f => f.Name == "Sample OFX").ImportMappings.OfxSettings;
            // One line after the header: several tags, no end tags, a bare '&', a date with time and zone.
            string file = Temp("one-line.ofx", "OFXHEADER:100\r\n\r\n<OFX><BANKMSGSRSV1><STMTTRNRS><STMTRS><BANKTRANLIST>"
                + "<STMTTRN><TRNTYPE>CHECK<DTPOSTED>20240105120000[-5:EST]<TRNAMT>-9.99<CHECKNUM>1001<NAME>A & B<MEMO>REF7</STMTTRN>"
                + "<STMTTRN><TRNTYPE>credit<DTPOSTED>20240106<TRNAMT>25<NAME>DEP</STMTTRN>"
                + "</BANKTRANLIST></STMTRS></STMTTRNRS></BANKMSGSRSV1></OFX>\r\n");
            // Once OfxReader has closed the bare SGML tags, both STMTTRN elements can be found as
            // XML descendants.
            var trans = OfxController.OfxReader(settings.OfxTypeMappings, file).Descendants("STMTTRN").ToList();
            Assert.Equal(2, trans.Count);

            var check = new OfxRecord(trans[0], Guid.NewGuid(), " uptown trust ", "one-line.ofx", settings, 1, false, ProcessStatusTypes.New);
            var deposit = new OfxRecord(trans[1], Guid.NewGuid(), "UPTOWN TRUST", "one-line.ofx", settings, 2, false, ProcessStatusTypes.New);
            // The checkbook ID is trimmed and upper-cased. The '&' survives, NAME and MEMO are
            // joined with no separator, and the CHECK type maps to CHK.
            Assert.Equal(("UPTOWN TRUST", "1001", "A & BREF7", "CHK"), (check.CheckBookID, check.CheckNumber, check.Description, check.TransType));
            // The negative amount lands in CreditAmount as a positive value, and the posted time
            // is kept while the bracketed zone is not applied.
            Assert.Equal((0m, 9.99m, new DateTime(2024, 1, 5, 12, 0, 0)), (check.DebitAmount, check.CreditAmount, check.TransactionDate));
            // A lowercase credit still maps to DEP, and with no MEMO the description is the NAME
            // alone.
            Assert.Equal((25m, 0m, "DEP", "DEP"), (deposit.DebitAmount, deposit.CreditAmount, deposit.Description, deposit.TransType));
        }

        [Fact]
        public void Ofx_ATypeWithOnlyNegativesTypesAPaymentAsAPayment()
        {
            // The shipped format with DEBIT mapped by its negatives only (no Positives, no Absolutes).
            string shipped = File.ReadAllText(GpRows.File("010_EzBankRec", "Data", Messages.ConfigEzBankFileFormatterFileName));
            // The copy swaps the WDL Absolutes entry for a Negatives entry and keeps the config
            // file name.
            string config = Temp(Messages.ConfigEzBankFileFormatterFileName, shipped.Replace("<Absolutes>WDL</Absolutes>", "<Negatives>WDL</Negatives>"));
            OfxSettings settings;
            using (var cp = new ConfigProcessorFileFormatter(Messages.ConfigEzBankFileFormatterFileName, Messages.ConfigEzBankFileFormatterClient, Messages.ConfigEzBankFileFormatterVersion, true))
            {
                // The edited copy is loaded before Read, and the processor is disposed once the
                // settings are taken.
                cp.Load(config);
                settings = ((FileFormatterConfigData)cp.Read()).FileFormats.Single(f => f.Name == "Sample OFX").ImportMappings.OfxSettings;
            }

            // The file is read as the shipped format reads it; the record takes the changed mapping.
            var fee = OfxController.OfxReader(GpRows.Config().FileFormats.Single(f => f.Name == "Sample OFX"), GpRows.Sample("sample.ofx")).Descendants("STMTTRN").ElementAt(1);
            var record = new OfxRecord(fee, Guid.NewGuid(), "UPTOWN TRUST", "sample.ofx", settings, 1, false, ProcessStatusTypes.New);
            // Mapped by its negatives only, the fee still lands as a 42.50 credit typed WDL.
            Assert.Equal((42.50m, "WDL"), (record.CreditAmount, record.TransType));
        }

        [Fact]
        public void DelimitedRow_KeepsALineBreakInsideQuotesInItsField()
        {
            // The first row has a bare LF inside quotes and ends at CRLF, and the second row has
            // no line terminator at all.
            using (var reader = new StreamReaderExtended(new MemoryStream(System.Text.Encoding.ASCII.GetBytes("01/05/2024,\"RENT\nMAY\",10.00\r\n01/06/2024,DEP,25.00"))))
            {
                // The quoted field keeps both its quotes and its line break, and the read stops
                // after the third field.
                Assert.Equal(new[] { "01/05/2024", "\"RENT\nMAY\"", "10.00" }, EvtaNex.Shared.StreamReaderHelper.ReadLines(reader, ',', '"').ToArray());
                // A second call on the same reader continues from where the first one stopped.
                Assert.Equal(new[] { "01/06/2024", "DEP", "25.00" }, EvtaNex.Shared.StreamReaderHelper.ReadLines(reader, ',', '"').ToArray());
            }
        }
    }
}
