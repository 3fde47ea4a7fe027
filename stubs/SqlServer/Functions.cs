// Stand-in for the accounting system's SQL Server: user functions (inline table-valued ones and
// scalar ones with a single RETURN) and stored procedures, kept per database (functions are inlined
// where they are called), and object permissions (GRANT, DENY, REVOKE) reported by sp_helprotect.
namespace SqlServerStandIn;

sealed partial class Engine
{
    /// <summary>Tables each database file keeps its functions, procedures and permissions in (left out of sys.objects).</summary>
    const string MetaDdl = "CREATE TABLE IF NOT EXISTS main.__func(name nvarchar(128) PRIMARY KEY COLLATE NOCASE, type char(2), params TEXT, ret TEXT, body TEXT);" +
        "CREATE TABLE IF NOT EXISTS main.__cols(obj nvarchar(128) COLLATE NOCASE, col nvarchar(128) COLLATE NOCASE, type TEXT, PRIMARY KEY(obj, col));" +
        "CREATE TABLE IF NOT EXISTS main.__grant(obj nvarchar(128) COLLATE NOCASE, grantee nvarchar(128) COLLATE NOCASE, action nvarchar(60) COLLATE NOCASE, ptype nvarchar(10), PRIMARY KEY(obj, grantee, action))";

    /// <summary>A function (type IF, TF or FN) or procedure (P); each parameter is its declaration (@name type [= default]).</summary>
    sealed record Fn(string Type, List<List<Tok>> Ps, List<Tok> Ret, List<Tok> Body)
    {
        public string[] Params => Ps.Select(p => p[0].T).ToArray();
    }

    /// <summary>Names the values of text parameters take in inlined scalar functions, so that '+' joins them as text.</summary>
    static readonly HashSet<string> textParams = new(TSql.IC);

    /// <summary>Functions of each database, read from its file on first use; dropped on any function change or rollback.</summary>
    static readonly Dictionary<string, Dictionary<string, Fn>> fns = new(TSql.IC);

    static readonly HashSet<string> NotAlias = new(TSql.IC)
    { "WHERE", "JOIN", "INNER", "LEFT", "RIGHT", "FULL", "CROSS", "OUTER", "ON", "ORDER", "GROUP", "HAVING", "UNION", "EXCEPT", "INTERSECT", "OPTION" };

    static int Oid(string name) => (name.ToUpperInvariant().GetHashCode() & 0x3FFFFFFF) + 1;

    Fn Func(string db, string name)
    {
        lock (fns)
        {
            if (!fns.TryGetValue(db, out var m))
            {
                var s = SchemaOf(db); m = new(TSql.IC);
                foreach (var r in Query($"SELECT name, type, params, ret, body FROM {s}.__func", new()))
                {
                    var ps = ((string)r[2]).Split(';', StringSplitOptions.RemoveEmptyEntries).Select(TSql.Tokenize).ToList();
                    foreach (var p in ps.Where(p => p.Skip(1).Any(x => x.U.Contains("CHAR") || x.U.Contains("TEXT")))) textParams.Add(p[0].T);
                    m[(string)r[0]] = new Fn((string)r[1], ps, TSql.Tokenize((string)r[3] ?? ""), TSql.Tokenize((string)r[4]));
                }
                fns[db] = m;
            }
            return m.GetValueOrDefault(name);
        }
    }

