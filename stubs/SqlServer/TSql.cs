// Stand-in for the accounting system's SQL Server: reads T-SQL text into tokens and statements,
// and rewrites the T-SQL forms the programs send into SQLite's dialect.
using System.Globalization;
using System.Text;

namespace SqlServerStandIn;

/// <summary>
/// Turns T-SQL text into tokens, groups the tokens into statements, and rewrites each statement
/// into SQLite syntax. The data flows from Tokenize to Parse, which yields plain token lists, IF
/// statements with their branches, or BEGIN ... END blocks. Each statement's tokens then go to
/// Rewriter.Rewrite, which first moves TOP into a trailing LIMIT and then walks the tokens in Expr,
/// mapping functions, schema prefixes, casts and '+' concatenation. Expr asks the Engine for
/// database names, catalogue ids, globals and parameter values. A Rewriter keeps the first token
/// list it is given as the source of its text-column set, and later calls reuse that set.
/// SelectHints and its helpers read the declared types of the outer select items.
/// </summary>
enum K { Word, Id, Str, Num, Var, Op, Hex }

sealed record Tok(K K, string T)
{
    public string U => T.ToUpperInvariant();
    public bool Is(string w) => (K == K.Word) && string.Equals(T, w, StringComparison.OrdinalIgnoreCase);
    public bool IsOp(string o) => K == K.Op && T == o;
    public bool IsName => K == K.Word || K == K.Id;
    public static Tok W(string t) => new(K.Word, t);
    public static Tok O(string t) => new(K.Op, t);
    public override string ToString() => K switch
    {
        K.Id => "\"" + T.Replace("\"", "\"\"") + "\"",
        K.Str => "'" + T.Replace("'", "''") + "'",
        K.Hex => "X'" + T + "'",
        _ => T
    };
}

/// <summary>A statement: a plain token list, an IF with its branches, or a BEGIN ... END block.</summary>
sealed class Stmt
{
    public List<Tok> Toks = new();
    public List<Tok> Cond;
    public Stmt Then, Else;
    public List<Stmt> Block;
}

