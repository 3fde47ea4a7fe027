// Puts a company, two employees and the first quarter of 2025's pay into the database stand-in
// (stubs/SqlServer), and the product's SY026000 row as the system holds it before first use.
// Run with Mono's C# shell: SQL_SERVER=127.0.0.1,14330 csharp -r:System.Data 017_QuasaVia/Data/StandInData.csx
using System.Data.SqlClient;
var server = Environment.GetEnvironmentVariable("SQL_SERVER") ?? "127.0.0.1,14330";
Action<string, string, object[]> run = (db, sql, p) => {
    using (var cn = new SqlConnection("Data Source=" + server + ";Initial Catalog=" + db + ";User ID=sa;Password=sa"))
    using (var cmd = new SqlCommand(sql, cn)) {
        for (int i = 0; i < p.Length; i++) cmd.Parameters.AddWithValue("@p" + i, p[i]);
        cn.Open(); cmd.ExecuteNonQuery();
    }
};
var none = new object[0];
run("DYNAMICS", "INSERT INTO SY026000 (DICTID, DATE1, TXTFIELD) VALUES (@p0, @p1, @p2)", new object[] { "3828", new DateTime(1900, 1, 1), "" });
run("DYNAMICS", "INSERT INTO SY01500 (CMPANYID, CMPNYNAM, INTERID, LOCATNID, PHONE1, ADRCNTCT, TAXREGTN) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
    new object[] { 1, "Fabrikam Inc", "TWO", "MAIN", "7175550100123", "Pat O'Neil", "12-3456789" });
run("TWO", "CREATE TABLE IF NOT EXISTS TWO03500 (SITENAME char(81) NOT NULL, PRODID smallint NOT NULL, REGNKEYS_1 char(23) NOT NULL, REGNKEYS_2 char(23) NOT NULL, REGNKEYS_3 char(23) NOT NULL, REGNKEYS_4 char(23) NOT NULL, REGNKEYS_5 char(23) NOT NULL, Registration_Keys_Advanc_1 char(23) NOT NULL, Registration_Keys_Advanc_2 char(23) NOT NULL, Registration_Keys_Advanc_3 char(23) NOT NULL, Registration_Keys_Advanc_4 char(23) NOT NULL, Registration_Keys_Advanc_5 char(23) NOT NULL, DEX_ROW_ID int IDENTITY NOT NULL)", none);
run("TWO", "INSERT INTO SY01200 (Master_Type, Master_ID, ADRSCODE, EmailToAddress) VALUES (@p0, @p1, @p2, @p3)", new object[] { "CMP", "TWO", "MAIN", "payroll@fabrikam.example" });
run("TWO", "INSERT INTO UPR40100 (FUTASUTA, ESTIDNBR, Stat_Tax_ID, FUSUWLMT, FUSUTXRT) VALUES (@p0, @p1, @p2, @p3, @p4)", new object[] { "PA", "12-34567", "1234567", 10000m, 3000000 });
foreach (var e in new[] { new object[] { "E001", "123-45-6789", "Smith", "Anne", "Marie" }, new object[] { "E002", "987-65-4321", "Van Dyke", "Bob", "" } })
    run("TWO", "INSERT INTO UPR00100 (EMPLOYID, SOCSCNUM, LASTNAME, FRSTNAME, MIDLNAME) VALUES (@p0, @p1, @p2, @p3, @p4)", e);
int n = 0;
foreach (var month in new[] { 1, 2, 3 })
    foreach (var e in new[] { new object[] { "E001", 4000m }, new object[] { "E002", 2500m } }) {
        n++;
        var date = new DateTime(2025, month, 10);
        run("TWO", "INSERT INTO UPR30100 (EMPLOYID, PYADNMBR, CHEKNMBR, CHEKDATE, VOIDED) VALUES (@p0, @p1, @p2, @p3, 0)", new object[] { e[0], n, "CHK" + n, date });
        run("TWO", "INSERT INTO UPR30300 (CMRECNUM, EMPLOYID, PYADNMBR, CHEKNMBR, PYRLRTYP, PAYROLCD, SUTASTAT, UPRTRXAM, WKSWRKD, TRXBEGDT, TRXENDDT) VALUES (@p0, @p1, @p2, @p3, 1, @p4, @p5, @p6, @p7, @p8, @p9)",
            new object[] { n, e[0], n, "CHK" + n, "HOURLY", "PA", e[1], 433, new DateTime(2025, month, 1), date });
    }
Console.WriteLine("stand-in data written to " + server);
