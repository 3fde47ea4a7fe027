// Stand-in for the accounting system's SQL Server: turns each T-SQL statement form the programs
// send (DDL, DML, variables, procedures, catalogue views) into SQLite statements.
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

sealed partial class Engine
{
    /// <summary>
    /// These security procedures are accepted and do nothing, so no role, user, membership or owner
    /// change takes place as it would in SQL Server.
    /// </summary>
    static readonly HashSet<string> NoOpProcs = new(TSql.IC)
    { "sp_addrole", "sp_addrolemember", "sp_droprole", "sp_droprolemember", "sp_grantdbaccess", "sp_adduser", "sp_changeobjectowner", "sp_reset_connection" };
    static readonly HashSet<string> ColEnd = new(TSql.IC)
    { "NOT", "NULL", "CONSTRAINT", "PRIMARY", "UNIQUE", "CHECK", "REFERENCES", "IDENTITY", "COLLATE", "DEFAULT", "ROWGUIDCOL", "SPARSE" };

    static List<Tok> W(string s) => TSql.Tokenize(s);

    void Simple(List<Tok> t)
    {
        if (t.Count == 0) return;
        var rw = new Rewriter(this);
        string f = t[0].U, s1 = t.Count > 1 ? t[1].U : "";
        typed = new(TSql.IC);
        if (f is "CREATE" or "ALTER" && t.Take(4).Any(x => x.Is("FUNCTION") || x.Is("PROCEDURE") || x.Is("PROC"))) { CreateRoutine(t); return; }
        t = Inline(t);
        switch (f)
        {
            case "USE": Use(t[1].T); return;
            case "GRANT" or "DENY" or "REVOKE": Grant(t); return;
            case "PRINT" or "RETURN" or "GO": return;
            // Any SET statement reaching this point is ignored, so session options such as NOCOUNT
            // or XACT_ABORT have no effect, unlike SQL Server.
            case "SET": return;
            case "BEGIN": Begin(); return;
            case "COMMIT": Commit(); return;
            case "ROLLBACK": Rollback(t.Count > 2 && t[2].IsName ? t[2].T : null); return;
            case "EXEC" or "EXECUTE": Proc(t); return;
            case "TRUNCATE": RunSql("DELETE FROM " + TSql.Join(rw.Rewrite(t.GetRange(2, t.Count - 2))), false); return;
            case "CREATE" or "ALTER" when t.Any(x => x.Is("VIEW")): View(t, rw); return;
            case "CREATE" when s1 == "TABLE": CreateTable(t, rw); return;
            // CREATE INDEX, ROLE, USER, LOGIN and SCHEMA do nothing; no index is built, so a
            // unique index does not reject duplicates as it would in SQL Server.
            case "CREATE" when s1 is "ROLE" or "USER" or "LOGIN" or "SCHEMA" || t.Take(4).Any(x => x.Is("INDEX")): return;
            case "CREATE" or "ALTER" when s1 == "TRIGGER":
                throw new SqlErr(50000, $"{f} {s1} is not supported by the SQL Server stand-in.");
            case "ALTER" when s1 == "TABLE": AlterTable(t, rw); return;
            case "DROP": Drop(t, rw); return;
            case "UPDATE": Update(t, rw); return;
            case "DELETE": Delete(t, rw); return;
            case "INSERT":
                if (!t[1].Is("INTO")) t.Insert(1, Tok.W("INTO"));
                Dml(t, rw); return;
            default:
                {
                    var q = rw.Rewrite(t); if (rw.Catalog) BuildCatalog();
                    Named(t);
                    RunSql(TSql.Join(q), f is "INSERT" or "UPDATE" or "DELETE" or "MERGE", Rewriter.SelectHints(t), q);
                    return;
                }
        }
    }

    void Dml(List<Tok> t, Rewriter rw)
    {
        var q = rw.Rewrite(t); if (rw.Catalog) BuildCatalog();
        RunSql(TSql.Join(q), true);
    }

