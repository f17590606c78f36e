// Stand-in for Microsoft SQL Server, which can't be had here: a small TDS 7.4 server on a loopback port for
// the managed SqlClient (PRELOGIN without encryption, LOGIN7 with SQL authentication, SQL batches, RPC
// sp_executesql, MARS). It hands each statement to SQLite, which keeps the data in one file, and translates
// only the T-SQL that the project's code sends: TOP n, SET IDENTITY_INSERT, SCOPE_IDENTITY()/@@IDENTITY,
// INFORMATION_SCHEMA.COLUMNS, IDENTITY(1,1) in CREATE TABLE, GETDATE(), the dbo schema, statements run
// together without ';', and the SET FMTONLY / NO_BROWSETABLE options that SqlClient adds for FillSchema.
// A numeric column refuses a value that is not a number with error 8114.
// Start: mono SqlServerStandIn.exe <port> <data file> [<user> <password>]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using SQLitePCL;

namespace SqlServerStandIn
{
    /// <summary>
    /// Listens on 127.0.0.1 and serves each client connection on its own thread, with its own SQLite
    /// connection to the data file.
    /// </summary>
    public class TdsServer : IDisposable
    {
        private readonly TcpListener listener;
        private readonly List<TcpClient> clients = new List<TcpClient>();
        public string DataFile { get; }
        /// <summary>With a user set, only that user and password may log in.</summary>
        public string User { get; }
        public string Password { get; }
        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        /// <summary>Port 0 takes a free port; <see cref="Port"/> tells which.</summary>
        public TdsServer(int port, string dataFile, string user = null, string password = null)
        {
            Batteries_V2.Init();
            DataFile = dataFile;
            User = user;
            Password = password;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    lock (clients) clients.Add(client);
                    new Thread(() => new TdsConnection(this, client).Run()) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        /// <summary>Forgets a connection that has ended; Dispose closes only those still open.</summary>
        internal void Remove(TcpClient client)
        {
            lock (clients) clients.Remove(client);
        }

        public void Dispose()
        {
            listener.Stop();
            lock (clients) clients.ForEach(c => c.Close());
        }

        public static void Main(string[] args)
        {
            if (args.Length != 2 && args.Length != 4)
            {
                Console.Error.WriteLine("usage: SqlServerStandIn.exe <port> <data file> [<user> <password>]");
                Environment.Exit(2);
            }
            var server = new TdsServer(int.Parse(args[0]), args[1], args.Length == 4 ? args[2] : null, args.Length == 4 ? args[3] : null);
            Console.WriteLine($"SQL Server stand-in on 127.0.0.1,{server.Port}, data in {args[1]}");
            Thread.Sleep(Timeout.Infinite);
        }
    }

    /// <summary>
    /// A failed statement, answered with an ERROR token.
    /// </summary>
    internal class TdsError : Exception
    {
        public int Number { get; }
        public byte Class { get; }
        public TdsError(int number, string message, byte errorClass = 16) : base(message)
        {
            Number = number;
            Class = errorClass;
        }
    }

    /// <summary>
    /// The shape of one result column as it is sent in COLMETADATA.
    /// </summary>
    internal class Column
    {
        public const byte IntN = 0x26, BitN = 0x68, FloatN = 0x6D, DecimalN = 0x6A, DateTimeN = 0x6F, NVarChar = 0xE7, VarBinary = 0xA5;
        public string Name, Table, BaseName;
        public byte Type;
        /// <summary>Bytes for IntN, characters for NVarChar, bytes for VarBinary; 0 means max.</summary>
        public int Size;
        public byte Precision, Scale;
        public bool Nullable = true, Identity, Key;

        /// <summary>
        /// SqlClient reads a NOT NULL column of a fixed-size type in its fixed form (e.g. INT4), with no
        /// length before each value.
        /// </summary>
        public bool Fixed => !Nullable && Type != DecimalN && Type != NVarChar && Type != VarBinary;
        public byte WireType => !Fixed ? Type : Type == BitN ? (byte)0x32 : Type == FloatN ? (byte)0x3E : Type == DateTimeN ? (byte)0x3D
            : Size == 1 ? (byte)0x30 : Size == 2 ? (byte)0x34 : Size == 4 ? (byte)0x38 : (byte)0x7F;