static class TSql
{
    public static readonly StringComparer IC = StringComparer.OrdinalIgnoreCase;
    public static bool Eq(this string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

    static readonly HashSet<string> Starters = new(TSql.IC)
    { "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "ALTER", "DROP", "IF", "GRANT", "DENY", "REVOKE", "SET",
      "DECLARE", "EXEC", "EXECUTE", "USE", "PRINT", "TRUNCATE", "WITH", "COMMIT", "ROLLBACK", "BEGIN", "RETURN", "GO", "SAVE" };

    public static List<Tok> Tokenize(string s)
    {
        var r = new List<Tok>();
        int i = 0, n = s.Length;
        while (i < n)
        {
            char c = s[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
            if (c == '/' && i + 1 < n && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2); i = e < 0 ? n : e + 2; continue; }
            if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\''))
            {
                if (c != '\'') i++;
                var sb = new StringBuilder(); i++;
                // A string with no closing quote runs to the end of the text and becomes a token,
                // where SQL Server reports an unclosed quotation mark.
                while (i < n) { if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; } sb.Append(s[i++]); }
                r.Add(new Tok(K.Str, sb.ToString())); continue;
            }
            if (c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : '"'; var sb = new StringBuilder(); i++;
                while (i < n) { if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i += 2; continue; } i++; break; } sb.Append(s[i++]); }
                r.Add(new Tok(K.Id, sb.ToString())); continue;
            }
            if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
            {
                int st = i += 2; while (i < n && Uri.IsHexDigit(s[i])) i++;
                var h = s[st..i]; r.Add(new Tok(K.Hex, h.Length % 2 == 1 ? "0" + h : h)); continue;
            }
            if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
            {
                int st = i; while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+')) { i += 2; while (i < n && char.IsDigit(s[i])) i++; }
                r.Add(new Tok(K.Num, s[st..i])); continue;
            }
            if (char.IsLetter(c) || c == '_' || c == '#' || c == '@')
            {
                int st = i; i++;
                while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$' || s[i] == '@')) i++;
                r.Add(new Tok(c == '@' ? K.Var : K.Word, s[st..i])); continue;
            }
            string two = i + 1 < n ? s.Substring(i, 2) : "";
            if (two is "<=" or ">=" or "<>" or "!=" or "!<" or "!>" or "||") { r.Add(Tok.O(two == "!<" ? ">=" : two == "!>" ? "<=" : two)); i += 2; continue; }
            r.Add(Tok.O(c.ToString())); i++;
        }
        return r;
    }

    public static string Join(IEnumerable<Tok> t) => string.Join(" ", t);

    #region Statements

    public static List<Stmt> Parse(List<Tok> t)
    {
        var r = new List<Stmt>(); int i = 0;
        while (i < t.Count) { var s = ParseOne(t, ref i); if (s != null) r.Add(s); }
        return r;
    }

    static Stmt ParseOne(List<Tok> t, ref int i)
    {
        while (i < t.Count && (t[i].IsOp(";") || t[i].Is("GO"))) i++;
        if (i >= t.Count) return null;
        // CREATE/ALTER FUNCTION or PROCEDURE is the only statement of its batch, as on SQL Server
        if ((t[i].Is("CREATE") || t[i].Is("ALTER")) && t.Skip(i + 1).Take(3).Any(x => x.Is("FUNCTION") || x.Is("PROCEDURE") || x.Is("PROC")))
        { var f = new Stmt { Toks = t.GetRange(i, t.Count - i) }; i = t.Count; return f; }
        if (t[i].Is("IF"))
        {
            var s = new Stmt { Cond = new() }; i++; int d = 0;
            while (i < t.Count && !(d == 0 && t[i].K == K.Word && Starters.Contains(t[i].T)))
            { if (t[i].IsOp("(")) d++; else if (t[i].IsOp(")")) d--; s.Cond.Add(t[i++]); }
            s.Then = ParseOne(t, ref i);
            while (i < t.Count && t[i].IsOp(";")) i++;
            if (i < t.Count && t[i].Is("ELSE")) { i++; s.Else = ParseOne(t, ref i); }
            return s;
        }
        if (t[i].Is("BEGIN") && !(i + 1 < t.Count && (t[i + 1].Is("TRAN") || t[i + 1].Is("TRANSACTION"))))
        {
            var s = new Stmt { Block = new() }; i++;
            while (i < t.Count && !t[i].Is("END")) { var x = ParseOne(t, ref i); if (x != null) s.Block.Add(x); }
            i++;
            return s;
        }
        var st = new Stmt(); int depth = 0, cases = 0; string first = t[i].U;
        bool sawSet = false, sawSel = false, sawTo = false;
        while (i < t.Count)
        {
            var k = t[i];
            if (k.IsOp("(")) depth++;
            else if (k.IsOp(")")) depth--;
            else if (depth == 0 && st.Toks.Count > 0)
            {
                if (k.IsOp(";")) { i++; break; }
                if (k.Is("CASE")) cases++;
                else if (k.Is("END")) { if (cases == 0) break; cases--; }
                else if (k.Is("ELSE") && cases == 0) break;
                else if (k.K == K.Word && Starters.Contains(k.T) && !Continues(t, i, first, sawSet, sawSel, sawTo)) break;
                if (k.Is("SET")) sawSet = true;
                if (k.Is("SELECT") || k.Is("VALUES")) sawSel = true;
                if (k.Is("TO") || first == "REVOKE" && k.Is("FROM")) sawTo = true;
            }
            st.Toks.Add(k); i++;
        }
        return st;
    }

    static bool Continues(List<Tok> t, int i, string first, bool sawSet, bool sawSel, bool sawTo)
    {
        var k = t[i]; var prev = t[i - 1]; var next = i + 1 < t.Count ? t[i + 1] : null;
        if (first is "GRANT" or "DENY" or "REVOKE" && (!sawTo || k.Is("WITH") && next != null && next.Is("GRANT") || prev.Is("WITH"))) return true;
        if (k.Is("SELECT"))
            return prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT") || prev.Is("AS")
                || (first is "INSERT" or "WITH" && !sawSel);
        if (k.Is("SET")) return first == "UPDATE" && !sawSet;
        if (k.Is("WITH")) return next != null && next.IsOp("(") || prev.IsOp(")") && first == "CREATE";
        if (k.Is("IF")) return prev.Is("TABLE") || prev.Is("VIEW") || prev.Is("INDEX") || prev.Is("TRIGGER") || prev.Is("FUNCTION") || prev.Is("PROCEDURE") || prev.Is("PROC");
        if (k.Is("DROP") || k.Is("ALTER")) return first == "ALTER";
        if (k.Is("DELETE") || k.Is("UPDATE")) return prev.Is("ON");
        return false;
    }

    #endregion

    #region Rewriting

    public static readonly Dictionary<string, string> Funcs = new(TSql.IC)
    {
        ["ISNULL"] = "ifnull", ["LEN"] = "_len", ["GETDATE"] = "_now", ["SYSDATETIME"] = "_now", ["GETUTCDATE"] = "_utcnow",
        ["NEWID"] = "_newid", ["CHARINDEX"] = "_charindex", ["LEFT"] = "_left", ["RIGHT"] = "_right", ["SUBSTRING"] = "substr",
        ["DATEADD"] = "_dateadd", ["DATEDIFF"] = "_datediff", ["DATEPART"] = "_datepart", ["YEAR"] = "_year", ["MONTH"] = "_month",
        ["DAY"] = "_day", ["COUNT_BIG"] = "count", ["DATALENGTH"] = "length",
    };
    public static readonly HashSet<string> DateParts = new(TSql.IC)
    { "DATEADD", "DATEDIFF", "DATEPART", "DATENAME" };
    public static readonly HashSet<string> Hints = new(TSql.IC)
    { "NOLOCK", "READPAST", "UPDLOCK", "ROWLOCK", "HOLDLOCK", "READUNCOMMITTED", "READCOMMITTED", "TABLOCK", "TABLOCKX", "PAGLOCK", "XLOCK", "NOWAIT", "SERIALIZABLE", "REPEATABLEREAD" };

    /// <summary>Index of the ')' matching the '(' at i.</summary>
    public static int Close(List<Tok> t, int i)
    {
        int d = 0;
        for (int j = i; j < t.Count; j++) { if (t[j].IsOp("(")) d++; else if (t[j].IsOp(")") && --d == 0) return j; }
        return t.Count - 1;
    }

    /// <summary>Splits t[from..to) at commas of depth 0.</summary>
    public static List<List<Tok>> SplitCommas(List<Tok> t, int from, int to)
    {
        var r = new List<List<Tok>> { new() }; int d = 0;
        for (int j = from; j < to; j++)
        {
            if (t[j].IsOp("(")) d++; else if (t[j].IsOp(")")) d--;
            if (d == 0 && t[j].IsOp(",")) { r.Add(new()); continue; }
            r[^1].Add(t[j]);
        }
        return r;
    }

    /// <summary>Moves TOP n to a LIMIT at the end of its SELECT.</summary>
    public static List<Tok> MoveTop(List<Tok> t)
    {
        var r = new List<Tok>(); var pend = new Dictionary<int, List<Tok>>(); int d = 0;
        for (int i = 0; i < t.Count; i++)
        {
            var k = t[i];
            if (k.IsOp("(")) d++;
            if (k.IsOp(")")) { if (pend.Remove(d, out var lim)) { r.Add(Tok.W("LIMIT")); r.AddRange(lim); } d--; }
            r.Add(k);
            if (k.Is("SELECT"))
            {
                int j = i + 1;
                if (j < t.Count && (t[j].Is("DISTINCT") || t[j].Is("ALL"))) r.Add(t[j++]);
                if (j < t.Count && t[j].Is("TOP"))
                {
                    j++; List<Tok> lim;
                    if (t[j].IsOp("(")) { int c = Close(t, j); lim = t.GetRange(j, c - j + 1); j = c + 1; }
                    else lim = new() { t[j++] };
                    bool pct = j < t.Count && t[j].Is("PERCENT"); if (pct) j++;
                    if (j + 1 < t.Count && t[j].Is("WITH") && t[j + 1].Is("TIES")) j += 2;
                    // TOP n PERCENT gets no LIMIT, so every row comes back, while SQL Server
                    // returns that share of the rows. WITH TIES is dropped, so rows tied with the
                    // last one are cut off, unlike on SQL Server.
                    if (!pct) pend[d] = lim;
                    i = j - 1;
                }
                else i = j - 1;
            }
        }
        if (pend.Remove(0, out var l0)) { r.Add(Tok.W("LIMIT")); r.AddRange(l0); }
        return r;
    }

    public static string SqliteType(List<Tok> type)
    {
        string b = type.Count > 0 ? type[0].U : "";
        // Decimal, numeric and money columns become floating-point REAL here, while SQL Server
        // keeps them as exact values.
        return b switch
        {
            "INT" or "BIGINT" or "SMALLINT" or "TINYINT" or "BIT" or "INTEGER" => "INTEGER",
            "DECIMAL" or "NUMERIC" or "MONEY" or "SMALLMONEY" or "FLOAT" or "REAL" => "REAL",
            "VARBINARY" or "BINARY" or "IMAGE" => "BLOB",
            _ => "TEXT"
        };
    }

    /// <summary>Type text of a T-SQL type as kept in SQLite's declared type: varchar(max) becomes varchar(-1).</summary>
    public static string DeclType(List<Tok> type) =>
        string.Join("", type.Select(x => x.Is("MAX") ? "-1" : x.K == K.Id ? x.T : x.T.ToLowerInvariant()));

    #endregion
}

