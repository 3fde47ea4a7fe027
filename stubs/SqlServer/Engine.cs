// Stand-in for the accounting system's SQL Server: one session's databases, kept as SQLite files
// (one per database name, attached under that name), running the T-SQL statements it is sent.
using System.Globalization;
using System.Text.RegularExpressions;
using System.Text;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStandIn;

sealed class SqlErr : Exception
{
    public int Number;
    public SqlErr(int number, string message) : base(message) { Number = number; }
}

/// <summary>A result column with the SQL Server type its declared type gives.</summary>
sealed class Col
{
    public string Name, T = "nvarchar";
    public int Len = 4000;
    public byte P = 18, S;
    public bool Ident;

    public static Col FromDecl(string name, string decl)
    {
        var c = new Col { Name = name };
        decl = decl.Trim().ToLowerInvariant();
        if (decl.StartsWith("identity ")) { c.Ident = true; decl = decl[9..].Trim(); }
        int p = decl.IndexOf('(');
        string b = (p < 0 ? decl : decl[..p]).Trim();
        var a = p < 0 ? Array.Empty<int>() : decl[(p + 1)..].TrimEnd(')').Split(',').Select(x => int.TryParse(x.Trim(), out var v) ? v : -1).ToArray();
        c.T = b switch
        {
            "integer" or "int" => "int", "bigint" or "smallint" or "tinyint" or "bit" or "money" or "float" or "datetime" or "char" or "varchar"
                or "nchar" or "nvarchar" or "uniqueidentifier" or "binary" or "varbinary" => b,
            "decimal" or "numeric" => b, "smallmoney" => "money", "real" or "double" => "float", "boolean" => "bit",
            "date" or "datetime2" or "smalldatetime" or "datetimeoffset" => "datetime",
            "text" => "varchar", "ntext" or "xml" or "sysname" => "nvarchar", "image" or "blob" => "varbinary",
            "timestamp" or "rowversion" => "binary", _ => "nvarchar"
        };
        if (b is "text" or "ntext" or "xml" or "image" or "blob") c.Len = -1;
        else if (b == "sysname") c.Len = 128;
        else if (b is "timestamp" or "rowversion") c.Len = 8;
        else if (c.T is "char" or "varchar" or "nchar" or "nvarchar" or "binary" or "varbinary") c.Len = a.Length > 0 ? a[0] : b is "char" or "nchar" or "binary" ? 1 : 4000;
        if (c.T is "decimal" or "numeric") { c.P = (byte)(a.Length > 0 ? a[0] : 18); c.S = (byte)(a.Length > 1 ? a[1] : 0); }
        return c;
    }
}

interface ISink
{
    void Rows(Col[] cols, List<object[]> rows);
    void Done(bool select, long count);
    void DbChanged(string old, string now);
    void Tran(int kind);
}

sealed partial class Engine : IDisposable
{
    static string dir, script;
    static readonly HashSet<string> prepared = new(TSql.IC);
    static readonly object gate = new();
    public static readonly string[] Builtin = { "tempdb", "temp", "main" };

    SqliteConnection conn;
    sqlite3 Db => conn.Handle;
    ISink sink;
    Dictionary<string, object> pars = new(TSql.IC);
    readonly HashSet<string> attached = new(TSql.IC);
    public string Database;
    public bool InTran;
    long lastCount;

    public static void Init(string folder, string scriptFile)
    {
        dir = folder; Directory.CreateDirectory(dir);
        script = File.Exists(scriptFile) ? File.ReadAllText(scriptFile) : "";
        Batteries_V2.Init();
    }

    public Engine(string database) { login = database; Open(database); }
    readonly string login;

    static string FileOf(string name) => Path.Combine(dir, name.ToUpperInvariant() + ".db");

