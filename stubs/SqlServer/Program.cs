// Stand-in for Microsoft SQL Server, which can't be had on these machines. It listens on
// 127.0.0.1, speaks the part of the TDS protocol that SqlClient uses (PRELOGIN without
// encryption, LOGIN7 taking any login, SQL batches, RPC sp_executesql) and keeps its data in
// SQLite, after rewriting the T-SQL that this project sends (see TSql.cs).
// Usage: SqlServer PORT DATABASE_FILE [SQL_FILE ...]   (the SQL files run once at start)
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

static class Program
{
    static string connectionString;

    static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: SqlServer PORT DATABASE_FILE [SQL_FILE ...]");
            return 2;
        }
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        connectionString = new SqliteConnectionStringBuilder { DataSource = args[1] }.ToString();
        using (var db = new SqliteConnection(connectionString))
        {
            db.Open();
            foreach (string file in args.Skip(2))
                foreach (string statement in TSql.Split(File.ReadAllText(file)))
                    using (var command = new SqliteCommand(statement, db))
                        command.ExecuteNonQuery();
        }
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + args[0]);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    static void Serve(TcpClient client)
    {
        try
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            using (var db = new SqliteConnection(connectionString))
            {
                db.Open();
                while (true)
                {
                    byte[] message = ReadMessage(stream, out byte type);
                    if (message == null)
                        return;
                    var reply = new Tds();
                    switch (type)
                    {
                        case 0x12: reply.PreLogin(); break;
                        case 0x10: reply.LoginAck(); break;
                        case 0x01: Run(db, reply, BatchText(message), new List<SqliteParameter>(), false); break;
                        case 0x03: RunRpc(db, reply, message); break;
                        // An attention only gets its acknowledging DONE. SQL Server would stop the
                        // running request, but here there is nothing to stop: each message is
                        // answered in full before the next one is read.
                        case 0x06: reply.Done(0xFD, 0x20, 0, 0); break;
                        default:
                            reply.Error("Unsupported TDS message type " + type);
                            reply.Done(0xFD, 0x02, 0, 0);
                            break;
                    }
                    reply.Send(stream);
                }
            }
        }
        catch (IOException)
        {
        }
    }

    // A message is one or more packets; the last has bit 0 of its status set.
    static byte[] ReadMessage(Stream stream, out byte type)
    {
        var message = new MemoryStream();
        var header = new byte[8];
        type = 0;
        while (true)
        {
            if (!ReadFully(stream, header, 8))
                return null;
            type = header[0];
            var payload = new byte[((header[2] << 8) | header[3]) - 8];
            if (!ReadFully(stream, payload, payload.Length))
                return null;
            message.Write(payload, 0, payload.Length);
            if ((header[1] & 1) != 0)
                return message.ToArray();
        }
    }

    static bool ReadFully(Stream stream, byte[] buffer, int count)
    {
        for (int read = 0, n; read < count; read += n)
            if ((n = stream.Read(buffer, read, count - read)) == 0)
                return false;
        return true;
    }

    static string BatchText(byte[] message)
    {
        int start = BitConverter.ToInt32(message, 0);   // skips ALL_HEADERS
        return Encoding.Unicode.GetString(message, start, message.Length - start);
    }

    // RPC: sp_executesql with the statement, the parameter declarations, then the values.
    static void RunRpc(SqliteConnection db, Tds reply, byte[] message)
    {
        var reader = new BinaryReader(new MemoryStream(message), Encoding.Unicode);
        reader.BaseStream.Position = reader.ReadInt32();
        // The procedure name or id is skipped, so every RPC runs as sp_executesql whatever
        // procedure it names. SQL Server would run the named procedure.
        ushort nameLength = reader.ReadUInt16();
        if (nameLength == 0xFFFF)
            reader.ReadUInt16();
        else
            reader.ReadBytes(nameLength * 2);
        reader.ReadUInt16();   // option flags
        var values = new List<SqliteParameter>();
        while (reader.BaseStream.Position < reader.BaseStream.Length)
        {
            string name = Encoding.Unicode.GetString(reader.ReadBytes(reader.ReadByte() * 2));
            reader.ReadByte();   // status flags
            values.Add(new SqliteParameter(name, Tds.ReadValue(reader)));
        }
        string statement = (string)values[0].Value;
        Run(db, reply, statement, values.Skip(2).ToList(), true);
    }

    static void Run(SqliteConnection db, Tds reply, string batch, List<SqliteParameter> parameters, bool inProc)
    {
        List<string> statements = TSql.Split(batch);
        byte done = inProc ? (byte)0xFF : (byte)0xFD;
        for (int i = 0; i < statements.Count; i++)
        {
            ushort more = (ushort)(inProc || i < statements.Count - 1 ? 0x01 : 0x00);
            string sql = statements[i];
            ushort command = CommandCode(sql);
            try
            {
                using (var sqlite = new SqliteCommand(sql, db))
                {
                    // Parameters the statement doesn't name are ignored by SQLite.
                    foreach (SqliteParameter p in parameters)
                        sqlite.Parameters.Add(new SqliteParameter(p.ParameterName, p.Value ?? DBNull.Value));
                    using (SqliteDataReader result = sqlite.ExecuteReader())
                    {
                        if (result.FieldCount == 0)
                        {
                            reply.Done(done, (ushort)(0x10 | more), command, result.RecordsAffected);
                            continue;
                        }
                        var rows = new List<object[]>();
                        string[] types = new string[result.FieldCount];
                        while (result.Read())
                        {
                            var row = new object[result.FieldCount];
                            result.GetValues(row);
                            rows.Add(row);
                            for (int c = 0; c < types.Length; c++)
                                if (types[c] == null && !result.IsDBNull(c))
                                    types[c] = result.GetDataTypeName(c);
                        }
                        for (int c = 0; c < types.Length; c++)
                            types[c] = types[c] ?? DeclaredType(result, c);
                        reply.Result(Enumerable.Range(0, types.Length).Select(result.GetName).ToArray(), types, rows);
                        reply.Done(done, (ushort)(0x10 | more), 0xC1, rows.Count);
                    }
                }
            }
            catch (Exception e)
            {
                // The rest of the batch is not run, so this is its last DONE.
                reply.Error(e.Message);
                reply.Done(done, (ushort)(inProc ? 0x03 : 0x02), command, 0);
                break;
            }
        }
        if (inProc)
        {
            reply.ReturnStatus(0);
            reply.Done(0xFE, 0x00, 0xE0, 0);
        }
        else if (statements.Count == 0)
            reply.Done(0xFD, 0x00, 0, 0);
    }

    // A column with no value to look at: its declared type, else text.
    static string DeclaredType(SqliteDataReader result, int column)
    {
        string declared = result.GetDataTypeName(column);
        return declared == "BLOB" ? "TEXT" : declared;
    }

    static ushort CommandCode(string sql)
    {
        switch (sql.TrimStart().Split(' ', '\t', '\r', '\n')[0].ToUpperInvariant())
        {
            case "SELECT": return 0xC1;
            case "INSERT": return 0xC3;
            case "DELETE": return 0xC4;
            case "UPDATE": return 0xC5;
            default: return 0;
        }
    }
}

