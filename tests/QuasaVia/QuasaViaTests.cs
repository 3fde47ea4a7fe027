/*
 * Runs the report built by PennStateDataCollection end to end against the SqlStandIn databases and
 * checks the CSV that OutputData writes. It also checks the quarter date helpers and the
 * Registration evaluation checks. A lazily run seed fills the system and company databases once.
 * Process then makes the four collection calls in order, hands OutputDS to OutputData for the A, E
 * and S records, and reads the file back. One test fills the data set by hand to check number
 * formatting without the database.
 */
using System;
using System.IO;
using EvtaNex;
using EvtaNex.Authentication;
using QuasaVia;
using QuasaVia.BAL;
using Tests.Common;
using Xunit;

namespace Tests.QuasaVia
{
    public class QuasaViaTests
    {
        /// <summary>
        /// Conn uses Co as its company database and Sys as its system database. The seed writes the
        /// company row to Sys and every other row to Co.
        /// </summary>
        const string Sys = "QVDYN", Co = "QVCO";

        static Connection Conn() => new Connection { Server = SqlStandIn.Server, Database = Co, SysDatabase = Sys, User = "sa", Password = "sa".ConvertToSecureString() };

        static void Sql(string db, string sql, params object[] values)
        {
            var p = new object[values.Length * 2];
            for (int i = 0; i < values.Length; i++) { p[2 * i] = "@p" + i; p[2 * i + 1] = values[i]; }
            SqlStandIn.Execute(db, sql, p);
        }

        /// <summary>The company, two employees and 2025's first half of pay (one voided check) in the stand-in, once per run.</summary>
        static readonly Lazy<bool> seeded = new Lazy<bool>(() =>
        {
            Sql(Sys, "INSERT INTO SY01500 (CMPANYID, CMPNYNAM, INTERID, LOCATNID, PHONE1, ADRCNTCT, TAXREGTN) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)", 1, "Fabrikam", Co, "MAIN", "7175550100123", "Pat O'Neil", "12-3456789");
            Sql(Co, "INSERT INTO SY01200 (Master_Type, Master_ID, ADRSCODE, EmailToAddress) VALUES (@p0, @p1, @p2, @p3)", "CMP", Co, "MAIN", "pay@fabrikam.example");
            // The wage base of 10,000 is what caps each employee's taxable wages in the quarter
            // totals below.
            Sql(Co, "INSERT INTO UPR40100 (FUTASUTA, ESTIDNBR, Stat_Tax_ID, FUSUWLMT, FUSUTXRT) VALUES (@p0, @p1, @p2, @p3, @p4)", "PA", "12-34567", "1234567", 10000m, 3000000);
            // One SSN has dashes and one has none; both come out as nine bare digits in the S
            // records.
            Sql(Co, "INSERT INTO UPR00100 (EMPLOYID, SOCSCNUM, LASTNAME, FRSTNAME, MIDLNAME) VALUES (@p0, @p1, @p2, @p3, @p4)", "E1", "123-45-6789", "Van Dyke", "Anne", "M");
            Sql(Co, "INSERT INTO UPR00100 (EMPLOYID, SOCSCNUM, LASTNAME, FRSTNAME, MIDLNAME) VALUES (@p0, @p1, @p2, @p3, @p4)", "E2", "987654321", "Lee", "Bob", "");
            int n = 0;
            // First quarter: E1 gets three checks of 4,000, and E2 gets 2,500 in February plus a
            // voided 9,000 in March. Second quarter: E1 gets 4,000 in April and E2 gets 3,000 in
            // May.
            foreach (var (emp, month, amount, voided) in new[] { ("E1", 1, 4000m, 0), ("E1", 2, 4000m, 0), ("E1", 3, 4000m, 0), ("E2", 2, 2500m, 0), ("E2", 3, 9000m, 1), ("E1", 4, 4000m, 0), ("E2", 5, 3000m, 0) })
            {
                // n is the payment number, the check-number suffix and the record number at once,
                // so each UPR30100 check matches exactly one UPR30300 line.
                n++;
                Sql(Co, "INSERT INTO UPR30100 (EMPLOYID, PYADNMBR, CHEKNMBR, CHEKDATE, VOIDED) VALUES (@p0, @p1, @p2, @p3, @p4)", emp, n, "C" + n, new DateTime(2025, month, 10), voided);
                // Each line adds 433 in WKSWRKD. The S records show 13 for E1's three checks and
                // 04 for E2's single counted check.
                Sql(Co, "INSERT INTO UPR30300 (CMRECNUM, EMPLOYID, PYADNMBR, CHEKNMBR, PYRLRTYP, PAYROLCD, SUTASTAT, UPRTRXAM, WKSWRKD, TRXBEGDT, TRXENDDT) VALUES (@p0, @p1, @p2, @p3, 1, @p4, @p5, @p6, @p7, @p8, @p9)",
                    n, emp, n, "C" + n, "HOURLY", "PA", amount, 433, new DateTime(2025, month, 1), new DateTime(2025, month, 10));
            }
            return true;
        });

