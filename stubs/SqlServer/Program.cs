// Stand-in for the accounting system's SQL Server (system database DYNAMICS, company databases TWO, ...):
// a TDS 7.4 listener on 127.0.0.1 for Mono's System.Data.SqlClient that hands the T-SQL to SQLite.
// Usage: SqlServer --port 14330 --data <folder>; programs connect with server "127.0.0.1,14330".
using System.Buffers.Binary;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

static class Program
{
    static int Main(string[] args)
    {
        int port = 14330; string data = "sqldata";
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--port") port = int.Parse(args[++i]);
            else if (args[i] == "--data") data = args[++i];
        }
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        Engine.Init(Path.GetFullPath(data), Path.Combine(AppContext.BaseDirectory, "gp-tables.sql"));
        // Login packets are sent without TLS even though this reply reports encryption value 0;
        // SQL Server, given that reply, encrypts the login exchange.
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SqlServer stand-in listening on 127.0.0.1,{port} (data in {Path.GetFullPath(data)})");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
        }
    }
}

/// <summary>One client connection: TDS packets in, tokens out.</summary>
sealed class Session : ISink
{
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    static readonly Encoding Ansi = Encoding.GetEncoding(1252);
    const int PacketSize = 4096;
    readonly TcpClient client;
    NetworkStream net;
    Engine engine;
    readonly MemoryStream o = new();
    bool inProc, mars, wantMars;
    long tranId;
    /// <summary>MARS: the SMP session ([MC-SMP]) of the request being answered, and each session's state.</summary>
    int sid;
    readonly Dictionary<int, Smp> smp = new();
    sealed class Smp { public MemoryStream Body; public int First; public uint Sent, Recv; }

    public Session(TcpClient c) { client = c; }