/// <summary>Builds the tokens of one reply and sends them as TDS packets.</summary>
class Tds
{
    // Chinese_PRC_CI_AS: varchar text travels in code page 936.
    static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
    static readonly DateTime Epoch = new DateTime(1900, 1, 1);
    readonly MemoryStream buffer = new MemoryStream();
    readonly BinaryWriter w;

    public Tds()
    {
        w = new BinaryWriter(buffer, Encoding.Unicode);
    }

    public void PreLogin()
    {
        // VERSION, ENCRYPTION (2 = not supported), INSTOPT, THREADID, MARS, terminator.
        byte[][] options = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
        int offset = options.Length * 5 + 1;
        for (int i = 0; i < options.Length; i++)
        {
            w.Write((byte)i);
            w.Write(BigEndian((ushort)offset));
            w.Write(BigEndian((ushort)options[i].Length));
            offset += options[i].Length;
        }
        w.Write((byte)0xFF);
        foreach (byte[] option in options)
            w.Write(option);
    }

    public void LoginAck()
    {
        // Always reports the same database, whatever database the login asked for; SQL Server
        // switches to the requested database or refuses the login.
        EnvChange(1, Text("SECURITY"), Text("master"));
        EnvChange(7, Bytes(Collation), Bytes(new byte[0]));
        byte[] name = Text("SQL Server stand-in");
        w.Write((byte)0xAD);
        w.Write((ushort)(1 + 4 + name.Length + 4));
        w.Write((byte)1);
        w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        w.Write(name);
        w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
        Done(0xFD, 0, 0, 0);
    }