/// <summary>Rewrites one statement's tokens; the engine answers names, catalogue look-ups and values.</summary>
sealed class Rewriter
{
    readonly Engine e;
    public bool Catalog;
    public Rewriter(Engine e) { this.e = e; }

    public List<Tok> Rewrite(List<Tok> t) { source ??= t; return Expr(TSql.MoveTop(t)); }

    List<Tok> Expr(List<Tok> t)
    {
        // a text join ('+' as '||') runs on within one expression only: function arguments are their own
        bool outer = chain; chain = false;
        var r = new List<Tok>();
        for (int i = 0; i < t.Count; i++)
        {
            var k = t[i]; var next = i + 1 < t.Count ? t[i + 1] : null;
            if (k.K == K.Word && ClauseWords.Contains(k.T)) chain = false;
            // db.dbo.table, db..table, dbo.table, sys.x
            if (k.IsName && next != null && next.IsOp("."))
            {
                if (i + 3 < t.Count && (t[i + 2].IsName && t[i + 3].IsOp(".") || t[i + 2].IsOp(".")) && e.IsDatabase(k.T))
                {
                    int j = t[i + 2].IsOp(".") ? i + 3 : i + 4;
                    r.Add(e.SchemaOf(k.T)); r.Add(next); i = j - 1;
                    continue;
                }
                if (k.T.Eq("dbo")) { i++; continue; }
                if (k.T.Eq("sys") || k.T.Eq("INFORMATION_SCHEMA"))
                {
                    Catalog = true; r.Add(Tok.W("temp")); r.Add(next);
                    r.Add(new Tok(K.Id, (k.U == "SYS" ? "sys_" : "is_") + t[i + 2].T.ToLowerInvariant())); i += 2; continue;
                }
            }
            if (k.K == K.Word && (k.U is "SYSUSERS" or "SYSOBJECTS" or "SYSCOLUMNS") && (r.Count == 0 || !r[^1].IsOp(".")))
            { Catalog = true; r.Add(Tok.W("temp")); r.Add(Tok.O(".")); r.Add(new Tok(K.Id, "sys_" + k.T.ToLowerInvariant())); continue; }
            if (k.K == K.Word && k.T.StartsWith("#")) { r.Add(new Tok(K.Id, k.T)); continue; }
            if (k.K == K.Var && k.T.StartsWith("@@"))
            {
                switch (k.U)
                {
                    case "@@IDENTITY": r.Add(Tok.W("last_insert_rowid")); r.Add(Tok.O("(")); r.Add(Tok.O(")")); break;
                    default: r.Add(e.Global(k.U)); break;
                }
                continue;
            }
            // Table hints and query OPTION clauses are dropped, so locking and recursion-limit
            // hints have no effect here, unlike on SQL Server.
            if (k.Is("WITH") && next != null && next.IsOp("(") && i + 2 < t.Count && TSql.Hints.Contains(t[i + 2].T)) { i = TSql.Close(t, i + 1); continue; }
            // WITH cte [(cols)] AS (...): SQLite needs RECURSIVE where the CTE names itself; OPTION (MAXRECURSION n) is dropped
            if (k.Is("WITH") && next != null && next.IsName && i + 2 < t.Count && (t[i + 2].Is("AS") || t[i + 2].IsOp("(") && TSql.Close(t, i + 2) + 1 < t.Count && t[TSql.Close(t, i + 2) + 1].Is("AS")))
            { r.Add(k); r.Add(Tok.W("RECURSIVE")); continue; }
            if (k.Is("OPTION") && next != null && next.IsOp("(")) { i = TSql.Close(t, i + 1); continue; }
            if (k.IsOp("(") && next != null && TSql.Hints.Contains(next.T) && next.K == K.Word) { i = TSql.Close(t, i); continue; }
            if (k.IsOp("+") && (chain || TextBefore(r) || TextAfter(t, i + 1))) { r.Add(Tok.O("||")); chain = true; continue; }
            if (k.K == K.Op && !k.IsOp(".") && !k.IsOp("(") && !k.IsOp(")") || k.K == K.Word && !k.IsName) chain = false;
            if (k.K == K.Word && next != null && next.IsOp("("))
            {
                int c = TSql.Close(t, i + 1);
                var args = TSql.SplitCommas(t, i + 2, c);
                switch (k.U)
                {
                    case "SCOPE_IDENTITY" or "IDENT_CURRENT":
                        // The argument is dropped, so IDENT_CURRENT gives the last row id inserted
                        // on this connection rather than the identity of the named table.
                        r.Add(Tok.W("last_insert_rowid")); r.Add(next); r.Add(Tok.O(")")); i = c; continue;
                    case "CONVERT" when args.Count >= 2:
                        Cast(r, args[1], args[0]); i = c; continue;
                    case "CAST":
                        {
                            int a = args[0].FindLastIndex(x => x.Is("AS"));
                            Cast(r, args[0].GetRange(0, a), args[0].GetRange(a + 1, args[0].Count - a - 1)); i = c; continue;
                        }
                    case "OBJECT_ID":
                        r.Add(e.ObjectId(Value(args[0]), args.Count > 1 ? Value(args[1]) : null)); i = c; continue;
                    case "DB_NAME": r.Add(new Tok(K.Str, e.Database)); i = c; continue;
                    // These functions always give 'dbo' and ignore any argument, while SQL Server
                    // returns the actual user or login name.
                    case "USER_NAME" or "SUSER_SNAME" or "SUSER_NAME" or "USER" or "CURRENT_USER":
                        r.Add(new Tok(K.Str, "dbo")); i = c; continue;
                }
                if (TSql.Funcs.TryGetValue(k.T, out var f))
                {
                    r.Add(Tok.W(f)); r.Add(next);
                    for (int a = 0; a < args.Count; a++)
                    {
                        if (a > 0) r.Add(Tok.O(","));
                        if (a == 0 && TSql.DateParts.Contains(k.T) && args[0].Count == 1) r.Add(new Tok(K.Str, args[0][0].T.ToLowerInvariant()));
                        else r.AddRange(Expr(args[a]));
                    }
                    r.Add(Tok.O(")")); i = c; continue;
                }
            }
            r.Add(k);
        }
        chain = outer;
        return r;
    }