    public void Run()
    {
        try
        {
            using (client)
            {
                net = client.GetStream();
                while (true)
                {
                    var (type, status, data) = ReadMessage();
                    if (data == null) break;
                    if ((status & 0x08) != 0) engine?.Reset();
                    try
                    {
                        switch (type)
                        {
                            case 0x12: PreLogin(data); break;
                            case 0x10: Login(data); break;
                            case 0x01: Batch(data); break;
                            case 0x03: Rpc(data); break;
                            case 0x0E: Tm(data); break;
                            case 0x06: DoneToken(0xFD, 0x20, 0, 0); break;
                            // Message types not handled above, such as bulk load (7), get error
                            // 50000 and a DONE with the error bit, where SQL Server would take the
                            // bulk load.
                            default: Error(50000, $"TDS message type {type} is not supported by the stand-in."); DoneToken(0xFD, 2, 0, 0); break;
                        }
                    }
                    catch (SqlErr e) when (type == 0x10) { Error(e.Number, e.Message); DoneToken(0xFD, 2, 0, 0); }
                    Flush();
                    if (type == 0x10) mars = wantMars; // the client starts SMP after the login answer
                }
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally { engine?.Dispose(); }
    }

    #region Packets

    (int, int, byte[]) ReadMessage()
    {
        if (mars) return ReadSmp();
        var body = new MemoryStream(); var h = new byte[8]; int type = 0, first = -1;
        while (true)
        {
            if (!Fill(h)) return (0, 0, null);
            type = h[0]; if (first < 0) first = h[1];
            var p = new byte[BinaryPrimitives.ReadUInt16BigEndian(h.AsSpan(2)) - 8];
            if (!Fill(p)) return (0, 0, null);
            body.Write(p);
            if ((h[1] & 1) != 0) return (type, first, body.ToArray());
        }
    }

    /// <summary>MARS: reads SMP frames until a session holds a whole TDS message (one TDS packet per DATA frame);
    /// SYN opens a session, FIN closes it, the client's ACKs need no answer.</summary>
    (int, int, byte[]) ReadSmp()
    {
        var h = new byte[16];
        while (true)
        {
            if (!Fill(h)) return (0, 0, null);
            int flags = h[1], id = BinaryPrimitives.ReadUInt16LittleEndian(h.AsSpan(2));
            var p = new byte[BinaryPrimitives.ReadUInt32LittleEndian(h.AsSpan(4)) - 16];
            if (!Fill(p)) return (0, 0, null);
            if (flags == 1) smp[id] = new Smp();
            else if (flags == 4) smp.Remove(id);
            if (flags != 8) continue;
            if (!smp.TryGetValue(id, out var s)) smp[id] = s = new Smp();
            s.Recv = BinaryPrimitives.ReadUInt32LittleEndian(h.AsSpan(8));
            if (s.Body == null) { s.Body = new MemoryStream(); s.First = p[1]; }
            s.Body.Write(p, 8, p.Length - 8);
            sid = id;
            if ((p[1] & 1) != 0) { var b = s.Body.ToArray(); s.Body = null; return (p[0], s.First, b); }
            Send(null, null, 0, 0); // ACK: widens the client's window for the rest of the message
        }
    }

    /// <summary>Sends a TDS packet (header h, then n bytes of all from pos); under MARS inside an SMP DATA frame
    /// of the current session, or an SMP ACK frame when h is null.</summary>
    void Send(byte[] h, byte[] all, int pos, int n)
    {
        if (!mars) { net.Write(h); net.Write(all, pos, n); return; }
        var s = smp[sid]; int len = h == null ? 16 : 24 + n;
        var f = new byte[len]; var fs = f.AsSpan();
        f[0] = 0x53; f[1] = (byte)(h == null ? 2 : 8);
        BinaryPrimitives.WriteUInt16LittleEndian(fs[2..], (ushort)sid);
        BinaryPrimitives.WriteUInt32LittleEndian(fs[4..], (uint)len);
        BinaryPrimitives.WriteUInt32LittleEndian(fs[8..], h == null ? s.Sent : ++s.Sent);
        BinaryPrimitives.WriteUInt32LittleEndian(fs[12..], s.Recv + 0x10000);
        if (h != null) { h.CopyTo(f, 16); Array.Copy(all, pos, f, 24, n); }
        net.Write(f);
    }

    bool Fill(byte[] b)
    {
        for (int n = 0; n < b.Length;) { int r = net.Read(b, n, b.Length - n); if (r <= 0) return false; n += r; }
        return true;
    }

    void Flush()
    {
        var all = o.ToArray(); o.SetLength(0);
        byte id = 1; int pos = 0;
        do
        {
            int n = Math.Min(PacketSize - 8, all.Length - pos);
            var h = new byte[8] { 0x04, (byte)(pos + n >= all.Length ? 1 : 0), 0, 0, 0, 0, id++, 0 };
            BinaryPrimitives.WriteUInt16BigEndian(h.AsSpan(2), (ushort)(n + 8));
            Send(h, all, pos, n); pos += n;
        } while (pos < all.Length);
    }

    #endregion

    #region Writing

    void B(int v) => o.WriteByte((byte)v);
    void U16(int v) { Span<byte> s = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(s, (ushort)v); o.Write(s); }
    void I32(int v) { Span<byte> s = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(s, v); o.Write(s); }
    void I64(long v) { Span<byte> s = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(s, v); o.Write(s); }
    void BStr(string s) { B(s.Length); o.Write(Encoding.Unicode.GetBytes(s)); }
    void UsStr(string s) { U16(s.Length); o.Write(Encoding.Unicode.GetBytes(s)); }

    /// <summary>Writes a token whose body is prefixed by its USHORT length.</summary>
    void Sized(int token, Action body)
    {
        B(token); long at = o.Position; U16(0); body();
        long end = o.Position; o.Position = at; U16((int)(end - at - 2)); o.Position = end;
    }

    void DoneToken(int token, int status, int cmd, long count) { B(token); U16(status); U16(cmd); I64(count); }

    /// <summary>
    /// Every ERROR or INFO token carries the fixed server name STANDIN, an empty procedure name and
    /// line number 1, where SQL Server reports its instance name, the procedure and the actual
    /// line.
    /// </summary>
    void Error(int number, string msg, byte cls = 16) => Sized(cls > 10 ? 0xAA : 0xAB, () =>
    { I32(number); B(1); B(cls); UsStr(msg.Length > 2000 ? msg[..2000] : msg); BStr("STANDIN"); BStr(""); I32(1); });

    void EnvStr(byte type, string now, string old) => Sized(0xE3, () => { B(type); BStr(now); BStr(old); });

    public void Done(bool select, long count) => DoneToken(inProc ? 0xFF : 0xFD, 0x11, select ? 0xC1 : 0xC3, count);

    public void DbChanged(string old, string now)
    {
        EnvStr(1, now, old);
        Error(5701, $"Changed database context to '{now}'.", 0);
    }

    public void Tran(int kind)
    {
        if (kind == 1) tranId++;
        var id = BitConverter.GetBytes(tranId);
        Sized(0xE3, () =>
        {
            B((kind == 1 ? 8 : kind == 2 ? 9 : 10));
            if (kind == 1) { B(8); o.Write(id); B(0); } else { B(0); B(8); o.Write(id); }
        });
    }

    public void Rows(Col[] cols, List<object[]> rows)
    {
        B(0x81); U16(cols.Length);
        foreach (var c in cols)
        {
            // The nullable bit is set on every column whatever its NOT NULL declaration, where SQL
            // Server sends each column's real nullability.
            I32(0); U16(c.Ident ? 0x11 : 0x09);
            TypeInfo(c);
            BStr(c.Name.Length > 128 ? c.Name[..128] : c.Name);
        }
        long at = o.Position;
        try { foreach (var r in rows) { B(0xD1); for (int i = 0; i < cols.Length; i++) Value(cols[i], r[i]); } }
        catch { o.SetLength(at); throw; }
    }

    static bool Big(Col c) => c.Len < 0 || (c.T is "nchar" or "nvarchar" ? c.Len > 4000 : c.Len > 8000);

    void TypeInfo(Col c)
    {
        bool big = Big(c), n = c.T.StartsWith("n");
        switch (c.T)
        {
            case "int" or "bigint" or "smallint" or "tinyint": B(0x26); B(c.T switch { "int" => 4, "bigint" => 8, "smallint" => 2, _ => 1 }); break;
            case "decimal" or "numeric": B(c.T == "decimal" ? 0x6A : 0x6C); B(17); B(c.P); B(c.S); break;
            case "bit" or "money" or "float" or "datetime" or "uniqueidentifier":
                B(c.T switch { "bit" => 0x68, "money" => 0x6E, "float" => 0x6D, "datetime" => 0x6F, _ => 0x24 }); B(c.T switch { "bit" => 1, "uniqueidentifier" => 16, _ => 8 }); break;
            case "char" or "varchar" or "nchar" or "nvarchar":
                B(big ? (n ? 0xE7 : 0xA7) : c.T switch { "char" => 0xAF, "varchar" => 0xA7, "nchar" => 0xEF, _ => 0xE7 });
                U16(big ? 0xFFFF : n ? c.Len * 2 : c.Len); o.Write(Collation); break;
            default: B(big || c.T == "varbinary" ? 0xA5 : 0xAD); U16(big ? 0xFFFF : c.Len); break;
        }
    }

    void Value(Col c, object v)
    {
        var ic = CultureInfo.InvariantCulture;
        bool text = c.T is "char" or "varchar" or "nchar" or "nvarchar" or "binary" or "varbinary";
        if (!text && v is null or "") { B(0); return; }
        try
        {
            switch (c.T)
            {
                case "int" or "bigint" or "smallint" or "tinyint":
                    long l = v is string ls ? (long)decimal.Parse(ls, ic) : Convert.ToInt64(v is double dd ? Math.Truncate(dd) : v);
                    switch (c.T) { case "int": B(4); I32((int)l); break; case "bigint": B(8); I64(l); break; case "smallint": B(2); U16((short)l); break; default: B(1); B((int)l); break; }
                    return;
                case "bit": B(1); B((v is string bs ? bs is "1" || bs.ToLower() == "true" ? 1 : 0 : Convert.ToDouble(v) != 0 ? 1 : 0)); return;
                case "decimal" or "numeric" or "money":
                    decimal m = v is string ms ? decimal.Parse(ms, NumberStyles.Float, ic) : Convert.ToDecimal(v, ic);
                    if (c.T == "money") { long x = (long)Math.Round(m * 10000); B(8); I32((int)(x >> 32)); I32((int)x); return; }
                    var bits = decimal.GetBits(Math.Round(m, Math.Min((int)c.S, 28))); int sc = (bits[3] >> 16) & 0xFF;
                    var mant = ((BigInteger)(uint)bits[2] << 64) | ((BigInteger)(uint)bits[1] << 32) | (uint)bits[0];
                    mant = sc <= c.S ? mant * BigInteger.Pow(10, c.S - sc) : mant / BigInteger.Pow(10, sc - c.S);
                    var mb = new byte[16]; mant.TryWriteBytes(mb, out _, isUnsigned: true);
                    B(17); B(bits[3] < 0 ? 0 : 1); o.Write(mb); return;
                case "float": B(8); I64(BitConverter.DoubleToInt64Bits(v is string fs ? double.Parse(fs, ic) : Convert.ToDouble(v))); return;
                case "datetime":
                    if (v is not string ds || !DateTime.TryParse(ds, ic, DateTimeStyles.None, out var d)) { B(0); return; }
                    B(8); I32((d.Date - new DateTime(1900, 1, 1)).Days); I32((int)Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond)); return;
                case "uniqueidentifier": B(16); o.Write(v is byte[] gb && gb.Length == 16 ? gb : Guid.Parse(v.ToString()).ToByteArray()); return;
                case "binary" or "varbinary": Bytes(c, v == null ? null : v as byte[] ?? Encoding.UTF8.GetBytes(v.ToString())); return;
                default:
                    string s = v switch { null => null, byte[] sb => Encoding.UTF8.GetString(sb), double sd => sd.ToString("R", ic), _ => Convert.ToString(v, ic) };
                    if (s != null && c.T is "char" or "nchar" && s.Length < c.Len) s = s.PadRight(c.Len);
                    Bytes(c, s == null ? null : c.T.StartsWith("n") ? Encoding.Unicode.GetBytes(s) : Ansi.GetBytes(s));
                    return;
            }
        }
        catch (Exception e) when (e is FormatException or OverflowException or InvalidCastException)
        {
            throw new SqlErr(8114, $"Error converting value '{v}' of column '{c.Name}' to {c.T}.");
        }
    }

    void Bytes(Col c, byte[] b)
    {
        if (!Big(c)) { if (b == null) U16(0xFFFF); else { U16(b.Length); o.Write(b); } return; }
        if (b == null) { I64(-1); return; }
        I64(b.Length); if (b.Length > 0) { I32(b.Length); o.Write(b); }
        I32(0);
    }

    #endregion

    #region Requests

    void PreLogin(byte[] req)
    {
        for (int i = 0; i + 4 < req.Length && req[i] != 0xFF; i += 5)
            if (req[i] == 4) wantMars = req[BinaryPrimitives.ReadUInt16BigEndian(req.AsSpan(i + 1))] == 1;
        var opts = new (byte, byte[])[] { (0, new byte[] { 12, 0, 0x07, 0xD0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, new byte[4]), (4, new byte[] { (byte)(wantMars ? 1 : 0) }) };
        int off = opts.Length * 5 + 1;
        foreach (var (t, d) in opts) { B(t); B((off >> 8)); B(off); B(0); B(d.Length); off += d.Length; }
        B(0xFF);
        foreach (var (_, d) in opts) o.Write(d);
    }

    void Login(byte[] d)
    {
        string Str(int at) { int ib = BitConverter.ToUInt16(d, at), cch = BitConverter.ToUInt16(d, at + 2); return Encoding.Unicode.GetString(d, ib, cch * 2); }
        // Only the database name is read from LOGIN7; user name and password are never checked, so
        // any login succeeds, where SQL Server rejects bad credentials with error 18456.
        string db = Str(68);
        if (db.Length == 0) db = "master";
        engine = new Engine(db);
        DbChanged("master", db);
        Sized(0xE3, () => { B(7); B(5); o.Write(Collation); B(0); });
        EnvStr(2, "us_english", "");
        EnvStr(4, PacketSize.ToString(), PacketSize.ToString());
        Sized(0xAD, () => { B(1); o.Write(new byte[] { 0x74, 0, 0, 4 }); BStr("Microsoft SQL Server"); o.Write(new byte[] { 12, 0, 0x07, 0xD0 }); });
        // When the client sends feature extensions, the reply is a FEATUREEXTACK holding only its
        // terminator, so none of them is acknowledged, even those SQL Server would accept.
        if ((d[27] & 0x10) != 0) { B(0xAE); B(0xFF); }
        DoneToken(0xFD, 0, 0, 0);
    }

    static int SkipHeaders(byte[] d) => d.Length >= 4 && BitConverter.ToInt32(d, 0) is int n && n >= 4 && n <= d.Length ? n : 0;

    void Batch(byte[] d)
    {
        int p = SkipHeaders(d);
        inProc = false;
        Run(() => engine.Execute(Encoding.Unicode.GetString(d, p, d.Length - p), null, this), 0xFD);
    }

    /// <summary>Runs a request; an error becomes an ERROR token, and a final DONE closes it.</summary>
    void Run(Action work, int final)
    {
        int status = 0;
        try { work(); }
        catch (SqlErr e) { Error(e.Number, e.Message); status = 2; }
        catch (Exception e) { Error(50000, e.Message); status = 2; }
        // The return status is 0 on success and -6 on failure, not the value the procedure gives
        // with RETURN as in SQL Server.
        if (final == 0xFE) { B(0x79); I32(status == 0 ? 0 : -6); }
        DoneToken(final, status, final == 0xFE ? 0xE0 : 0, 0);
    }

    void Rpc(byte[] d)
    {
        int p = SkipHeaders(d);
        while (p < d.Length)
        {
            int nl = BitConverter.ToUInt16(d, p); p += 2; string proc;
            // Only procedure id 10 is mapped; any other id is passed on as the name proc#id
            // instead of running the built-in procedure SQL Server has for that id.
            if (nl == 0xFFFF) { int id = BitConverter.ToUInt16(d, p); p += 2; proc = id == 10 ? "sp_executesql" : "proc#" + id; }
            else { proc = Encoding.Unicode.GetString(d, p, nl * 2); p += nl * 2; }
            p += 2;
            var args = new List<(string, object)>();
            while (p < d.Length && d[p] != 0x80 && d[p] != 0xFF)
            {
                // The parameter status byte is skipped, so output parameters are treated as input
                // and no RETURNVALUE token is sent back, unlike SQL Server.
                string name = Encoding.Unicode.GetString(d, p + 1, d[p] * 2); p += 1 + d[p] * 2 + 1;
                args.Add((name, Tds.ReadValue(d, ref p)));
            }
            if (p < d.Length) p++;
            inProc = true;
            Run(() =>
            {
                if (proc.Eq("sp_executesql"))
                {
                    var pars = new Dictionary<string, object>(TSql.IC);
                    foreach (var (n, v) in args.Skip(2)) pars[n] = v;
                    engine.Execute(args.Count > 0 ? args[0].Item2?.ToString() ?? "" : "", pars, this);
                }
                else if (!proc.Eq("sp_reset_connection"))
                {
                    var pars = new Dictionary<string, object>(TSql.IC);
                    for (int i = 0; i < args.Count; i++) pars[args[i].Item1.Length > 0 ? args[i].Item1 : "@" + i] = args[i].Item2;
                    engine.Execute("EXEC " + proc + " " + string.Join(", ", pars.Keys.Select(k => k + " = " + k)), pars, this);
                }
                else engine.Reset();
            }, 0xFE);
        }
    }

    void Tm(byte[] d)
    {
        int p = SkipHeaders(d); int req = BitConverter.ToUInt16(d, p); p += 2;
        string Name(int at) => at < d.Length && d[at] > 0 ? Encoding.Unicode.GetString(d, at + 1, d[at] * 2) : null;
        inProc = false;
        Run(() =>
        {
            switch (req)
            {
                case 5: engine.Execute("BEGIN TRAN", null, this); break;
                case 7: engine.Execute("COMMIT", null, this); if (p + 1 + 2 * d[p] < d.Length && (d[p + 1 + 2 * d[p]] & 1) != 0) engine.Execute("BEGIN TRAN", null, this); break;
                case 8: engine.Rollback(Name(p)); if (Name(p) == null && p + 1 + 2 * d[p] < d.Length && (d[p + 1 + 2 * d[p]] & 1) != 0) engine.Execute("BEGIN TRAN", null, this); break;
                // Only begin, commit and rollback are handled; other transaction manager requests,
                // such as saving a transaction point, fail here though SQL Server carries them
                // out.
                default: throw new SqlErr(50000, $"Transaction request {req} is not supported by the stand-in.");
            }
        }, 0xFD);
    }

    #endregion
}

/// <summary>Reads RPC parameter values (TYPE_INFO followed by the value).</summary>
static class Tds
{
    static readonly Encoding Ansi = Encoding.GetEncoding(1252);

    public static object ReadValue(byte[] d, ref int p)
    {
        byte t = d[p++];
        int fixedLen = t switch { 0x30 or 0x32 => 1, 0x34 => 2, 0x38 or 0x3A or 0x3B or 0x7A => 4, 0x7F or 0x3C or 0x3D or 0x3E => 8, 0x1F => 0, _ => -1 };
        if (fixedLen >= 0) { var v = Fixed(t, d, p, fixedLen); p += fixedLen; return v; }
        switch (t)
        {
            case 0x26 or 0x68 or 0x6D or 0x6E or 0x6F or 0x24:
                {
                    p++; int n = d[p++]; if (n == 0) return null;
                    int ft = t switch
                    {
                        0x26 => n switch { 1 => 0x30, 2 => 0x34, 4 => 0x38, _ => 0x7F }, 0x68 => 0x32, 0x6D => n == 4 ? 0x3B : 0x3E,
                        0x6E => n == 4 ? 0x7A : 0x3C, 0x6F => n == 4 ? 0x3A : 0x3D, _ => 0x24
                    };
                    var v = ft == 0x24 ? new Guid(d.AsSpan(p, 16)) : Fixed(ft, d, p, n); p += n; return v;
                }
            case 0x6A or 0x6C:
                {
                    p++; byte scale = d[p + 1]; p += 2; int n = d[p++]; if (n == 0) return null;
                    bool pos = d[p] == 1; var mant = new BigInteger(d.AsSpan(p + 1, n - 1), isUnsigned: true); p += n;
                    var m = (decimal)mant / (decimal)BigInteger.Pow(10, scale);
                    return pos ? m : -m;
                }
            case 0xA5 or 0xAD or 0xA7 or 0xAF or 0xE7 or 0xEF:
                {
                    int max = BitConverter.ToUInt16(d, p); p += 2;
                    bool text = t is 0xA7 or 0xAF or 0xE7 or 0xEF; if (text) p += 5;
                    byte[] b;
                    if (max == 0xFFFF) b = Plp(d, ref p);
                    else { int n = BitConverter.ToUInt16(d, p); p += 2; if (n == 0xFFFF) return null; b = d.AsSpan(p, n).ToArray(); p += n; }
                    return b == null ? null : !text ? b : t is 0xE7 or 0xEF ? Encoding.Unicode.GetString(b) : Ansi.GetString(b);
                }
            case 0x22 or 0x23 or 0x63:
                {
                    p += 4; if (t != 0x22) p += 5;
                    int n = BitConverter.ToInt32(d, p); p += 4; if (n < 0) return null;
                    var b = d.AsSpan(p, n).ToArray(); p += n;
                    return t == 0x22 ? b : t == 0x63 ? Encoding.Unicode.GetString(b) : Ansi.GetString(b);
                }
            default: throw new SqlErr(50000, $"Parameter type 0x{t:X2} is not supported by the stand-in.");
        }
    }

    static object Fixed(int t, byte[] d, int p, int n) => t switch
    {
        0x30 => (object)d[p], 0x32 => d[p] != 0, 0x34 => BitConverter.ToInt16(d, p), 0x38 => BitConverter.ToInt32(d, p), 0x7F => BitConverter.ToInt64(d, p),
        0x3B => BitConverter.ToSingle(d, p), 0x3E => BitConverter.ToDouble(d, p),
        0x7A => BitConverter.ToInt32(d, p) / 10000m, 0x3C => ((long)BitConverter.ToInt32(d, p) << 32 | BitConverter.ToUInt32(d, p + 4)) / 10000m,
        0x3A => new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(d, p)).AddMinutes(BitConverter.ToUInt16(d, p + 2)),
        0x3D => new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(d, p)).AddTicks((long)Math.Round(BitConverter.ToUInt32(d, p + 4) * (TimeSpan.TicksPerSecond / 300.0))),
        _ => null
    };

    static byte[] Plp(byte[] d, ref int p)
    {
        ulong total = BitConverter.ToUInt64(d, p); p += 8;
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        while (true) { int n = BitConverter.ToInt32(d, p); p += 4; if (n == 0) break; ms.Write(d, p, n); p += n; }
        return ms.ToArray();
    }
}