    void EnvChange(byte type, byte[] newValue, byte[] oldValue)
    {
        w.Write((byte)0xE3);
        w.Write((ushort)(1 + newValue.Length + oldValue.Length));
        w.Write(type);
        w.Write(newValue);
        w.Write(oldValue);
    }

    static byte[] Text(string s)
    {
        return new[] { (byte)s.Length }.Concat(Encoding.Unicode.GetBytes(s)).ToArray();
    }

    static byte[] Bytes(byte[] b)
    {
        return new[] { (byte)b.Length }.Concat(b).ToArray();
    }

    static byte[] BigEndian(ushort value)
    {
        return new[] { (byte)(value >> 8), (byte)value };
    }

    public void Done(byte token, ushort status, ushort command, long count)
    {
        w.Write(token);
        w.Write(status);
        w.Write(command);
        w.Write(count);
    }

    public void ReturnStatus(int value)
    {
        w.Write((byte)0x79);
        w.Write(value);
    }

    public void Error(string message)
    {
        byte[] text = Encoding.Unicode.GetBytes(message);
        byte[] server = Text("127.0.0.1");
        w.Write((byte)0xAA);
        w.Write((ushort)(4 + 1 + 1 + 2 + text.Length + server.Length + 1 + 4));
        // Every error carries number 50000, state 1 and severity 16, and its text is SQLite's
        // message. SQL Server gives each error its own number and severity.
        w.Write(50000);
        w.Write((byte)1);
        w.Write((byte)16);
        w.Write((ushort)message.Length);
        w.Write(text);
        w.Write(server);
        w.Write((byte)0);
        w.Write(1);
    }

    // The SQLite declared type (or storage class) picks the TDS type of each column.
    static char Kind(string declared)
    {
        string t = declared.ToUpperInvariant();
        if (t.Contains("DATE") || t.Contains("TIME")) return 'd';
        if (t.Contains("BIGINT") || t.Contains("INTEGER")) return 'l';
        if (t.Contains("INT")) return 'i';
        // Decimal and numeric columns are sent as float, so the client reads a double where SQL
        // Server would send a decimal.
        if (t.Contains("REAL") || t.Contains("FLOA") || t.Contains("DOUB") || t.Contains("DEC") || t.Contains("NUM")) return 'f';
        if (t.Contains("BLOB")) return 'b';
        return 's';
    }

    public void Result(string[] names, string[] types, List<object[]> rows)
    {
        char[] kinds = types.Select(Kind).ToArray();
        w.Write((byte)0x81);
        w.Write((ushort)names.Length);
        for (int c = 0; c < names.Length; c++)
        {
            w.Write(0);              // user type
            w.Write((ushort)0x01);   // nullable
            switch (kinds[c])
            {
                // Every column whose type mentions DATE or TIME is sent as datetime, whatever date
                // or time type the table declares.
                case 'd': w.Write(new byte[] { 0x6F, 8 }); break;
                case 'l': w.Write(new byte[] { 0x26, 8 }); break;
                case 'i': w.Write(new byte[] { 0x26, 4 }); break;
                case 'f': w.Write(new byte[] { 0x6D, 8 }); break;
                case 'b': w.Write((byte)0xA5); w.Write((ushort)0xFFFF); break;
                // Every text column is sent as nvarchar(max), whatever length or varchar type the
                // table declares.
                default: w.Write((byte)0xE7); w.Write((ushort)0xFFFF); w.Write(Collation); break;
            }
            w.Write(Text(names[c]));
        }
        foreach (object[] row in rows)
        {
            w.Write((byte)0xD1);
            for (int c = 0; c < row.Length; c++)
                WriteValue(kinds[c], row[c]);
        }
    }