    void Open(string name)
    {
        if (!Regex.IsMatch(name, @"^[A-Za-z_][A-Za-z0-9_]*$") || Builtin.Contains(name.ToLowerInvariant()))
            throw new SqlErr(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly.");
        conn?.Dispose();
        conn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = FileOf(name), Pooling = false }.ToString());
        conn.Open();
        Functions(conn);
        Exec("PRAGMA busy_timeout=15000");
        Exec("PRAGMA journal_mode=WAL");
        Exec(MetaDdl);
        Database = name; attached.Clear();
        lock (gate)
        {
            if (prepared.Add(name) && script.Length > 0)
            {
                var keep = sink; sink = null; EmptyDefaults = true;
                try { Execute(script, null, null); } finally { sink = keep; EmptyDefaults = false; }
            }
        }
        foreach (var f in Directory.GetFiles(dir, "*.db").Take(9))
            if (!Path.GetFileNameWithoutExtension(f).Eq(name)) Attach(Path.GetFileNameWithoutExtension(f));
    }

    void Attach(string name)
    {
        if (attached.Contains(name) || name.Eq(Database)) return;
        if (!prepared.Contains(name)) { using var other = new Engine(name); }
        Exec($"ATTACH DATABASE '{FileOf(name).Replace("'", "''")}' AS \"{name}\"");
        attached.Add(name);
    }

    public void Dispose() => conn?.Dispose();

    #region Names for the rewriter

    public bool IsDatabase(string name) => name.Eq("tempdb") || name.Eq(Database)
        || attached.Contains(name) || File.Exists(FileOf(name));

    public Tok SchemaOf(string name)
    {
        if (name.Eq("tempdb")) return Tok.W("temp");
        if (name.Eq(Database)) return Tok.W("main");
        if (!attached.Contains(name))
        {
            if (InTran) throw new SqlErr(50000, $"Database '{name}' must be used once outside a transaction before a transaction uses it.");
            Attach(name);
        }
        return new Tok(K.Id, name);
    }

    public object Param(string name) => pars.TryGetValue(name, out var v) ? v : null;

    public Tok Global(string name) => name switch
    {
        "@@ROWCOUNT" => new Tok(K.Num, lastCount.ToString()),
        "@@TRANCOUNT" => new Tok(K.Num, InTran ? "1" : "0"),
        "@@SPID" => new Tok(K.Num, "51"),
        "@@VERSION" => new Tok(K.Str, "Microsoft SQL Server 2014 (stand-in over SQLite)"),
        "@@SERVERNAME" => new Tok(K.Str, "127.0.0.1"),
        "@@ERROR" => new Tok(K.Num, "0"),
        _ => Tok.W("NULL")
    };

    public Tok ObjectId(string name, string type)
    {
        if (name == null) return Tok.W("NULL");
        var parts = name.Split('.').Select(p => p.Trim().Trim('[', ']', '"')).ToArray();
        string obj = parts[^1], schema = obj.StartsWith("#") ? "temp" : "main";
        if (parts.Length == 3 && parts[0].Length > 0 && IsDatabase(parts[0])) { var s = SchemaOf(parts[0]); schema = s.K == K.Id ? "\"" + s.T + "\"" : s.T; }
        string ty = (type ?? "").Trim().ToUpperInvariant(), kind = ty switch { "U" => "table", "V" => "view", "TR" => "trigger", "" => null, _ => "none" };
        var rows = Query($"SELECT type FROM {schema}.sqlite_master WHERE name = @n COLLATE NOCASE", new() { ["@n"] = obj });
        bool hit = rows.Any(r => kind == null ? (string)r[0] != "index" : (string)r[0] == kind);
        if (!hit && schema != "temp" && ty is "" or "FN" or "IF" or "TF" or "P")
            hit = Query($"SELECT type FROM {schema}.__func WHERE name = @n", new() { ["@n"] = obj }).Any(r => ty == "" || (string)r[0] == ty);
        // The id comes from a hash of the upper-cased name alone, not from an id SQL Server
        // assigns to each object, so objects with the same name in different databases get the
        // same id here.
        return hit ? new Tok(K.Num, Oid(obj).ToString()) : Tok.W("NULL");
    }

    #endregion

    #region Running

    public void Execute(string sql, Dictionary<string, object> parameters, ISink s)
    {
        sink = s ?? sink;
        pars = parameters ?? new(TSql.IC);
        foreach (var st in TSql.Parse(TSql.Tokenize(sql))) Run(st);
    }

    void Run(Stmt s)
    {
        if (s.Block != null) { foreach (var x in s.Block) Run(x); return; }
        if (s.Cond != null)
        {
            var c = new List<Tok> { new(K.Word, "SELECT"), new(K.Word, "CASE"), new(K.Word, "WHEN") };
            c.AddRange(s.Cond); c.AddRange(TSql.Tokenize("THEN 1 ELSE 0 END"));
            var b = Scalar(c);
            var next = Convert.ToInt64(b ?? 0L) != 0 ? s.Then : s.Else;
            if (next != null) Run(next);
            return;
        }
        try { Simple(s.Toks); }
        finally { if (InTran && raw.sqlite3_get_autocommit(Db) != 0) InTran = false; }
    }

    /// <summary>Runs SQLite text; sends each result set and each row count to the sink unless quiet.</summary>
    List<object[]> RunSql(string sql, bool dml, Dictionary<int, string> hints = null, List<Tok> toks = null, bool quiet = false)
    {
        List<object[]> last = null;
        string rest = sql;
        while (!string.IsNullOrWhiteSpace(rest))
        {
            if (raw.sqlite3_prepare_v2(Db, rest, out sqlite3_stmt st, out string tail) != 0) throw Error();
            rest = tail;
            if (st == null || st.IsInvalid) continue;
            using (st)
            {
                for (int i = 1, n = raw.sqlite3_bind_parameter_count(st); i <= n; i++)
                {
                    var pn = raw.sqlite3_bind_parameter_name(st, i).utf8_to_string();
                    if (pn == null) continue;
                    if (!pars.ContainsKey(pn)) throw new SqlErr(137, $"Must declare the scalar variable \"{pn}\".");
                    Bind(st, i, Param(pn));
                }
                int cols = raw.sqlite3_column_count(st);
                var rows = new List<object[]>();
                int rc;
                while ((rc = raw.sqlite3_step(st)) == raw.SQLITE_ROW)
                {
                    var row = new object[cols];
                    for (int i = 0; i < cols; i++)
                        row[i] = raw.sqlite3_column_type(st, i) switch
                        {
                            raw.SQLITE_INTEGER => raw.sqlite3_column_int64(st, i),
                            raw.SQLITE_FLOAT => raw.sqlite3_column_double(st, i),
                            raw.SQLITE_TEXT => raw.sqlite3_column_text(st, i).utf8_to_string(),
                            raw.SQLITE_BLOB => raw.sqlite3_column_blob(st, i).ToArray(),
                            _ => null
                        };
                    rows.Add(row);
                }
                if (rc != raw.SQLITE_DONE) throw Error();
                if (cols == 0)
                {
                    if (dml) { lastCount = raw.sqlite3_changes(Db); if (!quiet) sink?.Done(false, lastCount); }
                    continue;
                }
                lastCount = rows.Count; last = rows;
                if (quiet || sink == null) continue;
                var cs = new Col[cols];
                for (int i = 0; i < cols; i++)
                {
                    string name = raw.sqlite3_column_name(st, i).utf8_to_string() ?? "", decl = raw.sqlite3_column_decltype(st, i).utf8_to_string();
                    if (decl == null && hints != null && hints.TryGetValue(i, out var h)) decl = h.Contains(':') ? Resolve(h, toks) : h;
                    if (decl == null) decl = typed.GetValueOrDefault(name);
                    if (!Regex.IsMatch(name, @"^([A-Za-z_#@$][\w#@$ ]*)?$")) name = "";
                    cs[i] = decl != null ? Col.FromDecl(name, decl) : Infer(name, rows, i);
                }
                sink.Rows(cs, rows);
                sink.Done(true, rows.Count);
            }
        }
        return last;
    }

    SqlErr Error()
    {
        string m = raw.sqlite3_errmsg(Db).utf8_to_string();
        var x = Regex.Match(m, @"^(?<k>no such table|no such column|UNIQUE constraint failed|NOT NULL constraint failed|no such view|table|view): ?(?<w>\S+)");
        if (!x.Success) return new SqlErr(50000, m);
        string w = x.Groups["w"].Value;
        return x.Groups["k"].Value switch
        {
            "no such table" or "no such view" => new SqlErr(208, $"Invalid object name '{w}'."),
            "no such column" => new SqlErr(207, $"Invalid column name '{w}'."),
            "UNIQUE constraint failed" => new SqlErr(2627, $"Violation of PRIMARY KEY constraint. Cannot insert duplicate key ({m[(m.IndexOf(':') + 2)..]})."),
            "NOT NULL constraint failed" => new SqlErr(515, $"Cannot insert the value NULL into column '{w}'; column does not allow nulls. INSERT fails."),
            _ when m.Contains("already exists") => new SqlErr(2714, $"There is already an object named '{w}' in the database."),
            _ => new SqlErr(50000, m)
        };
    }

    static Col Infer(string name, List<object[]> rows, int i)
    {
        var v = rows.Select(r => r[i]).Where(x => x != null).ToList();
        if (v.Count == 0) return Col.FromDecl(name, "int");
        if (v.All(x => x is long)) return Col.FromDecl(name, v.All(x => (long)x is >= int.MinValue and <= int.MaxValue) ? "int" : "bigint");
        if (v.All(x => x is long or double)) return Col.FromDecl(name, "float");
        if (v.All(x => x is byte[])) return Col.FromDecl(name, "varbinary(-1)");
        return Col.FromDecl(name, v.Any(x => x.ToString().Length > 4000) ? "nvarchar(-1)" : "nvarchar(4000)");
    }

    /// <summary>Type of an aggregate over a column, from the tables the statement names.</summary>
    string Resolve(string hint, List<Tok> t)
    {
        string col = hint[(hint.IndexOf(':') + 1)..];
        // A derived table's column ("x.COL AS value", as LINQ to SQL writes MAX over a subquery) stands for COL.
        for (int k = 1; t != null && k + 1 < t.Count; k++)
            if (t[k].Is("AS") && t[k + 1].T.Eq(col) && t[k - 1].IsName && !t[k - 1].T.Eq(col)) { col = t[k - 1].T; break; }
        for (int i = 0; t != null && i + 1 < t.Count; i++)
        {
            if (!(t[i].Is("FROM") || t[i].Is("JOIN")) || !t[i + 1].IsName) continue;
            string table = t[i + 1].ToString();
            if (i + 3 < t.Count && t[i + 2].IsOp(".")) table = t[i + 1] + "." + "pragma_table_info(" + new Tok(K.Str, t[i + 3].T) + ")";
            else table = "pragma_table_info(" + new Tok(K.Str, t[i + 1].T) + ")";
            var r = Query($"SELECT type FROM {table} WHERE name = @c COLLATE NOCASE", new() { ["@c"] = col });
            if (r.Count == 0) continue;
            var c = Col.FromDecl("", (string)r[0][0]);
            if (!hint.StartsWith("sum:")) return (string)r[0][0];
            return c.T switch
            {
                "int" or "smallint" or "tinyint" or "bit" => "int", "decimal" or "numeric" => $"decimal(38,{c.S})", _ => c.T
            };
        }
        return null;
    }

    /// <summary>Names of the text columns of the tables a statement names.</summary>
    public HashSet<string> TextColumns(List<Tok> t)
    {
        HashSet<string> r; lock (fns) r = new(textParams, TSql.IC);
        for (int i = 0; t != null && i + 1 < t.Count; i++)
        {
            if (!(t[i].Is("FROM") || t[i].Is("JOIN") || t[i].Is("UPDATE") || t[i].Is("INTO")) || !t[i + 1].IsName) continue;
            int j = i + 1; while (j + 2 < t.Count && t[j + 1].IsOp(".") && t[j + 2].IsName) j += 2;
            string schema = j - 2 > i && IsDatabase(t[j - 2 - (t[j - 2].Is("dbo") ? 2 : 0)].T) ? SchemaOf(t[j - 2 - (t[j - 2].Is("dbo") ? 2 : 0)].T) + "." : "";
            foreach (var c in Query($"SELECT name, type FROM {schema}pragma_table_info(@t)", new() { ["@t"] = t[j].T }))
                if (c[1] is string ty && (ty.Contains("char", StringComparison.OrdinalIgnoreCase) || ty.Contains("text", StringComparison.OrdinalIgnoreCase))) r.Add((string)c[0]);
        }
        return r;
    }

    List<object[]> Query(string sql, Dictionary<string, object> p)
    {
        var keep = pars; pars = p;
        try { return RunSql(sql, false, quiet: true) ?? new(); } finally { pars = keep; }
    }

    void Exec(string sql)
    {
        if (raw.sqlite3_exec(Db, sql, null, null, out var msg) != 0) throw new SqlErr(50000, msg ?? "");
    }

    object Scalar(List<Tok> select)
    {
        var rw = new Rewriter(this);
        var t = rw.Rewrite(Inline(select));
        if (rw.Catalog) BuildCatalog();
        var r = RunSql(TSql.Join(t), false, quiet: true);
        return r?.Count > 0 ? r[0][0] : null;
    }

    static void Bind(sqlite3_stmt st, int i, object v)
    {
        switch (v)
        {
            case null or DBNull: raw.sqlite3_bind_null(st, i); break;
            case bool b: raw.sqlite3_bind_int64(st, i, b ? 1 : 0); break;
            case long or int or short or byte or sbyte or ushort or uint: raw.sqlite3_bind_int64(st, i, Convert.ToInt64(v)); break;
            case decimal m when m == decimal.Truncate(m) && Math.Abs(m) < long.MaxValue: raw.sqlite3_bind_int64(st, i, (long)m); break;
            case decimal or double or float: raw.sqlite3_bind_double(st, i, Convert.ToDouble(v, CultureInfo.InvariantCulture)); break;
            case DateTime d: raw.sqlite3_bind_text(st, i, d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)); break;
            case DateTimeOffset o: raw.sqlite3_bind_text(st, i, o.DateTime.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)); break;
            case Guid g: raw.sqlite3_bind_text(st, i, g.ToString().ToUpperInvariant()); break;
            case byte[] a: raw.sqlite3_bind_blob(st, i, a); break;
            default: raw.sqlite3_bind_text(st, i, Convert.ToString(v, CultureInfo.InvariantCulture)); break;
        }
    }

    #endregion

    #region Transactions

    public void Begin()
    {
        // A second BEGIN while a transaction is open does nothing here, while SQL Server raises
        // @@TRANCOUNT by one and then needs one COMMIT for each BEGIN.
        if (InTran) return;
        Exec("BEGIN"); InTran = true; sink?.Tran(1);
    }

    public void Commit()
    {
        if (!InTran) throw new SqlErr(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        // One COMMIT ends the whole transaction here, while on SQL Server, after nested BEGINs,
        // each COMMIT only lowers @@TRANCOUNT until it reaches zero.
        Exec("COMMIT"); InTran = false; sink?.Tran(2);
    }

    public void Rollback(string savepoint = null)
    {
        if (!InTran) throw new SqlErr(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        if (!string.IsNullOrEmpty(savepoint)) { Exec($"ROLLBACK TO \"{savepoint}\""); return; }
        Exec("ROLLBACK"); InTran = false; sink?.Tran(3);
        lock (fns) fns.Clear();
    }

    public void Reset()
    {
        if (InTran) { try { Exec("ROLLBACK"); } catch (SqlErr) { } InTran = false; lock (fns) fns.Clear(); }
        if (!Database.Eq(login)) Use(login);
    }

    public void Use(string name)
    {
        if (name.Eq(Database)) { sink?.DbChanged(Database, Database); return; }
        if (InTran) throw new SqlErr(50000, "USE is not possible inside a transaction in the stand-in.");
        string old = Database;
        try { Open(name); }
        catch { Open(old); throw; }
        sink?.DbChanged(old, name);
    }

    #endregion
}