        /// <summary>
        /// The quarter is converted first, then CalculateDateRanges gives its first and last day in
        /// 2025. The 0.0007 rate is applied to gross wages, for example 14,500 × 0.0007 = 10.15.
        /// </summary>
        static string[] Process(short quarter)
        {
            // Reading Value runs the seed only on the first call; later calls reuse the rows
            // already inserted.
            _ = seeded.Value;
            var penn = new PennStateDataCollection
            {
                ConnClass = Conn(), SutaState = "PA", EmployeeWithholdingRate = 0.0007m,
                StartDate = MiscRoutines.CalculateDateRanges(true, MiscRoutines.ConvertToQuarter(quarter), 2025),
                EndDate = MiscRoutines.CalculateDateRanges(false, MiscRoutines.ConvertToQuarter(quarter), 2025),
            };
            // Employee rows are gathered before the employer totals, which are summed from them.
            penn.Init(); penn.GetEmployerHeader(); penn.GetEmployeeData(); penn.GetEmployerData();
            // A new GUID folder per call keeps tests from reading each other's file.
            string file = Path.Combine(Path.GetTempPath(), "qv-" + Guid.NewGuid().ToString("N"), "FILE.CSV");
            var output = new OutputData { FileName = file, OutputDS = penn.OutputDS, Delimiter = "," };
            output.OutputARecord(); output.OutputERecord(); output.OutputSRecords();
            return File.ReadAllLines(file);
        }

        [Fact]
        public void QuarterIsWrittenAsAEAndSRecords()
        {
            // First quarter: gross is 12,000 + 2,500 = 14,500.00 and withholding is 10.15. Taxable
            // is 10,000 (E1 capped at the base) + 2,500 = 12,500.00. Paid counts are 1, 2, 1 for
            // January to March, and 12025 is quarter then year. Amounts are cents, zero padded to
            // 13 characters.
            var lines = Process(1);

            Assert.Equal(4, lines.Length);
            // The contact and email fields get fixed blank padding. The phone splits into ten
            // digits and a space-padded extension, and empty fields close the line.
            Assert.Equal("A,O,Pat O'Neil" + new string(' ', 40) + ",pay@fabrikam.example" + new string(' ', 300) + ",7175550100,123  , , , , , , , , , ", lines[0]);
            // Totals come from the S rows: the voided check is left out.
            Assert.Equal("E,1234567,123456789, ,12025,1    ,2    ,1    ,0000001450000,0000000001015,0000001250000,0000000375000", lines[1]);
            // In names, spaces and padding become dashes, so an empty middle name is all dashes.
            Assert.Equal("S,1234567  ,123456789,Van-Dyke-----------------,Anne-----------,M--------------,000001200000,000000000000,13, , ", lines[2]);
            Assert.Equal("S,1234567  ,987654321,Lee----------------------,Bob------------,---------------,000000250000,000000000000,04, , ", lines[3]);
        }

        [Fact]
        public void TaxableWagesStopAtTheWageBaseUsedEarlierInTheYear()
        {
            var lines = Process(2);

            // Q2 gross is 7,000, with 4.90 withheld. E1 passed the 10,000 base in Q1, while E2 has
            // 7,500 of base left, so all 3,000 of E2's May pay is taxable.
            Assert.EndsWith(",0000000700000,0000000000490,0000000300000,0000000090000", lines[1]);
        }