    static readonly HashSet<string> ClauseWords = new(TSql.IC)
    { "SELECT", "FROM", "WHERE", "UNION", "ON", "AND", "OR", "WHEN", "THEN", "ELSE", "END", "AS", "JOIN", "SET", "GROUP", "ORDER", "HAVING" };

    void Cast(List<Tok> r, List<Tok> expr, List<Tok> type)
    {
        bool date = type.Count > 0 && type[0].Is("DATE");
        if (date) { r.Add(Tok.W("substr")); r.Add(Tok.O("(")); }
        r.Add(Tok.W("CAST")); r.Add(Tok.O("("));
        r.AddRange(Expr(expr)); r.Add(Tok.W("AS")); r.Add(Tok.W(TSql.SqliteType(type))); r.Add(Tok.O(")"));
        if (date) { r.Add(Tok.O(",")); r.Add(new Tok(K.Num, "1")); r.Add(Tok.O(",")); r.Add(new Tok(K.Num, "10")); r.Add(Tok.O(")")); }
    }

    bool chain;
    HashSet<string> text;
    static readonly HashSet<string> TextFuncs = new(TSql.IC)
    { "UPPER", "LOWER", "LTRIM", "RTRIM", "TRIM", "SUBSTRING", "SUBSTR", "REPLACE", "LEFT", "RIGHT", "_left", "_right", "CHAR", "NCHAR" };