    void WriteValue(char kind, object value)
    {
        bool isNull = value == null || value is DBNull;
        switch (kind)
        {
            case 'd':
                if (isNull) { w.Write((byte)0); break; }
                DateTime time = value is string s ? DateTime.Parse(s, CultureInfo.InvariantCulture) : Epoch.AddDays(Convert.ToDouble(value) - 2415020.5);
                w.Write((byte)8);
                w.Write((int)(time.Date - Epoch).TotalDays);
                w.Write((uint)Math.Round(time.TimeOfDay.TotalMilliseconds * 0.3));
                break;
            case 'l':
            case 'i':
                if (isNull) { w.Write((byte)0); break; }
                if (kind == 'l') { w.Write((byte)8); w.Write(Convert.ToInt64(value)); }
                else { w.Write((byte)4); w.Write(Convert.ToInt32(value)); }
                break;
            case 'f':
                if (isNull) { w.Write((byte)0); break; }
                w.Write((byte)8);
                w.Write(Convert.ToDouble(value));
                break;
            default:
                // PLP: total length, one chunk, terminator.
                if (isNull) { w.Write(ulong.MaxValue); break; }
                byte[] data = value as byte[] ?? Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                w.Write((ulong)data.Length);
                if (data.Length > 0) { w.Write(data.Length); w.Write(data); }
                w.Write(0);
                break;
        }
    }

    /// <summary>Reads one RPC parameter's TYPE_INFO and value; dates become SQLite text.</summary>
    public static object ReadValue(BinaryReader r)
    {
        byte type = r.ReadByte();
        switch (type)
        {
            case 0x26:   // INTN
            case 0x6D:   // FLTN
            case 0x6F:   // DATETIMN
            case 0x68:   // BITN
                r.ReadByte();
                byte length = r.ReadByte();
                if (length == 0) return null;
                byte[] v = r.ReadBytes(length);
                if (type == 0x6D) return length == 4 ? BitConverter.ToSingle(v, 0) : BitConverter.ToDouble(v, 0);
                if (type == 0x6F)
                {
                    DateTime t = length == 4
                        ? Epoch.AddDays(BitConverter.ToUInt16(v, 0)).AddMinutes(BitConverter.ToUInt16(v, 2))
                        : Epoch.AddDays(BitConverter.ToInt32(v, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(v, 4) / 0.3));
                    return t.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                }
                long n = 0;
                for (int i = length - 1; i >= 0; i--) n = (n << 8) | v[i];
                return length == 4 ? (int)n : length == 2 ? (short)n : length == 1 ? v[0] : n;
            case 0xA7:   // BIGVARCHAR
            case 0xAF:   // BIGCHAR
            case 0xE7:   // NVARCHAR
            case 0xEF:   // NCHAR
            case 0xA5:   // BIGVARBINARY
            case 0xAD:   // BIGBINARY
                ushort max = r.ReadUInt16();
                Encoding encoding = null;
                if (type == 0xE7 || type == 0xEF)
                {
                    r.ReadBytes(5);
                    encoding = Encoding.Unicode;
                }
                else if (type == 0xA7 || type == 0xAF)
                {
                    byte[] collation = r.ReadBytes(5);
                    encoding = CodePage(collation);
                }
                byte[] data = max == 0xFFFF ? ReadPlp(r) : ReadShortData(r);
                if (data == null) return null;
                return encoding == null ? (object)data : encoding.GetString(data);
            default:
                throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
        }
    }

    static Encoding CodePage(byte[] collation)
    {
        if (collation[4] != 0)
            return Encoding.GetEncoding(1252);
        int lcid = (collation[0] | (collation[1] << 8) | (collation[2] << 16)) & 0xFFFFF;
        return Encoding.GetEncoding(new CultureInfo(lcid).TextInfo.ANSICodePage);
    }

    static byte[] ReadShortData(BinaryReader r)
    {
        ushort length = r.ReadUInt16();
        return length == 0xFFFF ? null : r.ReadBytes(length);
    }

    static byte[] ReadPlp(BinaryReader r)
    {
        if (r.ReadUInt64() == ulong.MaxValue)
            return null;
        var data = new MemoryStream();
        for (int chunk; (chunk = r.ReadInt32()) != 0;)
            data.Write(r.ReadBytes(chunk), 0, chunk);
        return data.ToArray();
    }

    public void Send(Stream stream)
    {
        byte[] data = buffer.ToArray();
        const int size = 4096 - 8;
        byte id = 1;
        for (int offset = 0; offset < data.Length || offset == 0; offset += size)
        {
            int length = Math.Min(size, data.Length - offset);
            bool last = offset + size >= data.Length;
            // The packet size is fixed at 4096 bytes, whatever size the login requested. Every
            // connection reports the same SPID, 51, where SQL Server gives each session its own.
            stream.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0x33, id++, 0 }, 0, 8);
            stream.Write(data, offset, length);
            if (last)
                break;
        }
        stream.Flush();
    }
}