    void Proc(List<Tok> t)
    {
        if (t[1].IsOp("("))
        {
            string sql = string.Concat(t.GetRange(2, TSql.Close(t, 1) - 2).Where(x => x.K is K.Str or K.Var).Select(x => Value(x)));
            foreach (var st in TSql.Parse(TSql.Tokenize(sql))) Run(st);
            return;
        }
        int n = 1; while (n + 2 < t.Count && t[n + 1].IsOp(".")) n += t[n + 2].IsOp(".") ? 1 : 2;
        string name = t[n].T;
        var args = TSql.SplitCommas(t, n + 1, t.Count);
        if (name.Eq("sp_helprotect")) { HelpProtect(args[0]); return; }
        if (Func(Database, name) is { Type: "P" } fn) { CallProc(name, fn, args.Where(a => a.Count > 0).ToList()); return; }
        if (!NoOpProcs.Contains(name)) throw new SqlErr(2812, $"Could not find stored procedure '{name}'.");
    }

    #region DDL

    void CreateTable(List<Tok> t, Rewriter rw)
    {
        int i = 2; string ifne = "";
        if (t[i].Is("IF")) { i += 3; ifne = "IF NOT EXISTS "; }
        int open = t.FindIndex(i, x => x.IsOp("("));
        var nameToks = rw.Rewrite(t.GetRange(i, open - i));
        string name = TSql.Join(nameToks), table = nameToks[^1].ToString();
        string schema = nameToks.Count > 2 ? nameToks[0] + "." : "";
        bool temp = nameToks[^1].T.StartsWith("#");
        var defs = new List<string>(); string ident = null;
        foreach (var d in TSql.SplitCommas(t, open + 1, TSql.Close(t, open)))
        {
            if (d.Count == 0 || d[0].Is("INDEX")) continue;
            if (d[0].Is("CONSTRAINT") || d[0].Is("PRIMARY") || d[0].Is("UNIQUE") || d[0].Is("FOREIGN") || d[0].Is("CHECK"))
            {
                // Foreign keys are dropped, both here and as inline REFERENCES in ColumnDef, so
                // the referential checks SQL Server makes never happen.
                if (d[0].Is("FOREIGN") || d.Any(x => x.Is("FOREIGN"))) continue;
                defs.Add(TSql.Join(rw.Rewrite(Clean(d)))); continue;
            }
            defs.Add(ColumnDef(d, rw, out bool id));
            if (id && ident == null) ident = d[0].ToString();
        }
        RunSql($"CREATE {(temp ? "TEMP " : "")}TABLE {ifne}{name} ({string.Join(", ", defs)})", false);
        // Identity values come from SQLite's rowid through this trigger; the IDENTITY seed and
        // increment are skipped in ColumnDef, where SQL Server starts at the seed and steps by the
        // increment.
        if (ident != null)
            RunSql($"CREATE TRIGGER IF NOT EXISTS {schema}\"{nameToks[^1].T}__identity\" AFTER INSERT ON {table} FOR EACH ROW WHEN NEW.{ident} IS NULL " +
                   $"BEGIN UPDATE {table} SET {ident} = NEW.rowid WHERE rowid = NEW.rowid; END", false);
    }

    /// <summary>Drops SQL Server storage words: CLUSTERED, NONCLUSTERED, WITH (...), ON [filegroup].</summary>
    static List<Tok> Clean(List<Tok> d)
    {
        var r = new List<Tok>();
        for (int i = 0; i < d.Count; i++)
        {
            if (d[i].Is("CLUSTERED") || d[i].Is("NONCLUSTERED")) continue;
            if (d[i].Is("WITH") && i + 1 < d.Count && d[i + 1].IsOp("(")) { i = TSql.Close(d, i + 1); continue; }
            if (d[i].Is("ON") && i + 1 < d.Count && d[i + 1].IsName && (i + 2 == d.Count || !d[i + 2].IsOp("."))) { i++; continue; }
            r.Add(d[i]);
        }
        return r;
    }