    bool TextName(Tok n) => n.IsName && (text ??= e.TextColumns(source)).Contains(n.T);
    bool TextValue(Tok n) => n.K == K.Str || n.K == K.Var && e.Param(n.T) is string;
    List<Tok> source;

    bool TextBefore(List<Tok> r)
    {
        if (r.Count == 0) return false;
        var l = r[^1];
        if (TextValue(l) || TextName(l)) return true;
        if (!l.IsOp(")")) return false;
        int d = 0, j = r.Count - 1;
        for (; j >= 0; j--) { if (r[j].IsOp(")")) d++; else if (r[j].IsOp("(") && --d == 0) break; }
        return j > 0 && (TextFuncs.Contains(r[j - 1].T) || r[j - 1].Is("CAST") && r[^2].Is("TEXT") || r[j - 1].Is("ifnull") && r.Skip(j).Any(TextValue));
    }

    bool TextAfter(List<Tok> t, int i)
    {
        if (i >= t.Count) return false;
        if (TextValue(t[i])) return true;
        if (i + 1 < t.Count && t[i + 1].IsOp("("))
            return TextFuncs.Contains(t[i].T) || (t[i].Is("CONVERT") || t[i].Is("CAST")) && t.Skip(i).Take(TSql.Close(t, i + 1) - i).Any(x => x.K == K.Word && x.U.Contains("CHAR"));
        while (i + 2 < t.Count && t[i + 1].IsOp(".")) i += 2;
        return TextName(t[i]);
    }