    /// <summary>Replaces each call of a user function by its body, the parameters by the argument expressions.</summary>
    List<Tok> Inline(List<Tok> t, int depth = 0)
    {
        var r = new List<Tok>();
        for (int i = 0; i < t.Count; i++)
        {
            int j = i; var parts = new List<string> { t[i].T };
            bool start = t[i].IsName && (i == 0 || !t[i - 1].IsOp("."));
            if (start)
                while (j + 2 < t.Count && t[j + 1].IsOp(".") && (t[j + 2].IsName || t[j + 2].IsOp("."))) { parts.Add(t[j + 2].IsName ? t[j + 2].T : ""); j += t[j + 2].IsName ? 2 : 1; }
            string db = parts.Count == 3 && IsDatabase(parts[0]) && !parts[0].Eq("tempdb") ? parts[0] : parts.Count < 3 ? Database : null;
            var fn = start && j + 1 < t.Count && t[j + 1].IsOp("(") && db != null && (parts.Count != 2 || parts[0].Eq("dbo")) ? Func(db, parts[^1]) : null;
            if (fn == null || fn.Type == "P") { r.Add(t[i]); continue; }
            if (fn.Type != "FN") TypesOf(db, parts[^1]);
            if (depth >= 32) throw new SqlErr(217, "Maximum stored procedure, function, trigger, or view nesting level exceeded (limit 32).");
            int c = TSql.Close(t, j + 1);
            var args = TSql.SplitCommas(t, j + 2, c);
            if (args.Count == 1 && args[0].Count == 0) args.Clear();
            if (args.Count != fn.Ps.Count)
                throw new SqlErr(313, $"An insufficient number of arguments were supplied for the procedure or function {parts[^1]}.");
            // A scalar function reads its arguments as columns of a one-row derived table (values, as on SQL Server);
            // a table-valued one gets the argument expressions in place of its parameters.
            bool scalar = fn.Type == "FN"; var al = new Tok(K.Id, "_f" + depth);
            var body = new List<Tok>(); var vals = new List<Tok>();
            for (int p = 0; scalar && p < args.Count; p++) { if (p > 0) vals.Add(Tok.O(",")); vals.AddRange(args[p]); vals.Add(Tok.W("AS")); vals.Add(new Tok(K.Id, fn.Params[p])); }
            foreach (var k in fn.Body)
            {
                int p = k.K == K.Var ? Array.FindIndex(fn.Params, x => x.Eq(k.T)) : -1;
                if (p < 0) { body.Add(k); continue; }
                if (scalar) { body.AddRange(new[] { al, Tok.O("."), new Tok(K.Id, k.T) }); continue; }
                bool bare = args[p].All(x => x.IsName || x.IsOp(".")) || args[p].Count == 1;
                if (!bare) body.Add(Tok.O("("));
                body.AddRange(args[p]);
                if (!bare) body.Add(Tok.O(")"));
            }
            body = Inline(body, depth + 1);
            if (scalar)
            {
                r.AddRange(W("CAST ( ( SELECT")); r.AddRange(body);
                if (vals.Count > 0) { r.AddRange(W("FROM ( SELECT")); r.AddRange(Inline(vals, depth + 1)); r.AddRange(W(") AS")); r.Add(al); }
                r.AddRange(W(") AS")); r.AddRange(fn.Ret); r.Add(Tok.O(")"));
            }
            else
            {
                r.Add(Tok.O("(")); r.AddRange(body); r.Add(Tok.O(")"));
                if (c + 1 >= t.Count || !(t[c + 1].Is("AS") || t[c + 1].IsName && !NotAlias.Contains(t[c + 1].T))) { r.Add(Tok.W("AS")); r.Add(new Tok(K.Id, parts[^1])); }
            }
            i = c;
        }
        return r;
    }