    string ColumnDef(List<Tok> d, Rewriter rw, out bool ident)
    {
        ident = false;
        string name = d[0].ToString();
        if (d.Count > 1 && d[1].Is("AS")) return $"{name} AS ({TSql.Join(rw.Rewrite(d.Skip(2).ToList()))})";
        int j = 1; var type = new List<Tok> { d[j++] };
        while (j < d.Count && d[j].K == K.Word && !ColEnd.Contains(d[j].T)) type.Add(d[j++]);
        if (j < d.Count && d[j].IsOp("(")) { int c = TSql.Close(d, j); type.AddRange(d.GetRange(j, c - j + 1)); j = c + 1; }
        string rest = ""; bool notNull = false, hasDefault = false;
        for (; j < d.Count; j++)
        {
            var k = d[j];
            if (k.Is("IDENTITY")) { ident = true; if (j + 1 < d.Count && d[j + 1].IsOp("(")) j = TSql.Close(d, j + 1); }
            else if (k.Is("NOT") && j + 1 < d.Count && d[j + 1].Is("NULL")) { notNull = true; j++; }
            else if (k.Is("COLLATE") || k.Is("CONSTRAINT")) j++;
            else if (k.Is("PRIMARY")) { rest += " PRIMARY KEY"; j++; if (j + 1 < d.Count && (d[j + 1].Is("CLUSTERED") || d[j + 1].Is("NONCLUSTERED"))) j++; }
            else if (k.Is("UNIQUE")) rest += " UNIQUE";
            else if (k.Is("DEFAULT") || k.Is("CHECK"))
            {
                int e = j + 1, dep = 0;
                for (; e < d.Count; e++)
                {
                    if (d[e].IsOp("(")) dep++; else if (d[e].IsOp(")")) dep--;
                    else if (dep == 0 && d[e].K == K.Word && ColEnd.Contains(d[e].T)) break;
                }
                rest += $" {k.U} ({TSql.Join(rw.Rewrite(d.GetRange(j + 1, e - j - 1)))})"; hasDefault |= k.Is("DEFAULT"); j = e - 1;
            }
            else if (k.Is("REFERENCES")) { j++; if (j + 1 < d.Count && d[j + 1].IsOp("(")) j = TSql.Close(d, j + 1); }
        }
        var decl = (ident ? "IDENTITY " : "") + TSql.DeclType(type);
        var col = Col.FromDecl("", decl);
        // A COLLATE clause in the definition is dropped; text and uniqueidentifier columns always
        // use the MSSQL collation registered in Functions, not the declared one.
        string collate = col.T is "char" or "varchar" or "nchar" or "nvarchar" or "uniqueidentifier" ? " COLLATE MSSQL" : "";
        if (notNull && !ident) rest = " NOT NULL" + rest;
        // With EmptyDefaults set, a NOT NULL column without DEFAULT gets an empty one, so an
        // insert leaving it out stores '', 0, 1900-01-01 or X'' instead of failing with error 515
        // as in SQL Server.
        if (notNull && !ident && !hasDefault && EmptyDefaults)
            rest += " DEFAULT " + (col.T is "char" or "varchar" or "nchar" or "nvarchar" ? "''" : col.T == "datetime" ? "'1900-01-01 00:00:00.000'" : col.T.Contains("binary") ? "X''" : "0");
        return $"{name} {decl}{collate}{rest}";
    }

    /// <summary>Set while adding a column or running the tables script: NOT NULL columns get an empty default.</summary>
    bool EmptyDefaults;

    void View(List<Tok> t, Rewriter rw)
    {
        int v = t.FindIndex(x => x.Is("VIEW")), a = t.FindIndex(v, x => x.Is("AS"));
        int nameEnd = t.FindIndex(v, x => x.IsOp("(") || x.Is("WITH") || x.Is("AS"));
        var nt = rw.Rewrite(t.GetRange(v + 1, nameEnd - v - 1));
        string name = TSql.Join(nt);
        string cols = t[nameEnd].IsOp("(") ? " " + TSql.Join(t.GetRange(nameEnd, TSql.Close(t, nameEnd) - nameEnd + 1)) : "";
        if (t[0].Is("ALTER") || t[1].Is("OR")) RunSql($"DROP VIEW IF EXISTS {name}", false);
        var body = t.GetRange(a + 1, t.Count - a - 1);
        RunSql($"CREATE VIEW {name}{cols} AS {TSql.Join(rw.Rewrite(body))}", false);
        Named(body);
        KeepTypes(nt.Count > 2 ? nt[0].ToString() : "main", nt[^1].T, ListTypes(body));
    }