        [Fact]
        public void ANegativeAmountKeepsItsSignBeforeTheZeroPadding()
        {
            var ds = new global::QuasaVia.DAL.OutputData();
            ds.Tables["eRecord"].Rows.Add("E", "1234567", "123456789", "", "32025", "1", "1", "1", -150.25m, -0.11m, -150.25m, -45.08m);
            ds.Tables["sRecord"].Rows.Add("S", "1234567", "123456789", "Lee", "Bob", "", -150.25m, -150.25m, 0, "", "");
            string file = Path.Combine(Path.GetTempPath(), "qv-" + Guid.NewGuid().ToString("N"), "FILE.CSV");
            var output = new OutputData { FileName = file, OutputDS = ds, Delimiter = "," };
            // The aRecord table has no row, so no A line is written and the E record is lines[0].
            output.OutputARecord(); output.OutputERecord(); output.OutputSRecords();
            var lines = File.ReadAllLines(file);

            // The minus sign takes the first of the 13 characters and zeros fill the rest, so
            // -150.25 becomes -000000015025. S amounts use 12 characters.
            Assert.EndsWith(",-000000015025,-000000000011,-000000015025,-000000004508", lines[0]);
            Assert.Contains(",-00000015025,000000000000,", lines[1]);
        }

        /// <summary>
        /// Quarter 7 is outside 1 to 4 and still yields the first quarter's dates.
        /// </summary>
        [Theory]
        [InlineData(1, "2025-01-01", "2025-03-31")]
        [InlineData(4, "2025-10-01", "2025-12-31")]
        [InlineData(7, "2025-01-01", "2025-03-31")]
        public void QuarterDates(short quarter, string start, string end)
        {
            Assert.Equal(DateTime.Parse(start), MiscRoutines.CalculateDateRanges(true, MiscRoutines.ConvertToQuarter(quarter), 2025));
            Assert.Equal(DateTime.Parse(end), MiscRoutines.CalculateDateRanges(false, MiscRoutines.ConvertToQuarter(quarter), 2025));
            Assert.Equal(2, new DateTime(2025, 5, 31).GetQuarter());
        }

        [Fact]
        public void EvaluationStartsOnFirstUseAndExpiresAfter30Days()
        {
            // Its own database as company and system database; the registration table holds no key.
            const string sys = "QVREG";
            // Created only if missing and never filled, so CheckTicklerKeys finds no key.
            Sql(sys, "CREATE TABLE IF NOT EXISTS TWO03500 (SITENAME char(81) NOT NULL, PRODID smallint NOT NULL, REGNKEYS_1 char(23) NOT NULL, REGNKEYS_2 char(23) NOT NULL, REGNKEYS_3 char(23) NOT NULL, REGNKEYS_4 char(23) NOT NULL, REGNKEYS_5 char(23) NOT NULL, Registration_Keys_Advanc_1 char(23) NOT NULL, Registration_Keys_Advanc_2 char(23) NOT NULL, Registration_Keys_Advanc_3 char(23) NOT NULL, Registration_Keys_Advanc_4 char(23) NOT NULL, Registration_Keys_Advanc_5 char(23) NOT NULL, DEX_ROW_ID int IDENTITY NOT NULL)");
            // Dropping and recreating the table resets it on every run. Without PASSWRD,
            // CheckTicklerTable fails until AddTicklerEncryptedDateField succeeds.
            Sql(sys, "DROP TABLE SY026000");
            Sql(sys, "CREATE TABLE SY026000 (DICTID char(15) NOT NULL, DATE1 datetime NOT NULL, DEX_ROW_ID int IDENTITY NOT NULL, TXTFIELD text NOT NULL)");
            Sql(sys, "INSERT INTO SY026000 (DICTID, DATE1, TXTFIELD) VALUES (@p0, @p1, @p2)", "3828", new DateTime(1900, 1, 1), "");
            var conn = Conn(); conn.Database = conn.SysDatabase = sys;
            var reg = new Registration { ConnClass = conn };

            Assert.False(reg.CheckTicklerTable());
            Assert.True(reg.AddTicklerEncryptedDateField());
            Assert.True(reg.CheckTicklerTable());
            Assert.False(reg.CheckTicklerKeys());
            // The first check records today as the start, so 29 days later still validates.
            Assert.Equal(DateTime.Today, reg.CheckTicklerDate());
            Assert.True(reg.ValidateTicklerKeysAndDate(DateTime.Now.AddDays(29)));

            // The stored start moves 31 days back, past the 30-day limit, so validation throws
            // RegistrationError2.
            Sql(sys, "UPDATE SY026000 SET PASSWRD = @p0", reg.SetDateValue(DateTime.Today.AddDays(-31)));
            var ex = Assert.Throws<Exception>(() => reg.ValidateTicklerKeysAndDate(DateTime.Now));
            Assert.Equal(Registration.RegistrationError2, ex.Message);
        }
    }
}