    /// <summary>CREATE [OR ALTER] / ALTER FUNCTION name (@p type, ...) RETURNS TABLE AS RETURN (query) | RETURNS type AS BEGIN RETURN expr END
    /// | RETURNS @r TABLE (col type, ...) AS BEGIN [WITH ...] INSERT [INTO] @r [(col, ...)] SELECT ... RETURN END (kept as its SELECT);
    /// CREATE / ALTER PROC[EDURE] name [(]@p type [= default], ...[)] AS body.</summary>
    void CreateRoutine(List<Tok> t)
    {
        while (t.Count > 0 && (t[^1].IsOp(";") || t[^1].Is("GO"))) t.RemoveAt(t.Count - 1);
        int f = t.FindIndex(x => x.Is("FUNCTION") || x.Is("PROCEDURE") || x.Is("PROC")), a, w, close, ins;
        bool proc = !t[f].Is("FUNCTION"), table = false, tf = false;
        var types = new Dictionary<string, string>(TSql.IC);
        int open = proc ? t.FindIndex(f + 2, x => x.IsOp("(") || x.K == K.Var || x.Is("AS") || x.Is("WITH")) : t.FindIndex(f, x => x.IsOp("("));
        string name = t[open - 1].T;
        List<Tok> body = null;
        if (proc)
        {
            a = At(t, "AS", open); w = At(t, "WITH", open);
            close = w > 0 && w < a ? w : a;
            if (t[open].IsOp("(") && TSql.Close(t, open) == close - 1) close--; else open--;
            body = t.Skip(a + 1).ToList();
        }
        else
        {
            close = TSql.Close(t, open); a = At(t, "AS", close + 2); w = At(t, "WITH", close + 2); table = t[close + 2].Is("TABLE");
            tf = t[close + 2].K == K.Var && t[close + 3].Is("TABLE");
        }
        var ps = TSql.SplitCommas(t, open + 1, close).Where(p => p.Count > 0).Select(TSql.Join);
        if (!proc && a > 0 && table && t[a + 1].Is("RETURN")) body = t.Skip(a + 2).ToList();
        else if (!proc && a > 0 && !table && !tf && t[close + 2].K != K.Var && t[a + 1].Is("BEGIN") && t[a + 2].Is("RETURN") && t[^1].Is("END")) body = t.GetRange(a + 3, t.Count - a - 4);
        else if (tf && a > 0 && t[a + 1].Is("BEGIN") && t[^2].Is("RETURN") && t[^1].Is("END") && (ins = At(t, "INSERT", a + 2)) > 0)
        {
            // the @table's columns give the result's names and types; the INSERT's SELECT is kept, its items named after them
            var decl = TSql.SplitCommas(t, close + 5, TSql.Close(t, close + 4)).Where(d => d.Count > 1).ToList();
            foreach (var d in decl) types[d[0].T] = TSql.DeclType(d.Skip(1).TakeWhile(x => !(x.K == K.Word && ColEnd.Contains(x.T))).ToList());
            int v = ins + (t[ins + 1].Is("INTO") ? 2 : 1), s = t[v + 1].IsOp("(") ? TSql.Close(t, v + 1) + 1 : v + 1;
            var names = s > v + 1 ? TSql.SplitCommas(t, v + 2, s - 1).Select(c => c[^1].T).ToList() : decl.Select(d => d[0].T).ToList();
            if (t[v].T.Eq(t[close + 2].T) && t[s].Is("SELECT")) body = t.GetRange(a + 2, ins - a - 2).Concat(Rename(t.GetRange(s, t.Count - s - 2), names)).ToList();
        }
        while (body?.Count > 0 && body[^1].IsOp(";")) body.RemoveAt(body.Count - 1);
        if (body == null || body.Count == 0)
            throw new SqlErr(50000, "The SQL Server stand-in keeps only inline table-valued functions, table functions of one INSERT ... SELECT, scalar functions with a single RETURN and procedures.");
        if (table && body[0].IsOp("(") && TSql.Close(body, 0) == body.Count - 1) body = body.GetRange(1, body.Count - 2);
        if (table) { Named(body); types = ListTypes(body); }
        bool exists = ObjectId(name, null).T != "NULL";
        if (t[0].Is("CREATE") && !t[1].Is("OR") && exists) throw new SqlErr(2714, $"There is already an object named '{name}' in the database.");
        if (t[0].Is("ALTER") && !exists) throw new SqlErr(208, $"Invalid object name '{name}'.");
        var ret = table || tf || proc ? "" : TSql.Join(t.GetRange(close + 2, (w > 0 && w < a ? w : a) - close - 2));
        Query("INSERT OR REPLACE INTO main.__func VALUES (@n, @t, @p, @r, @b)",
            new() { ["@n"] = name, ["@t"] = proc ? "P" : table ? "IF" : tf ? "TF" : "FN", ["@p"] = string.Join(";", ps), ["@r"] = ret, ["@b"] = TSql.Join(body) });
        KeepTypes("main", name, types);
        lock (fns) fns.Clear();
    }

    /// <summary>A SELECT with its items named (AS) in turn by names, any alias they had dropped.</summary>
    static List<Tok> Rename(List<Tok> sel, List<string> names)
    {
        var (from, end) = Rewriter.SelectList(sel);
        var r = sel.Take(from).ToList(); var items = TSql.SplitCommas(sel, from, end);
        for (int n = 0; n < items.Count; n++)
        {
            var it = items[n];
            if (Rewriter.Aliased(it)) it = it.Take(it.Count - (it[^2].Is("AS") ? 2 : 1)).ToList();
            if (n > 0) r.Add(Tok.O(","));
            r.AddRange(it);
            if (n < names.Count) { r.Add(Tok.W("AS")); r.Add(new Tok(K.Id, names[n])); }
        }
        r.AddRange(sel.Skip(end));
        return r;
    }