    string Value(List<Tok> a) => a.Count == 1 ? a[0].K == K.Var ? e.Param(a[0].T)?.ToString() : a[0].T : null;

    /// <summary>Declared types the outer select list gives by CAST, CONVERT, COUNT or an aggregate over a column.</summary>
    public static Dictionary<int, string> SelectHints(List<Tok> t)
    {
        var h = new Dictionary<int, string>();
        if (t.Count == 0 || !t[0].Is("SELECT")) return h;
        var (i, end) = SelectList(t);
        var items = TSql.SplitCommas(t, i, end);
        for (int n = 0; n < items.Count; n++)
        {
            var it = items[n]; if (it.Count < 3 || !it[1].IsOp("(")) continue;
            int c = TSql.Close(it, 1);
            if (!(c == it.Count - 1 || it[c + 1].Is("AS") || c == it.Count - 2)) continue;
            var args = TSql.SplitCommas(it, 2, c);
            switch (it[0].U)
            {
                case "CAST": { int a = args[0].FindLastIndex(x => x.Is("AS")); h[n] = TSql.DeclType(args[0].GetRange(a + 1, args[0].Count - a - 1)); break; }
                case "CONVERT": h[n] = TSql.DeclType(args[0]); break;
                case "COUNT" or "DATEDIFF" or "LEN" or "CHARINDEX" or "DATEPART" or "YEAR" or "MONTH" or "DAY": h[n] = "int"; break;
                case "DATEADD" or "GETDATE" or "GETUTCDATE" or "SYSDATETIME": h[n] = "datetime"; break;
                case "COUNT_BIG": h[n] = "bigint"; break;
                case "SUM" or "MIN" or "MAX" or "AVG":
                    var a0 = args[0].Where(x => !x.Is("DISTINCT")).ToList();
                    if (a0.Count > 0 && a0[^1].IsName && (a0.Count == 1 || a0.Count == 3 && a0[1].IsOp(".")))
                        h[n] = (it[0].U is "SUM" or "AVG" ? "sum:" : "col:") + a0[^1].T;
                    // An aggregate over CONVERT(type, x) or CAST(x AS type) has that type (LINQ to SQL writes MAX(CONVERT(...))).
                    else if (a0.Count > 3 && a0[0].U is "CONVERT" or "CAST" && a0[1].IsOp("(") && TSql.Close(a0, 1) == a0.Count - 1)
                    {
                        var inner = TSql.SplitCommas(a0, 2, a0.Count - 1)[0];
                        int a = inner.FindLastIndex(x => x.Is("AS"));
                        h[n] = a0[0].U == "CONVERT" ? TSql.DeclType(inner) : TSql.DeclType(inner.GetRange(a + 1, inner.Count - a - 1));
                    }
                    break;
            }
        }
        return h;
    }