        /// <summary>The SQL Server type for a declared column type, e.g. "[nvarchar](50)" or "decimal(18, 2)".</summary>
        public static Column FromDeclared(string declared)
        {
            Match m = Regex.Match(declared, @"^\W*(\w+)[\]\s]*(?:\(\s*(\w+)\s*(?:,\s*(\d+))?\s*\))?");
            int.TryParse(m.Groups[2].Value, out int a);
            int.TryParse(m.Groups[3].Value, out int b);
            switch (m.Groups[1].Value.ToLowerInvariant())
            {
                case "tinyint": return new Column { Type = IntN, Size = 1 };
                case "smallint": return new Column { Type = IntN, Size = 2 };
                case "int": case "integer": return new Column { Type = IntN, Size = 4 };
                case "bigint": return new Column { Type = IntN, Size = 8 };
                case "bit": return new Column { Type = BitN, Size = 1 };
                // A declared real is sent as an 8-byte float here, while SQL Server sends real as
                // a 4-byte float.
                case "float": case "real": case "double": return new Column { Type = FloatN, Size = 8 };
                case "decimal": case "numeric": return new Column { Type = DecimalN, Precision = (byte)(a > 0 ? a : 18), Scale = (byte)b };
                case "money": return new Column { Type = DecimalN, Precision = 19, Scale = 4 };
                case "smallmoney": return new Column { Type = DecimalN, Precision = 10, Scale = 4 };
                // date, smalldatetime and datetime2 all go out as the 8-byte datetime, with its
                // 1/300-second steps, where SQL Server sends each as its own type and precision.
                case "datetime": case "smalldatetime": case "date": case "datetime2": return new Column { Type = DateTimeN, Size = 8 };
                case "binary": case "varbinary": case "image": return new Column { Type = VarBinary, Size = a > 0 && a <= 8000 ? a : 0 };
                // Every other declared type, char, varchar, text, uniqueidentifier and xml
                // included, is sent as nvarchar here, while SQL Server sends each as its own type.
                default: return new Column { Type = NVarChar, Size = a > 0 && a <= 4000 ? a : 0 };
            }
        }

        /// <summary>The type of an expression column, which SQLite leaves undeclared, from its values.</summary>
        public static Column FromValues(IEnumerable<object> values)
        {
            var present = values.Where(v => v != null).ToList();
            if (present.All(v => v is long))
                return new Column { Type = IntN, Size = present.All(v => (long)v >= int.MinValue && (long)v <= int.MaxValue) ? 4 : 8 };
            if (present.All(v => v is long || v is double)) return new Column { Type = FloatN, Size = 8 };
            return new Column { Type = present.Any(v => v is byte[]) ? VarBinary : NVarChar };
        }
    }

    /// <summary>
    /// One client connection: the TDS packets, the MARS sessions and the statements run on SQLite.
    /// </summary>
    internal class TdsConnection
    {
        private const byte SmuxSyn = 1, SmuxAck = 2, SmuxFin = 4, SmuxData = 8;
        private const int DoneMore = 1, DoneError = 2, DoneCount = 0x10, DoneAttention = 0x20;
        // SQL_Latin1_General_CP1_CI_AS
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";

        private readonly TdsServer server;
        private readonly TcpClient client;
        private readonly Stream net;
        private sqlite3 db;
        private bool wantMars, mars, fmtOnly, browse, closing;

        /// <summary>A MARS session (or, without MARS, the connection under id -1).</summary>
        private class Session
        {
            public readonly MemoryStream Message = new MemoryStream();
            public uint Received, Sent;
        }
        private readonly Dictionary<int, Session> sessions = new Dictionary<int, Session> { { -1, new Session() } };

        public TdsConnection(TdsServer server, TcpClient client)
        {
            this.server = server;
            this.client = client;
            net = client.GetStream();
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    int sid = -1;
                    byte[] packet;
                    if (mars)
                    {
                        byte[] header = ReadExact(16);
                        sid = BitConverter.ToUInt16(header, 2);
                        packet = ReadExact(BitConverter.ToInt32(header, 4) - 16);
                        if (header[1] == SmuxSyn) sessions[sid] = new Session();
                        else if (header[1] == SmuxFin) sessions.Remove(sid);
                        if (header[1] != SmuxData) continue;
                        sessions[sid].Received++;
                        // Opens the client's send window again, 4 packets ahead.
                        net.Write(Smux(sid, SmuxAck, 0), 0, 16);
                    }
                    else
                    {
                        byte[] header = ReadExact(8);
                        packet = new byte[header[2] << 8 | header[3]];
                        header.CopyTo(packet, 0);
                        ReadExact(packet, 8);
                    }
                    Session session = sessions[sid];
                    session.Message.Write(packet, 8, packet.Length - 8);
                    if ((packet[1] & 1) == 0) continue;
                    byte[] message = session.Message.ToArray();
                    session.Message.SetLength(0);
                    Send(sid, Handle(packet[0], message));
                    if (closing) break;
                }
            }
            catch (Exception)
            {
                // A closed socket or a request the stand-in can't read ends the connection.
            }
            finally
            {
                client.Close();
                server.Remove(client);
                db?.Dispose();
            }
        }

        private byte[] ReadExact(int count) => ReadExact(new byte[count], 0);

        /// <summary>Fills the buffer from offset to its end.</summary>
        private byte[] ReadExact(byte[] buffer, int offset)
        {
            while (offset < buffer.Length)
            {
                int read = net.Read(buffer, offset, buffer.Length - offset);
                if (read <= 0) throw new EndOfStreamException();
                offset += read;
            }
            return buffer;
        }