    #region Result column types of views and table functions

    /// <summary>Declared types of the result columns of the views and table functions the running statement names, by column name:
    /// SQLite gives no declared type for an expression column, so these answer for it.</summary>
    Dictionary<string, string> typed = new(TSql.IC);

    void TypesOf(string db, string obj)
    {
        if (obj.StartsWith("#") || !db.Eq(Database) && !attached.Contains(db)) return;
        foreach (var r in Query($"SELECT col, type FROM {SchemaOf(db)}.__cols WHERE obj = @n", new() { ["@n"] = obj })) typed[(string)r[0]] = (string)r[1];
    }

    /// <summary>Adds the kept column types of each object named after FROM or JOIN.</summary>
    void Named(List<Tok> t)
    {
        for (int i = 0; i + 1 < t.Count; i++)
        {
            if (!(t[i].Is("FROM") || t[i].Is("JOIN")) || !t[i + 1].IsName) continue;
            int j = i + 1; var parts = new List<string> { t[j].T };
            while (j + 2 < t.Count && t[j + 1].IsOp(".") && (t[j + 2].IsName || t[j + 2].IsOp("."))) { parts.Add(t[j + 2].IsName ? t[j + 2].T : ""); j += t[j + 2].IsName ? 2 : 1; }
            TypesOf(parts.Count == 3 && IsDatabase(parts[0]) ? parts[0] : Database, parts[^1]);
        }
    }

    /// <summary>Name and type of each item of a query's outermost select list that gives one: CAST / CONVERT, or a plain column
    /// of a view or function whose type typed holds.</summary>
    Dictionary<string, string> ListTypes(List<Tok> q)
    {
        var r = new Dictionary<string, string>(TSql.IC);
        var sel = q.Skip(Rewriter.OuterSelect(q)).ToList();
        if (sel.Count == 0) return r;
        var (from, end) = Rewriter.SelectList(sel); var hints = Rewriter.SelectHints(sel);
        var items = TSql.SplitCommas(sel, from, end);
        for (int n = 0; n < items.Count; n++)
        {
            var it = items[n]; bool al = Rewriter.Aliased(it);
            var src = al ? it.Take(it.Count - (it[^2].Is("AS") ? 2 : 1)).ToList() : it;
            bool plain = src.Count == 1 && src[0].IsName || src.Count == 3 && src[1].IsOp(".") && src[2].IsName;
            string ty = hints.TryGetValue(n, out var h) ? h : plain ? typed.GetValueOrDefault(src[^1].T) : null;
            if ((al || plain) && ty != null && !ty.Contains(':')) r[it[^1].T] = ty;
        }
        return r;
    }

    void KeepTypes(string schema, string obj, Dictionary<string, string> types)
    {
        var p = new Dictionary<string, object> { ["@n"] = obj };
        Query($"DELETE FROM {schema}.__cols WHERE obj = @n", p);
        foreach (var kv in types) { p["@c"] = kv.Key; p["@t"] = kv.Value; Query($"INSERT OR REPLACE INTO {schema}.__cols VALUES (@n, @c, @t)", p); }
    }

    #endregion

    void DropFunction(List<Tok> t)
    {
        bool ifx = t[2].Is("IF");
        foreach (var n in TSql.SplitCommas(t, ifx ? 4 : 2, t.Count))
        {
            var q = new Dictionary<string, object> { ["@n"] = n[^1].T };
            if (!ifx && Query("SELECT 1 FROM main.__func WHERE name = @n", q).Count == 0)
                throw new SqlErr(3701, $"Cannot drop the {(t[1].Is("FUNCTION") ? "function" : "procedure")} '{n[^1].T}', because it does not exist or you do not have permission.");
            Query("DELETE FROM main.__func WHERE name = @n; DELETE FROM main.__grant WHERE obj = @n; DELETE FROM main.__cols WHERE obj = @n", q);
        }
        lock (fns) fns.Clear();
    }