    void AlterTable(List<Tok> t, Rewriter rw)
    {
        int i = 3; while (i < t.Count && !(t[i].Is("ADD") || t[i].Is("DROP") || t[i].Is("ALTER") || t[i].Is("WITH") || t[i].Is("NOCHECK") || t[i].Is("CHECK"))) i++;
        string table = TSql.Join(rw.Rewrite(t.GetRange(2, i - 2)));
        // ALTER COLUMN and the CHECK or NOCHECK forms do nothing, and added constraints are
        // skipped below, where SQL Server applies them.
        if (i >= t.Count || !(t[i].Is("ADD") || t[i].Is("DROP"))) return;
        bool add = t[i].Is("ADD");
        foreach (var d in TSql.SplitCommas(t, i + 1, t.Count))
        {
            if (d.Count == 0 || d[0].Is("CONSTRAINT") || d[0].Is("PRIMARY") || d[0].Is("UNIQUE") || d[0].Is("FOREIGN") || d[0].Is("CHECK")) continue;
            if (!add) { RunSql($"ALTER TABLE {table} DROP COLUMN {d[^1]}", false); continue; }
            var c = d[0].Is("COLUMN") ? d.Skip(1).ToList() : d;
            EmptyDefaults = true;
            try { RunSql($"ALTER TABLE {table} ADD COLUMN {ColumnDef(c, rw, out _)}", false); } finally { EmptyDefaults = false; }
        }
    }

    void Drop(List<Tok> t, Rewriter rw)
    {
        string kind = t[1].U;
        if (kind is "FUNCTION" or "PROCEDURE" or "PROC") { DropFunction(t); return; }
        // Dropping any other kind of object, such as a trigger, schema or user, silently does
        // nothing.
        if (kind is not ("TABLE" or "VIEW" or "INDEX")) return;
        int i = 2; string ifx = "";
        if (t[i].Is("IF")) { ifx = "IF EXISTS "; i += 2; }
        foreach (var n in TSql.SplitCommas(t, i, t.Count))
        {
            var r = rw.Rewrite(n);
            if (kind == "INDEX")
            {
                int on = r.FindIndex(x => x.Is("ON"));
                string tbl = on > 0 ? r[^1].T : r[0].T, ix = on > 0 ? r[on - 1].T : r[^1].T;
                RunSql($"DROP INDEX {ifx}\"{tbl}__{ix}\"", false); continue;
            }
            RunSql($"DROP {kind} {ifx}{TSql.Join(r)}", false);
            if (r.Count == 1) Query("DELETE FROM main.__grant WHERE obj = @n; DELETE FROM main.__cols WHERE obj = @n", new() { ["@n"] = r[0].T });
        }
    }

    #endregion

    #region UPDATE / DELETE with FROM

    /// <summary>A FROM clause split into table references, each with its alias and its join condition.</summary>
    static List<(List<Tok> Ref, string Alias, string Table, List<Tok> On)> FromRefs(List<Tok> f)
    {
        var r = new List<(List<Tok>, string, string, List<Tok>)>(); var cur = new List<Tok>(); int d = 0;
        void Flush()
        {
            if (cur.Count == 0) return;
            int on = cur.FindIndex(x => x.Is("ON"));
            var rf = on < 0 ? cur : cur.GetRange(0, on);
            var cond = on < 0 ? null : cur.GetRange(on + 1, cur.Count - on - 1);
            int dot = rf.FindLastIndex(x => x.IsOp("."));
            string table = rf[dot + 1].T, alias = rf.Count > dot + 2 ? rf[^1].T : table;
            r.Add((rf, alias, table, cond)); cur = new();
        }
        for (int i = 0; i < f.Count; i++)
        {
            var k = f[i];
            if (k.IsOp("(")) d++; else if (k.IsOp(")")) d--;
            if (d == 0 && (k.IsOp(",") || k.Is("JOIN")))
            {
                while (cur.Count > 0 && (cur[^1].Is("INNER") || cur[^1].Is("LEFT") || cur[^1].Is("OUTER") || cur[^1].Is("CROSS") || cur[^1].Is("RIGHT"))) cur.RemoveAt(cur.Count - 1);
                Flush(); continue;
            }
            cur.Add(k);
        }
        Flush();
        return r;
    }