        /// <summary>Sends a reply in TDS packets of at most 4096 bytes, each in a SMUX frame under MARS.</summary>
        private void Send(int sid, MemoryStream reply)
        {
            const int max = 4096 - 8;
            byte[] data = reply.GetBuffer();
            int size = (int)reply.Length;
            var all = new MemoryStream(size + (size / max + 1) * 24);
            for (int offset = 0, id = 1; ; offset += max, id++)
            {
                int length = Math.Min(max, size - offset);
                bool last = offset + length >= size;
                if (sid >= 0) all.Write(Smux(sid, SmuxData, length + 8), 0, 16);
                all.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 51, (byte)id, 0 }, 0, 8);
                all.Write(data, offset, length);
                if (last) break;
            }
            all.WriteTo(net);
        }

        /// <summary>The 16-byte SMUX header of a frame that carries payloadLength bytes after it.</summary>
        private byte[] Smux(int sid, byte flags, int payloadLength)
        {
            Session session = sessions[sid];
            var header = new byte[16];
            header[0] = 0x53;
            header[1] = flags;
            BitConverter.GetBytes((ushort)sid).CopyTo(header, 2);
            BitConverter.GetBytes(16 + payloadLength).CopyTo(header, 4);
            BitConverter.GetBytes(flags == SmuxData ? session.Sent++ : session.Sent).CopyTo(header, 8);
            BitConverter.GetBytes(session.Received + 4).CopyTo(header, 12);
            return header;
        }

        private MemoryStream Handle(byte type, byte[] message)
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms, Encoding.Unicode);
            switch (type)
            {
                case 0x12: PreLogin(message, w); break;
                case 0x10: Login(message, w); break;
                case 0x01:
                    int start = SkipHeaders(message);
                    Execute(Encoding.Unicode.GetString(message, start, message.Length - start), null, w, false);
                    break;
                case 0x03: Rpc(message, w); break;
                case 0x06: Done(w, 0xFD, DoneAttention, 0, 0); break;
                // Requests other than prelogin, login, SQL batch, RPC and attention get error
                // 40000 here, unlike SQL Server, which also takes bulk load and transaction
                // manager requests.
                default:
                    WriteError(w, new TdsError(40000, $"Request type {type} is not supported by the stand-in."));
                    Done(w, 0xFD, DoneError, 0, 0);
                    break;
            }
            return ms;
        }

        private static int SkipHeaders(byte[] message) => BitConverter.ToInt32(message, 0);

        private void PreLogin(byte[] message, BinaryWriter w)
        {
            byte clientMars = 0;
            for (int i = 0; message[i] != 0xFF; i += 5)
                if (message[i] == 4) clientMars = message[message[i + 1] << 8 | message[i + 2]];
            // Options VERSION, ENCRYPTION (not supported), INSTOPT and MARS, then their data.
            byte[][] data = { new byte[] { 16, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { clientMars } };
            byte[] tokens = { 0, 1, 2, 4 };
            int offset = 5 * data.Length + 1;
            for (int i = 0; i < data.Length; offset += data[i].Length, i++)
                w.Write(new[] { tokens[i], (byte)(offset >> 8), (byte)offset, (byte)0, (byte)data[i].Length });
            w.Write((byte)0xFF);
            foreach (byte[] d in data) w.Write(d);
            wantMars = clientMars != 0;
        }

        private void Login(byte[] message, BinaryWriter w)
        {
            string Text(int at) => Encoding.Unicode.GetString(message, BitConverter.ToUInt16(message, at), BitConverter.ToUInt16(message, at + 2) * 2);
            string user = Text(40);
            // The password travels with the nibbles of each byte swapped, then XORed with 0xA5.
            byte[] hidden = message.Skip(BitConverter.ToUInt16(message, 44)).Take(BitConverter.ToUInt16(message, 46) * 2).ToArray();
            string password = Encoding.Unicode.GetString(hidden.Select(b => (byte)(((b ^ 0xA5) << 4 | (b ^ 0xA5) >> 4) & 0xFF)).ToArray());
            string database = Text(68);
            // With no user set on the server, any non-empty user name logs in with any password,
            // where SQL Server checks each login against its own logins.
            if (user.Length == 0 || server.User != null && (user != server.User || password != server.Password))
            {
                WriteError(w, new TdsError(18456, $"Login failed for user '{user}'.", 14));
                Done(w, 0xFD, DoneError, 0, 0);
                closing = true;
                return;
            }
            // The database named at login only shows up in the error message and the ENVCHANGE.
            // Every connection opens the same data file, while SQL Server opens the named database
            // or fails the login.
            int rc = raw.sqlite3_open_v2(server.DataFile, out db, raw.SQLITE_OPEN_READWRITE | raw.SQLITE_OPEN_CREATE, null);
            if (rc != 0)
            {
                WriteError(w, new TdsError(4060, $"Cannot open database \"{database}\": {raw.sqlite3_errstr(rc).utf8_to_string()}", 11));
                Done(w, 0xFD, DoneError, 0, 0);
                closing = true;
                return;
            }
            raw.sqlite3_busy_timeout(db, 10000);
            EnvChange(w, 1, database.Length > 0 ? database : "master", "master");
            EnvChange(w, 4, BitConverter.ToInt32(message, 8).ToString(Inv), "4096");
            w.Write((byte)0xE3);
            w.Write((ushort)8);
            w.Write(new byte[] { 7, 5 }.Concat(Collation).Concat(new byte[] { 0 }).ToArray());
            byte[] name = Encoding.Unicode.GetBytes("SqlServerStandIn");
            w.Write((byte)0xAD);
            w.Write((ushort)(1 + 4 + 1 + name.Length + 4));
            w.Write(new byte[] { 1, 0x74, 0, 0, 4, (byte)(name.Length / 2) });
            w.Write(name);
            w.Write(new byte[] { 16, 0, 0, 0 });
            Done(w, 0xFD, 0, 0, 0);
            // The client wraps everything after the login in SMUX frames when both sides said MARS.
            mars = wantMars;
        }

        private static void EnvChange(BinaryWriter w, byte type, string value, string old)
        {
            w.Write((byte)0xE3);
            w.Write((ushort)(3 + 2 * (value.Length + old.Length)));
            w.Write(type);
            BVarChar(w, value);
            BVarChar(w, old);
        }

        private static void BVarChar(BinaryWriter w, string s)
        {
            w.Write((byte)s.Length);
            w.Write(Encoding.Unicode.GetBytes(s));
        }

        private static void UsVarChar(BinaryWriter w, string s)
        {
            w.Write((ushort)s.Length);
            w.Write(Encoding.Unicode.GetBytes(s));
        }

        private static void Done(BinaryWriter w, byte token, int status, int command, long count)
        {
            w.Write(token);
            w.Write((ushort)status);
            w.Write((ushort)command);
            w.Write(count);
        }

        private static void WriteError(BinaryWriter w, TdsError error)
        {
            var body = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
            body.Write(error.Number);
            body.Write((byte)1);
            body.Write(error.Class);
            UsVarChar(body, error.Message);
            BVarChar(body, "SqlServerStandIn");
            BVarChar(body, "");
            body.Write(1);
            byte[] bytes = ((MemoryStream)body.BaseStream).ToArray();
            w.Write((byte)0xAA);
            w.Write((ushort)bytes.Length);
            w.Write(bytes);
        }

        /// <summary>Runs sp_executesql: its statement with the typed parameters that follow it.</summary>
        private void Rpc(byte[] message, BinaryWriter w)
        {
            var r = new BinaryReader(new MemoryStream(message), Encoding.Unicode);
            r.BaseStream.Position = SkipHeaders(message);
            ushort nameLength = r.ReadUInt16();
            string procedure = nameLength == 0xFFFF ? (r.ReadUInt16() == 10 ? "sp_executesql" : "") : new string(r.ReadChars(nameLength));
            r.ReadUInt16();
            var values = new List<KeyValuePair<string, object>>();
            try
            {
                while (r.BaseStream.Position < message.Length && message[r.BaseStream.Position] < 0x80)
                {
                    string name = new string(r.ReadChars(r.ReadByte()));
                    r.ReadByte();
                    values.Add(new KeyValuePair<string, object>(name, ReadValue(r)));
                }
                // Only sp_executesql can be called here, by name or by procedure id. Any other
                // procedure gets error 2812, where SQL Server would run it.
                if (!procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || values.Count == 0)
                    throw new TdsError(2812, $"Could not find stored procedure '{procedure}'.");
            }
            catch (TdsError e)
            {
                WriteError(w, e);
                Done(w, 0xFE, DoneError, 0xE0, 0);
                return;
            }
            // The parameter declaration string, the second value, is skipped. Each parameter keeps
            // the type it arrived with, while SQL Server converts it to the declared type.
            var parameters = values.Skip(2).ToDictionary(p => p.Key, p => p.Value, StringComparer.OrdinalIgnoreCase);
            Execute((string)values[0].Value, parameters, w, true);
        }

        /// <summary>
        /// Reads one parameter's TYPE_INFO and value as SQLite keeps it: long, double, string, byte[] or
        /// null. Decimals and dates become text, so that nothing is lost and dates sort.
        /// </summary>
        private static object ReadValue(BinaryReader r)
        {
            byte type = r.ReadByte();
            switch (type)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                {
                    r.ReadByte();
                    byte length = r.ReadByte();
                    if (length == 0) return null;
                    byte[] b = r.ReadBytes(length);
                    switch (type)
                    {
                        case 0x26: return length == 1 ? b[0] : length == 2 ? BitConverter.ToInt16(b, 0) : length == 4 ? BitConverter.ToInt32(b, 0) : BitConverter.ToInt64(b, 0);
                        case 0x68: return (long)b[0];
                        case 0x6D: return length == 4 ? BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                        case 0x6E:
                            long money = length == 4 ? BitConverter.ToInt32(b, 0) : (long)BitConverter.ToInt32(b, 0) << 32 | BitConverter.ToUInt32(b, 4);
                            return (money / 10000m).ToString(Inv);
                        case 0x6F:
                            DateTime day = new DateTime(1900, 1, 1).AddDays(length == 4 ? BitConverter.ToUInt16(b, 0) : BitConverter.ToInt32(b, 0));
                            return (length == 4 ? day.AddMinutes(BitConverter.ToUInt16(b, 2)) : day.AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) * 10 / 3.0))).ToString(DateFormat, Inv);
                        default: return new Guid(b).ToString();
                    }
                }
                case 0x6A: case 0x6C:
                {
                    r.ReadBytes(2);
                    byte scale = r.ReadByte();
                    byte length = r.ReadByte();
                    if (length == 0) return null;
                    bool positive = r.ReadByte() == 1;
                    byte[] m = r.ReadBytes(length - 1).Concat(new byte[16]).ToArray();
                    return new decimal(BitConverter.ToInt32(m, 0), BitConverter.ToInt32(m, 4), BitConverter.ToInt32(m, 8), !positive, scale).ToString(Inv);
                }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                {
                    bool plp = r.ReadUInt16() == 0xFFFF;
                    if (type != 0xA5 && type != 0xAD) r.ReadBytes(5);
                    byte[] data = plp ? ReadPlp(r) : ReadShort(r);
                    if (data == null) return null;
                    if (type == 0xA5 || type == 0xAD) return data;
                    return (type == 0xE7 || type == 0xEF ? Encoding.Unicode : Encoding.GetEncoding(28591)).GetString(data);
                }
                case 0x63: case 0x23:
                {
                    // NTEXT and TEXT (a statement or parameter list past 4000 characters): the maximum
                    // length and the collation, then the value's four-byte length and its bytes.
                    r.ReadBytes(9);
                    int length = r.ReadInt32();
                    if (length == -1) return null;
                    return (type == 0x63 ? Encoding.Unicode : Encoding.GetEncoding(28591)).GetString(r.ReadBytes(length));
                }
                default:
                    throw new TdsError(40001, $"Parameter type 0x{type:X2} is not supported by the stand-in.");
            }
        }

        private static byte[] ReadShort(BinaryReader r)
        {
            ushort length = r.ReadUInt16();
            return length == 0xFFFF ? null : r.ReadBytes(length);
        }

        private static byte[] ReadPlp(BinaryReader r)
        {
            if (r.ReadUInt64() == ulong.MaxValue) return null;
            var data = new MemoryStream();
            for (int chunk; (chunk = r.ReadInt32()) != 0;) data.Write(r.ReadBytes(chunk), 0, chunk);
            return data.ToArray();
        }

        /// <summary>
        /// Runs a batch statement by statement, each answered with its DONE (DONEINPROC inside an RPC);
        /// the first failed statement ends the batch with an ERROR token.
        /// </summary>
        private void Execute(string batch, Dictionary<string, object> parameters, BinaryWriter w, bool rpc)
        {
            byte done = rpc ? (byte)0xFF : (byte)0xFD;
            int status = 0;
            try
            {
                foreach (string statement in Split(Translate(batch)))
                {
                    if (!SetOption(statement.Trim(), w, done)) RunStatement(statement, parameters, w, done);
                }
            }
            catch (TdsError e)
            {
                WriteError(w, e);
                // The batch stops at the first failed statement. SQL Server goes on after many
                // statement-level errors, such as a constraint violation, unless XACT_ABORT is on.
                status = DoneError;
            }
            if (rpc)
            {
                w.Write((byte)0x79);
                w.Write(0);
            }
            Done(w, rpc ? (byte)0xFE : (byte)0xFD, status, 0, 0);
        }

        /// <summary>The translations that apply to a whole batch.</summary>
        private static string Translate(string sql)
        {
            const RegexOptions I = RegexOptions.IgnoreCase;
            // T-SQL runs statements together without ';' (e.g. "... WHERE ID = 5DELETE FROM ...").
            sql = Regex.Replace(sql, @"(?:(?<=\S)\s+|(?<=[^\s\w]|\d))(?=(DELETE\s+FROM|SET\s+(FMTONLY|NO_BROWSETABLE))\b)", ";", I);
            sql = Regex.Replace(sql, @"(\[dbo\]|\bdbo)\s*\.\s*(?=[\[\w])", "", I);
            sql = Regex.Replace(sql, @"\bGETDATE\s*\(\s*\)", "strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')", I);
            // Both become SQLite's last inserted rowid on this connection. So @@IDENTITY gives the
            // same as SCOPE_IDENTITY(), where in SQL Server it also counts a trigger's insert.
            // Before any insert, both give 0 here, where SQL Server gives NULL.
            sql = Regex.Replace(sql, @"\bSCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY\b", "last_insert_rowid()", I);
            // The view has only TABLE_NAME, TABLE_SCHEMA (always 'dbo') and COLUMN_NAME. SQL
            // Server's view also has TABLE_CATALOG, ORDINAL_POSITION, DATA_TYPE, IS_NULLABLE and
            // more.
            sql = Regex.Replace(sql, @"\bINFORMATION_SCHEMA\s*\.\s*COLUMNS\b",
                "(SELECT m.name COLLATE NOCASE AS TABLE_NAME, 'dbo' AS TABLE_SCHEMA, c.name AS COLUMN_NAME " +
                "FROM sqlite_master m, pragma_table_info(m.name) c WHERE m.type = 'table')", I);
            // SQLite keeps a bracketed column type without its size: "[Id] [int]" becomes "[Id] int".
            sql = Regex.Replace(sql, @"CREATE\s+TABLE\b[^;]*", m => Regex.Replace(m.Value, @"(?<=[\]\w]\s+)\[(\w+)\]", "$1"), I);
            // An IDENTITY(1,1) column becomes SQLite's auto-numbered key, which also takes explicit values.
            sql = Regex.Replace(sql, @"(\[[^\]]+\]|\w+)\s+\w+\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)(\s+NOT\s+NULL)?(\s+PRIMARY\s+KEY(\s+CLUSTERED)?)?",
                "$1 INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL", I);
            // A numeric column refuses what SQLite can't store as a number, as SQL Server refuses to convert it.
            sql = Regex.Replace(sql, @"CREATE\s+TABLE\b[^;]*", m => Regex.Replace(m.Value,
                @"(\[[^\]]+\]|\w+)\s+(int|bigint|smallint|tinyint|bit|decimal|numeric|money|float|real)\b(\s*\(\s*\d+\s*(,\s*\d+\s*)?\))?",
                "$0 CONSTRAINT numeric CHECK (typeof($1) IN ('integer', 'real', 'null'))", I), I);
            return sql;
        }

        /// <summary>Splits a batch at each ';' outside quotes and brackets.</summary>
        private static IEnumerable<string> Split(string sql)
        {
            var part = new StringBuilder();
            char quote = '\0';
            foreach (char c in sql)
            {
                if (quote != '\0') { if (c == quote) quote = '\0'; }
                else if (c == '\'' || c == '"') quote = c;
                else if (c == '[') quote = ']';
                else if (c == ';')
                {
                    if (part.ToString().Trim().Length > 0) yield return part.ToString();
                    part.Clear();
                    continue;
                }
                part.Append(c);
            }
            if (part.ToString().Trim().Length > 0) yield return part.ToString();
        }

        /// <summary>
        /// SET statements: FMTONLY and NO_BROWSETABLE are kept for the statements that follow,
        /// IDENTITY_INSERT is checked against the table, other options are accepted as they are.
        /// </summary>
        private bool SetOption(string statement, BinaryWriter w, byte done)
        {
            Match m = Regex.Match(statement, @"^SET\s+(?:IDENTITY_INSERT\s+(.+?)|(\w+))\s+(ON|OFF)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!m.Success) return false;
            bool on = m.Groups[3].Value.Equals("ON", StringComparison.OrdinalIgnoreCase);
            string option = m.Groups[2].Value.ToUpperInvariant();
            if (option == "FMTONLY") fmtOnly = on;
            else if (option == "NO_BROWSETABLE") browse = on;
            else if (m.Groups[1].Success)
            {
                // IDENTITY_INSERT is only checked against the table, and its state is not kept. An
                // identity column takes explicit values whether it is ON or OFF, while SQL Server
                // refuses them while it is OFF.
                string table = m.Groups[1].Value.Trim('[', ']', '"');
                var definition = Query("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @t COLLATE NOCASE", table);
                if (definition.Count == 0)
                    throw new TdsError(1088, $"Cannot find the object \"{table}\" because it does not exist or you do not have permissions.");
                if (((string)definition[0][0]).IndexOf("AUTOINCREMENT", StringComparison.OrdinalIgnoreCase) < 0)
                    throw new TdsError(8106, $"Table '{table}' does not have the identity property. Cannot perform SET operation.");
            }
            Done(w, done, DoneMore, 0, 0);
            return true;
        }

        private List<object[]> Query(string sql, string text)
        {
            var rows = new List<object[]>();
            Step(sql, new Dictionary<string, object> { { "@t", text } }, (stmt, n) => rows.Add(Row(stmt, n)), null);
            return rows;
        }

        /// <summary>Prepares each statement, binds its @ parameters and calls onRow for every row.</summary>
        private void Step(string sql, Dictionary<string, object> parameters, Action<sqlite3_stmt, int> onRow, Action<sqlite3_stmt, int> onStatement)
        {
            for (string rest = sql; rest.Trim().Length > 0;)
            {
                if (raw.sqlite3_prepare_v2(db, rest, out sqlite3_stmt stmt, out rest) != 0)
                {
                    string error = raw.sqlite3_errmsg(db).utf8_to_string();
                    // Every prepare error other than a missing table or column is reported as 102,
                    // SQL Server's syntax error number. Run-time errors other than the numeric
                    // check become 50000 plus the SQLite code. SQL Server gives each kind of error
                    // its own number.
                    throw new TdsError(error.StartsWith("no such table") ? 208 : error.StartsWith("no such column") ? 207 : 102, error);
                }
                if (stmt == null || stmt.IsInvalid) continue;
                using (stmt)
                {
                    for (int i = 1; i <= raw.sqlite3_bind_parameter_count(stmt); i++)
                    {
                        string name = raw.sqlite3_bind_parameter_name(stmt, i).utf8_to_string();
                        if (parameters == null || !parameters.TryGetValue(name, out object v))
                            throw new TdsError(137, $"Must declare the scalar variable \"{name}\".");
                        if (v == null) raw.sqlite3_bind_null(stmt, i);
                        else if (v is string s) raw.sqlite3_bind_text(stmt, i, s);
                        else if (v is byte[] b) raw.sqlite3_bind_blob(stmt, i, b);
                        else if (v is double || v is float) raw.sqlite3_bind_double(stmt, i, Convert.ToDouble(v));
                        else raw.sqlite3_bind_int64(stmt, i, Convert.ToInt64(v));
                    }
                    int n = raw.sqlite3_column_count(stmt), rc;
                    onStatement?.Invoke(stmt, n);
                    if (fmtOnly) continue;
                    while ((rc = raw.sqlite3_step(stmt)) == raw.SQLITE_ROW) onRow(stmt, n);
                    if (rc == raw.SQLITE_DONE) continue;
                    string message = raw.sqlite3_errmsg(db).utf8_to_string();
                    throw message == "CHECK constraint failed: numeric" ? new TdsError(8114, "Error converting data type nvarchar to numeric.") : new TdsError(50000 + rc, message);
                }
            }
        }

        private static object[] Row(sqlite3_stmt stmt, int n)
        {
            var row = new object[n];
            for (int i = 0; i < n; i++)
            {
                switch (raw.sqlite3_column_type(stmt, i))
                {
                    case raw.SQLITE_INTEGER: row[i] = raw.sqlite3_column_int64(stmt, i); break;
                    case raw.SQLITE_FLOAT: row[i] = raw.sqlite3_column_double(stmt, i); break;
                    case raw.SQLITE_TEXT: row[i] = raw.sqlite3_column_text(stmt, i).utf8_to_string(); break;
                    case raw.SQLITE_BLOB: row[i] = raw.sqlite3_column_blob(stmt, i).ToArray(); break;
                }
            }
            return row;
        }

        /// <summary>
        /// Runs one statement on SQLite. A statement with columns answers COLMETADATA (with TABNAME and
        /// COLINFO in browse mode) and its rows; INSERT, UPDATE and DELETE answer their row count.
        /// </summary>
        private void RunStatement(string statement, Dictionary<string, object> parameters, BinaryWriter w, byte done)
        {
            Match top = Regex.Match(statement, @"^\s*SELECT\s+(DISTINCT\s+)?TOP\s*\(?\s*(\d+)\s*\)?", RegexOptions.IgnoreCase);
            // Only a TOP right after the leading SELECT or SELECT DISTINCT becomes LIMIT. SQL
            // Server also takes TOP in subqueries and in UPDATE and DELETE, and TOP with PERCENT
            // or WITH TIES.
            if (top.Success) statement = "SELECT " + top.Groups[1].Value + statement.Substring(top.Length) + " LIMIT " + top.Groups[2].Value;
            var columns = new List<Column>();
            var rows = new List<object[]>();
            Step(statement, parameters, (stmt, n) => rows.Add(Row(stmt, n)), (stmt, n) =>
            {
                columns.Clear();
                for (int i = 0; i < n; i++)
                {
                    string declared = raw.sqlite3_column_decltype(stmt, i).utf8_to_string();
                    Column c = declared == null ? null : Column.FromDeclared(declared);
                    if (c != null)
                    {
                        c.Table = raw.sqlite3_column_table_name(stmt, i).utf8_to_string();
                        c.BaseName = raw.sqlite3_column_origin_name(stmt, i).utf8_to_string();
                    }
                    if (c?.Table != null)
                    {
                        raw.sqlite3_table_column_metadata(db, "main", c.Table, c.BaseName, out string _, out string _, out int notNull, out int key, out int autoIncrement);
                        c.Nullable = notNull == 0 && autoIncrement == 0;
                        c.Identity = autoIncrement != 0;
                        c.Key = key != 0;
                    }
                    columns.Add(c ?? new Column());
                    columns[i].Name = raw.sqlite3_column_name(stmt, i).utf8_to_string();
                }
            });
            if (columns.Count == 0)
            {
                string verb = Regex.Match(statement, @"^\s*(\w+)").Groups[1].Value.ToUpperInvariant();
                ushort command = verb == "INSERT" ? (ushort)0xC3 : verb == "DELETE" ? (ushort)0xC4 : verb == "UPDATE" ? (ushort)0xC5 : (ushort)0;
                if (command == 0 || fmtOnly) Done(w, done, DoneMore, command, 0);
                else Done(w, done, DoneMore | DoneCount, command, raw.sqlite3_changes(db));
                return;
            }
            for (int i = 0; i < columns.Count; i++)
            {
                if (columns[i].Type != 0) continue;
                Column inferred = Column.FromValues(rows.Select(r => r[i]));
                inferred.Name = columns[i].Name;
                columns[i] = inferred;
            }
            var body = new MemoryStream();
            var b = new BinaryWriter(body, Encoding.Unicode);
            try
            {
                foreach (object[] row in rows)
                {
                    b.Write((byte)0xD1);
                    for (int i = 0; i < columns.Count; i++) WriteValue(b, columns[i], row[i]);
                }
            }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is InvalidCastException)
            {
                throw new TdsError(8114, "Error converting data type: " + e.Message);
            }
            WriteColumns(w, columns);
            body.WriteTo(w.BaseStream);
            Done(w, done, DoneMore | DoneCount, 0xC1, rows.Count);
        }

        private void WriteColumns(BinaryWriter w, List<Column> columns)
        {
            w.Write((byte)0x81);
            w.Write((ushort)columns.Count);
            foreach (Column c in columns)
            {
                w.Write(0);
                w.Write((ushort)((c.Nullable ? 1 : 0) | (c.Table != null && !c.Identity ? 8 : 0) | (c.Identity ? 0x10 : 0)));
                w.Write(c.WireType);
                switch (c.Fixed ? 0 : c.Type)
                {
                    case Column.DecimalN: w.Write(new byte[] { 17, c.Precision, c.Scale }); break;
                    case Column.NVarChar: w.Write((ushort)(c.Size == 0 ? 0xFFFF : c.Size * 2)); w.Write(Collation); break;
                    case Column.VarBinary: w.Write((ushort)(c.Size == 0 ? 0xFFFF : c.Size)); break;
                    case 0: break;
                    default: w.Write((byte)c.Size); break;
                }
                BVarChar(w, c.Name);
            }
            if (!browse) return;
            // Browse mode (KeyInfo): the base tables, then each column's table, key and base name.
            List<string> tables = columns.Where(c => c.Table != null).Select(c => c.Table).Distinct().ToList();
            var names = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
            foreach (string table in tables)
            {
                names.Write((byte)1);
                UsVarChar(names, table);
            }
            var info = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
            for (int i = 0; i < columns.Count; i++)
            {
                Column c = columns[i];
                bool renamed = c.Table != null && c.BaseName != c.Name;
                info.Write(new[] { (byte)(i + 1), (byte)(tables.IndexOf(c.Table) + 1), (byte)((c.Table == null ? 4 : 0) | (c.Key ? 8 : 0) | (renamed ? 0x20 : 0)) });
                if (renamed) BVarChar(info, c.BaseName);
            }
            foreach (var (token, part) in new[] { ((byte)0xA4, names), ((byte)0xA5, info) })
            {
                byte[] bytes = ((MemoryStream)part.BaseStream).ToArray();
                w.Write(token);
                w.Write((ushort)bytes.Length);
                w.Write(bytes);
            }
        }

        private static void WriteValue(BinaryWriter w, Column c, object v)
        {
            if (v == null && c.Type != Column.NVarChar && c.Type != Column.VarBinary)
            {
                w.Write((byte)0);
                return;
            }
            switch (c.Type)
            {
                case Column.IntN:
                    long l = v is string s ? (long)decimal.Parse(s, NumberStyles.Float, Inv) : Convert.ToInt64(v, Inv);
                    long max = c.Size == 8 ? long.MaxValue : c.Size == 1 ? 255 : (1L << (8 * c.Size - 1)) - 1;
                    if (l > max || l < (c.Size == 1 ? 0 : -max - 1)) throw new OverflowException($"{l} does not fit the column {c.Name}.");
                    if (!c.Fixed) w.Write((byte)c.Size);
                    for (int k = 0; k < c.Size; k++) w.Write((byte)(l >> (8 * k)));
                    break;
                case Column.BitN:
                    if (!c.Fixed) w.Write((byte)1);
                    w.Write((byte)(v is string t ? (t == "1" || t.Equals("true", StringComparison.OrdinalIgnoreCase) ? 1 : 0) : Convert.ToDouble(v) != 0 ? 1 : 0));
                    break;
                case Column.FloatN:
                    if (!c.Fixed) w.Write((byte)8);
                    w.Write(Convert.ToDouble(v, Inv));
                    break;
                case Column.DecimalN:
                    decimal d = Math.Round(v is string ds ? decimal.Parse(ds, NumberStyles.Float, Inv) : Convert.ToDecimal(v, Inv), c.Scale);
                    int[] bits = decimal.GetBits(decimal.Truncate(Math.Abs(d) * (decimal)Math.Pow(10, c.Scale)));
                    w.Write((byte)17);
                    w.Write((byte)(d < 0 ? 0 : 1));
                    w.Write(bits[0]);
                    w.Write(bits[1]);
                    w.Write(bits[2]);
                    w.Write(0);
                    break;
                case Column.DateTimeN:
                    DateTime time = DateTime.Parse(Convert.ToString(v, Inv), Inv);
                    if (!c.Fixed) w.Write((byte)8);
                    w.Write((time.Date - new DateTime(1900, 1, 1)).Days);
                    w.Write((uint)Math.Round(time.TimeOfDay.TotalMilliseconds * 0.3));
                    break;
                default:
                    string text = v is byte[] blob ? Encoding.UTF8.GetString(blob) : Convert.ToString(v, Inv);
                    byte[] data = v == null ? null : c.Type == Column.NVarChar ? Encoding.Unicode.GetBytes(text) : v as byte[] ?? Encoding.UTF8.GetBytes(text);
                    if (c.Size != 0)
                        w.Write(data == null ? (ushort)0xFFFF : (ushort)data.Length);
                    else
                        w.Write(data == null ? ulong.MaxValue : (ulong)data.Length);
                    if (data == null) break;
                    if (c.Size == 0 && data.Length > 0) w.Write(data.Length);
                    w.Write(data);
                    if (c.Size == 0) w.Write(0);
                    break;
            }
        }
    }
}