    /// <summary>GRANT|DENY|REVOKE right, ... ON [OBJECT::]name TO|FROM principal, ... [WITH GRANT OPTION]; rights on no object are accepted.</summary>
    void Grant(List<Tok> t)
    {
        int on = At(t, "ON"), to = t.FindIndex(x => x.Is("TO") || x.Is("FROM"));
        if (on < 0 || to < on) return;
        var ot = t.GetRange(on + 1, to - on - 1).TakeWhile(x => !x.IsOp("(")).ToList();
        string obj = ot.Last(x => x.IsName).T;
        if (ObjectId(obj, null).T == "NULL") throw new SqlErr(15151, $"Cannot find the object '{obj}', because it does not exist or you do not have permission.");
        var acts = TSql.SplitCommas(t, t[1].Is("GRANT") && t[2].Is("OPTION") ? 4 : 1, on)
            .Select(p => string.Join(" ", p.TakeWhile(x => x.IsName).Select(x => x.T[..1].ToUpperInvariant() + x.T[1..].ToLowerInvariant()))).Where(a => a.Length > 0).ToList();
        int end = t.FindIndex(to, x => x.Is("WITH") || x.Is("AS") || x.Is("CASCADE"));
        string type = t[0].Is("DENY") ? "Deny" : end > 0 && t[end].Is("WITH") ? "Grant_WGO" : "Grant";
        foreach (var g in TSql.SplitCommas(t, to + 1, end < 0 ? t.Count : end).Where(g => g.Count > 0))
            foreach (var act in acts)
                Query(t[0].Is("REVOKE") ? "DELETE FROM main.__grant WHERE obj = @o AND grantee = @g AND action = @a" : "INSERT OR REPLACE INTO main.__grant VALUES (@o, @g, @a, @t)",
                    new() { ["@o"] = obj, ["@g"] = g[0].T, ["@a"] = act, ["@t"] = type });
    }

    /// <summary>sp_helprotect [@name]: the recorded permissions, as SQL Server lists them.</summary>
    void HelpProtect(List<Tok> arg)
    {
        if (arg.Count > 2 && arg[0].K == K.Var && arg[1].IsOp("=")) arg = arg.Skip(2).ToList();
        string name = arg.Count == 0 || arg[0].Is("NULL") ? null : Value(arg[0])?.Split('.')[^1].Trim('[', ']');
        if (name != null && ObjectId(name, null).T == "NULL")
            throw new SqlErr(15009, $"The object '{name}' does not exist in database '{Database}' or is invalid for this operation.");
        const string q = "SELECT 'dbo' AS Owner, obj AS Object, grantee AS Grantee, 'dbo' AS Grantor, ptype AS ProtectType, action AS Action, " +
            "CASE WHEN action IN ('Select', 'Update', 'References') THEN '(All+New)' ELSE '.' END AS \"Column\" FROM main.__grant WHERE @n IS NULL OR obj = @n ORDER BY obj, grantee, action";
        var p = new Dictionary<string, object> { ["@n"] = name };
        if (Query(q, p).Count == 0) throw new SqlErr(15330, "There are no matching rows on which to report.");
        var keep = pars; pars = p;
        try { RunSql(q, false, new() { [0] = "sysname", [3] = "sysname", [6] = "sysname" }); } finally { pars = keep; }
    }

    /// <summary>EXEC proc [@p =] value, ...: runs the body with the parameters as values; defaults fill the ones not given.</summary>
    void CallProc(string name, Fn fn, List<List<Tok>> given)
    {
        var vals = new Dictionary<string, object>(pars, TSql.IC);
        for (int i = 0; i < fn.Ps.Count; i++)
        {
            var d = fn.Ps[i]; int eq = d.FindIndex(x => x.IsOp("="));
            var a = given.FirstOrDefault(g => g.Count > 2 && g[1].IsOp("=") && g[0].T.Eq(d[0].T))?.Skip(2).ToList()
                ?? (i < given.Count && !(given[i].Count > 1 && given[i][1].IsOp("=")) ? given[i] : eq > 0 ? d.Skip(eq + 1).Take(1).ToList() : null)
                ?? throw new SqlErr(201, $"Procedure or function '{name}' expects parameter '{d[0].T}', which was not supplied.");
            vals[d[0].T] = Scalar(W("SELECT").Concat(a.Where(x => !x.Is("OUTPUT") && !x.Is("OUT"))).ToList());
        }
        var keep = pars; pars = vals;
        try { foreach (var st in TSql.Parse(fn.Body)) Run(st); } finally { pars = keep; }
    }

    string Value(Tok k) => k.K == K.Var ? Param(k.T)?.ToString() : k.T;
}