    /// <summary>Start and end of the item list of the SELECT at t[0] (after DISTINCT and TOP).</summary>
    public static (int From, int End) SelectList(List<Tok> t)
    {
        int i = 1, d = 0, end = t.Count;
        if (i < t.Count && (t[i].Is("DISTINCT") || t[i].Is("ALL"))) i++;
        if (i < t.Count && t[i].Is("TOP")) { i++; i = t[i].IsOp("(") ? TSql.Close(t, i) + 1 : i + 1; if (i < t.Count && t[i].Is("PERCENT")) i++; }
        for (int j = i; j < t.Count; j++)
        {
            if (t[j].IsOp("(")) d++; else if (t[j].IsOp(")")) d--;
            else if (d == 0 && (t[j].Is("FROM") || t[j].Is("INTO") || t[j].Is("WHERE") || t[j].Is("ORDER") || t[j].Is("UNION") || t[j].Is("OPTION"))) { end = j; break; }
        }
        return (i, end);
    }

    /// <summary>Index of the outermost SELECT of a query that may start with WITH cte AS (...).</summary>
    public static int OuterSelect(List<Tok> t)
    {
        int i = 0;
        if (t.Count > 0 && t[0].Is("WITH"))
            for (i = 1; i < t.Count && !t[i].Is("SELECT"); i++) if (t[i].IsOp("(")) i = TSql.Close(t, i);
        return i;
    }

    /// <summary>Whether a select item ends in an alias (expr [AS] name).</summary>
    public static bool Aliased(List<Tok> it) => it.Count >= 2 && it[^1].IsName
        && (it[^2].Is("AS") || it[^2].IsOp(")") || it[^2].K is K.Str or K.Num || it[^2].Is("END"));
}