    static int At(List<Tok> t, string word, int from = 0)
    {
        int d = 0;
        for (int i = from; i < t.Count; i++) { if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")")) d--; else if (d == 0 && t[i].Is(word)) return i; }
        return -1;
    }

    void Update(List<Tok> t, Rewriter rw)
    {
        int set = At(t, "SET"), from = At(t, "FROM", set), where = At(t, "WHERE", set);
        int setEnd = from > 0 ? from : where > 0 ? where : t.Count;
        var target = t.GetRange(1, set - 1).Where((x, i) => true).ToList();
        var assigns = new List<Tok>();
        foreach (var a in TSql.SplitCommas(t, set + 1, setEnd))
        {
            int eq = a.FindIndex(x => x.IsOp("=")); if (eq < 0) continue;
            if (assigns.Count > 0) assigns.Add(Tok.O(","));
            assigns.Add(a[eq - 1]); assigns.AddRange(a.Skip(eq));
        }
        var cond = where > 0 ? t.GetRange(where + 1, t.Count - where - 1) : new List<Tok>();
        if (from < 0) { Dml(Concat(W("UPDATE"), target, W("SET"), assigns, cond.Count > 0 ? W("WHERE") : null, cond), rw); return; }
        var refs = FromRefs(t.GetRange(from + 1, (where > 0 ? where : t.Count) - from - 1));
        string tname = target[^1].T;
        int me = refs.FindIndex(r => r.Alias.Eq(tname) || r.Table.Eq(tname));
        if (me < 0) me = 0;
        var conds = new List<Tok>(); var others = new List<Tok>();
        for (int i = 0; i < refs.Count; i++)
        {
            if (refs[i].On != null) { if (conds.Count > 0) conds.Add(Tok.W("AND")); conds.Add(Tok.O("(")); conds.AddRange(refs[i].On); conds.Add(Tok.O(")")); }
            if (i == me) continue;
            if (others.Count > 0) others.Add(Tok.O(","));
            others.AddRange(refs[i].Ref);
        }
        if (cond.Count > 0) { if (conds.Count > 0) conds.Add(Tok.W("AND")); conds.Add(Tok.O("(")); conds.AddRange(cond); conds.Add(Tok.O(")")); }
        var mine = refs[me].Ref.ToList();
        if (mine.Count > 1 && !mine[^2].IsOp(".") && !mine[^2].Is("AS")) mine.Insert(mine.Count - 1, Tok.W("AS"));
        Dml(Concat(W("UPDATE"), mine, W("SET"), assigns, others.Count > 0 ? W("FROM") : null, others, conds.Count > 0 ? W("WHERE") : null, conds), rw);
    }

    void Delete(List<Tok> t, Rewriter rw)
    {
        // DELETE alias FROM table alias [JOIN ...] [WHERE ...]: the rows of the named reference that the others match.
        int from = t[1].Is("FROM") ? -1 : At(t, "FROM", 2);
        if (from < 0) { Dml(Concat(W("DELETE FROM"), t.Skip(t[1].Is("FROM") ? 2 : 1).ToList()), rw); return; }
        int where = At(t, "WHERE", from);
        var refs = FromRefs(t.GetRange(from + 1, (where > 0 ? where : t.Count) - from - 1));
        string tname = t[from - 1].T;
        int me = Math.Max(0, refs.FindIndex(r => r.Alias.Eq(tname) || r.Table.Eq(tname)));
        var cond = where > 0 ? t.GetRange(where + 1, t.Count - where - 1) : new List<Tok>();
        var mine = refs[me].Ref.ToList();
        if (mine.Count > 1 && !mine[^2].IsOp(".") && !mine[^2].Is("AS")) mine.Insert(mine.Count - 1, Tok.W("AS"));
        if (refs.Count > 1)
        {
            var others = new List<Tok>(); var conds = new List<Tok>();
            for (int i = 0; i < refs.Count; i++)
            {
                if (refs[i].On != null) { if (conds.Count > 0) conds.Add(Tok.W("AND")); conds.Add(Tok.O("(")); conds.AddRange(refs[i].On); conds.Add(Tok.O(")")); }
                if (i == me) continue;
                if (others.Count > 0) others.Add(Tok.O(","));
                others.AddRange(refs[i].Ref);
            }
            if (cond.Count > 0) { if (conds.Count > 0) conds.Add(Tok.W("AND")); conds.Add(Tok.O("(")); conds.AddRange(cond); conds.Add(Tok.O(")")); }
            cond = Concat(W("EXISTS (SELECT 1 FROM"), others, conds.Count > 0 ? W("WHERE") : null, conds, W(")"));
        }
        Dml(Concat(W("DELETE FROM"), mine, cond.Count > 0 ? W("WHERE") : null, cond), rw);
    }

    static List<Tok> Concat(params List<Tok>[] parts) => parts.Where(p => p != null).SelectMany(p => p).ToList();

    #endregion

    #region Catalogue views

    const string CatalogDdl = @"
sys_objects(object_id int, name nvarchar(128), type char(2), type_desc nvarchar(60), schema_id int, parent_object_id int);
sys_columns(object_id int, name nvarchar(128), column_id int, system_type_id tinyint, user_type_id int, max_length smallint, precision tinyint, scale tinyint, is_nullable bit, is_identity bit);
sys_types(name nvarchar(128), system_type_id tinyint, user_type_id int, max_length smallint, precision tinyint, scale tinyint);
sys_indexes(object_id int, name nvarchar(128), index_id int, type tinyint, is_primary_key bit, is_unique bit);
sys_index_columns(object_id int, index_id int, index_column_id int, column_id int, key_ordinal int);
sys_database_principals(principal_id int, name nvarchar(128), type char(1));
sys_database_role_members(role_principal_id int, member_principal_id int);
sys_sysusers(uid smallint, name nvarchar(128), issqlrole int);
sys_sysobjects(id int, name nvarchar(128), xtype char(2), type char(2), uid smallint, parent_obj int)";

    static readonly Dictionary<string, int> TypeIds = new()
    {
        ["int"] = 56, ["bigint"] = 127, ["smallint"] = 52, ["tinyint"] = 48, ["bit"] = 104, ["decimal"] = 106, ["numeric"] = 108, ["money"] = 60,
        ["float"] = 62, ["datetime"] = 61, ["char"] = 175, ["varchar"] = 167, ["nchar"] = 239, ["nvarchar"] = 231, ["uniqueidentifier"] = 36,
        ["binary"] = 173, ["varbinary"] = 165
    };

    /// <summary>Fills temporary tables that answer sys.* and sysusers for the current database.</summary>
    void BuildCatalog()
    {
        foreach (var d in CatalogDdl.Split(';', StringSplitOptions.RemoveEmptyEntries))
        {
            var n = d.Trim(); n = n[..n.IndexOf('(')];
            Exec($"DROP TABLE IF EXISTS temp.{n}; CREATE TEMP TABLE {d.Trim()}");
        }
        void Ins(string table, params object[] v)
        {
            var q = new Dictionary<string, object>();
            for (int i = 0; i < v.Length; i++) q["@" + i] = v[i];
            Query($"INSERT INTO temp.{table} VALUES ({string.Join(",", v.Select((_, i) => "@" + i))})", q);
        }
        foreach (var kv in TypeIds) Ins("sys_types", kv.Key, kv.Value, kv.Value, 0, 0, 0);
        foreach (var o in Query("SELECT name, type FROM main.__func", new()))
        {
            string ty = (string)o[1];
            Ins("sys_objects", Oid((string)o[0]), o[0], ty, ty == "P" ? "SQL_STORED_PROCEDURE" : ty == "FN" ? "SQL_SCALAR_FUNCTION" : ty == "TF" ? "SQL_TABLE_VALUED_FUNCTION" : "SQL_INLINE_TABLE_VALUED_FUNCTION", 1, 0);
        }
        var objs = Query("SELECT name, type FROM main.sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite%' AND name NOT LIKE '!_!_%' ESCAPE '!'", new());
        foreach (var o in objs)
        {
            string name = (string)o[0]; bool tbl = (string)o[1] == "table";
            int id = Oid(name);
            Ins("sys_objects", id, name, tbl ? "U" : "V", tbl ? "USER_TABLE" : "VIEW", 1, 0);
            var cols = Query("SELECT cid, name, type, \"notnull\", pk FROM main.pragma_table_info(@t)", new() { ["@t"] = name });
            // Only a primary key appears in sys_indexes, named PK_ plus the table name rather than
            // its declared name, and every object has schema_id 1; other indexes are absent.
            if (cols.Any(c => (long)c[4] > 0)) Ins("sys_indexes", id, "PK_" + name, 1, 1, 1, 1);
            foreach (var c in cols)
            {
                var col = Col.FromDecl((string)c[1], (string)c[2] ?? "");
                int cid = (int)(long)c[0] + 1, tid = TypeIds.GetValueOrDefault(col.T, 231);
                int len = col.T switch
                {
                    "int" => 4, "bigint" => 8, "smallint" => 2, "tinyint" or "bit" => 1, "money" or "float" or "datetime" => 8, "uniqueidentifier" => 16,
                    "decimal" or "numeric" => col.P <= 9 ? 5 : col.P <= 19 ? 9 : col.P <= 28 ? 13 : 17,
                    "nchar" or "nvarchar" => col.Len < 0 ? -1 : col.Len * 2, _ => col.Len
                };
                byte prec = col.T switch { "int" => 10, "bigint" => 19, "smallint" => 5, "tinyint" => 3, "bit" => 1, "money" => 19, "float" => 53, "datetime" => 23, "decimal" or "numeric" => col.P, _ => 0 };
                byte scale = col.T switch { "decimal" or "numeric" => col.S, "money" => 4, "datetime" => 3, _ => 0 };
                bool nullable = (long)c[3] == 0;
                Ins("sys_columns", id, c[1], cid, tid, tid, len, prec, scale, nullable, col.Ident);
                if ((long)c[4] > 0) Ins("sys_index_columns", id, 1, (long)c[4], cid, (long)c[4]);
            }
        }
        // sys_database_principals, sys_database_role_members and sys_sysusers are created but left
        // empty by this method, whereas SQL Server lists at least dbo and public.
        Exec("INSERT INTO temp.sys_sysobjects SELECT object_id, name, type, type, 1, 0 FROM temp.sys_objects");
    }

    #endregion

    #region Functions

    static string Fmt(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
    static DateTime? D(object o) => o switch
    {
        null or DBNull => null, string s => DateTime.Parse(s, CultureInfo.InvariantCulture), _ => null
    };
    static string S(object o) => o is null or DBNull ? null : Convert.ToString(o, CultureInfo.InvariantCulture);
    static long? L(object o) => o is null or DBNull ? null : Convert.ToInt64(o, CultureInfo.InvariantCulture);

    /// <summary>
    /// An unknown date part adds days instead of raising the error SQL Server gives.
    /// </summary>
    static DateTime Add(DateTime d, string part, long n) => part switch
    {
        "year" or "yy" or "yyyy" => d.AddYears((int)n), "quarter" or "qq" or "q" => d.AddMonths(3 * (int)n),
        "month" or "mm" or "m" => d.AddMonths((int)n), "week" or "wk" or "ww" => d.AddDays(7 * n),
        "hour" or "hh" => d.AddHours(n), "minute" or "mi" or "n" => d.AddMinutes(n), "second" or "ss" or "s" => d.AddSeconds(n),
        "millisecond" or "ms" => d.AddMilliseconds(n), _ => d.AddDays(n)
    };

    /// <summary>
    /// The week part is not handled and, like any unknown part, gives the day of the month where
    /// SQL Server gives the week number; weekday counts Sunday as 1, matching SQL Server only under
    /// DATEFIRST 7.
    /// </summary>
    static long Part(DateTime d, string part) => part switch
    {
        "year" or "yy" or "yyyy" => d.Year, "quarter" or "qq" or "q" => (d.Month + 2) / 3, "month" or "mm" or "m" => d.Month,
        "dayofyear" or "dy" or "y" => d.DayOfYear, "weekday" or "dw" => (int)d.DayOfWeek + 1, "hour" or "hh" => d.Hour,
        "minute" or "mi" or "n" => d.Minute, "second" or "ss" or "s" => d.Second, _ => d.Day
    };

    /// <summary>
    /// Hours, minutes, seconds and milliseconds count whole elapsed units, not boundaries crossed
    /// as SQL Server does: from 10:59 to 11:01 this gives 0 hours, SQL Server 1; week and unknown
    /// parts count days.
    /// </summary>
    static long Diff(string part, DateTime a, DateTime b) => part switch
    {
        "year" or "yy" or "yyyy" => b.Year - a.Year, "quarter" or "qq" or "q" => (b.Year - a.Year) * 4 + (b.Month + 2) / 3 - (a.Month + 2) / 3,
        "month" or "mm" or "m" => (b.Year - a.Year) * 12 + b.Month - a.Month,
        "hour" or "hh" => (long)(b - a).TotalHours, "minute" or "mi" or "n" => (long)(b - a).TotalMinutes, "second" or "ss" or "s" => (long)(b - a).TotalSeconds,
        "millisecond" or "ms" => (long)(b - a).TotalMilliseconds, _ => (long)(b.Date - a.Date).TotalDays
    };

    /// <summary>T-SQL functions SQLite lacks, and the collation of text columns: case-blind, trailing spaces ignored.</summary>
    static void Functions(SqliteConnection c)
    {
        // Comparison is ordinal with case ignored, so accented letters sort unlike SQL Server
        // collations: 'é' sorts after 'z' here.
        c.CreateCollation("MSSQL", (a, b) => string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase));
        c.CreateFunction("upper", (object a) => S(a)?.ToUpperInvariant());
        c.CreateFunction("lower", (object a) => S(a)?.ToLowerInvariant());
        c.CreateFunction("_len", (object a) => S(a)?.TrimEnd(' ').Length);
        c.CreateFunction("_now", () => Fmt(DateTime.Now));
        c.CreateFunction("_utcnow", () => Fmt(DateTime.UtcNow));
        c.CreateFunction("_newid", () => Guid.NewGuid().ToString().ToUpperInvariant(), isDeterministic: false);
        c.CreateFunction("_charindex", (object a, object b) => S(a) == null || S(b) == null ? null : (long?)(S(b).IndexOf(S(a), StringComparison.OrdinalIgnoreCase) + 1));
        c.CreateFunction("_charindex", (object a, object b, object st) => S(a) == null || S(b) == null ? null : (long?)((L(st) ?? 1) > S(b).Length ? 0 : S(b).IndexOf(S(a), (int)Math.Max(0, (L(st) ?? 1) - 1), StringComparison.OrdinalIgnoreCase) + 1));
        // A negative length gives an empty string here and in _right, where SQL Server's LEFT and
        // RIGHT raise an invalid length error.
        c.CreateFunction("_left", (object a, object n) => S(a) is string s ? s[..Math.Min(s.Length, (int)Math.Max(0, L(n) ?? 0))] : null);
        c.CreateFunction("_right", (object a, object n) => S(a) is string s ? s[Math.Max(0, s.Length - (int)Math.Max(0, L(n) ?? 0))..] : null);
        c.CreateFunction("_dateadd", (object p, object n, object d) => D(d) is DateTime x ? Fmt(Add(x, S(p), L(n) ?? 0)) : null);
        c.CreateFunction("_datediff", (object p, object a, object b) => D(a) is DateTime x && D(b) is DateTime y ? (long?)Diff(S(p), x, y) : null);
        c.CreateFunction("_datepart", (object p, object d) => D(d) is DateTime x ? (long?)Part(x, S(p)) : null);
        c.CreateFunction("_year", (object d) => D(d)?.Year);
        c.CreateFunction("_month", (object d) => D(d)?.Month);
        c.CreateFunction("_day", (object d) => D(d)?.Day);
    }

    #endregion
}
