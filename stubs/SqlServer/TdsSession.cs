// Stand-in for Microsoft SQL Server: one client connection speaking TDS 7.2-7.4 (PRELOGIN
// without encryption, LOGIN7, SQL batches, RPC and attention), answering with TDS tokens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServer
{
    /// <summary>A parameter of an RPC request, already decoded to a .NET value.</summary>
    public class RpcParam
    {
        public string Name;
        public object Value;
        public bool Output;
        public bool UseDefault;
        public string SqlType;
        public string Target;
    }

    public class TdsSession
    {
        private const byte DoneToken = 0xFD;
        private const byte DoneProcToken = 0xFE;
        private const byte DoneInProcToken = 0xFF;
        private const ushort DoneMore = 0x01;
        private const ushort DoneError = 0x02;
        private const ushort DoneCount = 0x10;
        private const ushort DoneAttention = 0x20;

        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        public static readonly Encoding Ansi = GetAnsi();

        private readonly TcpClient client;
        private readonly Catalog catalog;
        private readonly int spid;
        private NetworkStream stream;
        private int packetSize = 4096;
        private byte packetId;
        private readonly MemoryStream output = new MemoryStream();
        private BinaryWriter w;

        public string Database = "master";
        private string loginDatabase = "master";
        public string Login = "";
        public bool NoCount;
        public bool FmtOnly;
        public long LastRowCount;
        public long LastIdentity;

        public TdsSession(TcpClient client, Catalog catalog, int spid)
        {
            this.client = client;
            this.catalog = catalog;
            this.spid = spid;
            w = new BinaryWriter(output, Encoding.Unicode);
        }

        public int Spid => spid;

        private static Encoding GetAnsi()
        {
            try
            {
                return Encoding.GetEncoding(1252);
            }
            catch (Exception)
            {
                return Encoding.GetEncoding(28591);
            }
        }

        public void Run()
        {
            try
            {
                stream = client.GetStream();
                while (true)
                {
                    byte type;
                    byte[] message = ReadMessage(out type);
                    if (message == null)
                    {
                        break;
                    }

                    switch (type)
                    {
                        case 0x12:
                            HandlePrelogin();
                            break;
                        case 0x10:
                            if (!HandleLogin(message))
                            {
                                return;
                            }
                            break;
                        case 0x01:
                            HandleBatch(message);
                            break;
                        case 0x03:
                            HandleRpc(message);
                            break;
                        case 0x06:
                            // Attention is answered at once with a DONE that carries the attention
                            // flag; each earlier request has already run to completion before this
                            // message is read, so nothing is cancelled, unlike SQL Server, which
                            // stops the running request.
                            WriteDone(DoneToken, DoneAttention, 0, 0);
                            Flush();
                            break;
                        default:
                            WriteError(new SqlError(50000, "TDS message type " + type + " is not supported by this server."));
                            WriteDone(DoneToken, DoneError, 0, 0);
                            Flush();
                            break;
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (Exception e)
            {
                Console.WriteLine("Connection " + spid + " closed: " + e.Message);
            }
            finally
            {
                client.Close();
            }
        }

        private byte[] ReadMessage(out byte type)
        {
            type = 0;
            var body = new MemoryStream();
            var header = new byte[8];
            while (true)
            {
                if (!ReadFully(header, 8))
                {
                    return null;
                }

                type = header[0];
                if (body.Length == 0 && (header[1] & 0x18) != 0)
                {
                    // RESETCONNECTION: a pooled connection is reused; back to the login's state.
                    Database = loginDatabase;
                    NoCount = false;
                    FmtOnly = false;
                }
                int length = (header[2] << 8) | header[3];
                var data = new byte[length - 8];
                if (!ReadFully(data, data.Length))
                {
                    return null;
                }

                body.Write(data, 0, data.Length);
                if ((header[1] & 0x01) != 0)
                {
                    return body.ToArray();
                }
            }
        }

        private bool ReadFully(byte[] buffer, int count)
        {
            int done = 0;
            while (done < count)
            {
                int n = stream.Read(buffer, done, count - done);
                if (n <= 0)
                {
                    return false;
                }
                done += n;
            }
            return true;
        }

        private void Flush()
        {
            byte[] data = output.ToArray();
            output.SetLength(0);
            int chunk = packetSize - 8;
            int offset = 0;
            do
            {
                int n = Math.Min(chunk, data.Length - offset);
                bool last = offset + n >= data.Length;
                var packet = new byte[n + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 1 : 0);
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                packet[4] = (byte)(spid >> 8);
                packet[5] = (byte)spid;
                packet[6] = ++packetId;
                Buffer.BlockCopy(data, offset, packet, 8, n);
                stream.Write(packet, 0, packet.Length);
                offset += n;
            }
            while (offset < data.Length);
            stream.Flush();
        }

        private void HandlePrelogin()
        {
            // Options: VERSION, ENCRYPTION (not supported), INSTOPT (ok), THREADID, MARS (off).
            byte[] version = { 15, 0, 0x07, 0xD0, 0, 0 };
            // The ENCRYPTION answer of 2 refuses encryption whatever the client sent, since the
            // client's PRELOGIN options are never read, so the login travels unencrypted; SQL
            // Server can negotiate TLS at this step.
            var options = new List<KeyValuePair<byte, byte[]>>
            {
                new KeyValuePair<byte, byte[]>(0, version),
                new KeyValuePair<byte, byte[]>(1, new byte[] { 2 }),
                new KeyValuePair<byte, byte[]>(2, new byte[] { 0 }),
                new KeyValuePair<byte, byte[]>(3, new byte[0]),
                new KeyValuePair<byte, byte[]>(4, new byte[] { 0 }),
            };
            int offset = options.Count * 5 + 1;
            foreach (var o in options)
            {
                w.Write(o.Key);
                WriteBigEndian16(offset);
                WriteBigEndian16(o.Value.Length);
                offset += o.Value.Length;
            }
            w.Write((byte)0xFF);
            foreach (var o in options)
            {
                w.Write(o.Value);
            }
            Flush();
        }

        private void WriteBigEndian16(int value)
        {
            w.Write((byte)(value >> 8));
            w.Write((byte)value);
        }

        private bool HandleLogin(byte[] p)
        {
            uint tdsVersion = BitConverter.ToUInt32(p, 4);
            int requestedPacket = BitConverter.ToInt32(p, 8);
            bool integrated = (p[25] & 0x80) != 0;
            string user = LoginString(p, 40);
            string password = DecodePassword(p, 44);
            string database = LoginString(p, 68);
            Login = user;

            // Integrated (Windows) authentication is always refused, and the catalog's single user
            // and password form the only accepted login; SQL Server can accept Windows logins and
            // checks its own list of logins.
            if (integrated || user != catalog.User || password != catalog.Password)
            {
                string who = integrated ? "" : user;
                WriteError(new SqlError(18456, "Login failed for user '" + who + "'.", 14));
                WriteDone(DoneToken, DoneError, 0, 0);
                Flush();
                return false;
            }

            string resolved = string.IsNullOrEmpty(database) ? "master" : catalog.Resolve(database);
            if (resolved == null)
            {
                WriteError(new SqlError(4060, "Cannot open database \"" + database + "\" requested by the login. The login failed.", 11));
                WriteError(new SqlError(18456, "Login failed for user '" + user + "'.", 14));
                WriteDone(DoneToken, DoneError, 0, 0);
                Flush();
                return false;
            }

            ChangeDatabase(resolved);
            loginDatabase = resolved;
            WriteCollation();
            // The language is always us_english, because the language field of the login is never
            // read, whereas SQL Server honors a language that the login requests.
            WriteEnvChange(2, "us_english", "");
            WriteInfo(5703, "Changed language setting to us_english.");

            // LOGINACK: SQL interface, the TDS version (big-endian), program name and version.
            uint answer = tdsVersion >= 0x74000004 ? 0x74000004u : tdsVersion;
            string program = "Microsoft SQL Server";
            w.Write((byte)0xAD);
            w.Write((ushort)(1 + 4 + 1 + program.Length * 2 + 4));
            w.Write((byte)1);
            w.Write((byte)(answer >> 24));
            w.Write((byte)(answer >> 16));
            w.Write((byte)(answer >> 8));
            w.Write((byte)answer);
            w.Write((byte)program.Length);
            w.Write(Encoding.Unicode.GetBytes(program));
            w.Write(new byte[] { 15, 0, 0x07, 0xD0 });

            int size = requestedPacket < 512 || requestedPacket > 32767 ? 4096 : requestedPacket;
            WriteEnvChange(4, size.ToString(CultureInfo.InvariantCulture), packetSize.ToString(CultureInfo.InvariantCulture));
            WriteDone(DoneToken, 0, 0, 0);
            Flush();
            packetSize = size;
            return true;
        }

        private static string LoginString(byte[] p, int at)
        {
            int offset = BitConverter.ToUInt16(p, at);
            int length = BitConverter.ToUInt16(p, at + 2);
            return Encoding.Unicode.GetString(p, offset, length * 2);
        }

        private static string DecodePassword(byte[] p, int at)
        {
            int offset = BitConverter.ToUInt16(p, at);
            int length = BitConverter.ToUInt16(p, at + 2) * 2;
            var bytes = new byte[length];
            for (int i = 0; i < length; i++)
            {
                int b = p[offset + i] ^ 0xA5;
                bytes[i] = (byte)(((b << 4) & 0xF0) | (b >> 4));
            }
            return Encoding.Unicode.GetString(bytes);
        }

        private static int SkipAllHeaders(byte[] p)
        {
            // ALL_HEADERS (TDS 7.2+): a total length that includes itself.
            if (p.Length >= 4)
            {
                int total = BitConverter.ToInt32(p, 0);
                if (total >= 4 && total <= p.Length && total < 1024)
                {
                    return total;
                }
            }
            return 0;
        }

        private void HandleBatch(byte[] p)
        {
            int start = SkipAllHeaders(p);
            string sql = Encoding.Unicode.GetString(p, start, p.Length - start);
            var engine = new Engine(this, catalog);
            try
            {
                // Every session shares this lock, so batches and RPCs from different connections
                // run strictly one at a time, unlike SQL Server, which runs sessions concurrently.
                lock (catalog.Lock)
                {
                    engine.RunBatch(sql, new Scope(false));
                }
                WriteDone(DoneToken, 0, 0, 0);
            }
            catch (Exception e)
            {
                WriteError(e as SqlError ?? new SqlError(50000, e.Message));
                WriteDone(DoneToken, DoneError, 0, 0);
            }
            finally
            {
                engine.Close();
            }
            Flush();
        }

        private void HandleRpc(byte[] p)
        {
            var r = new TdsReader(p, SkipAllHeaders(p));
            while (!r.End)
            {
                string name = null;
                int nameLength = r.UShort();
                if (nameLength == 0xFFFF)
                {
                    int procId = r.UShort();
                    // Only procedure ID 10, sp_executesql, is given a name; other IDs, such as 13
                    // for sp_prepexec, become '#' followed by the number, while SQL Server maps
                    // each of them to its system procedure.
                    name = procId == 10 ? "sp_executesql" : "#" + procId;
                }
                else
                {
                    name = r.Unicode(nameLength);
                }
                // The option flags, such as the request to leave out metadata, are read and
                // ignored.
                r.UShort();

                var parameters = new List<RpcParam>();
                try
                {
                    while (!r.End && r.Peek() != 0x80 && r.Peek() != 0xFF && r.Peek() != 0xFE)
                    {
                        parameters.Add(ReadParam(r));
                    }
                }
                catch (SqlError e)
                {
                    WriteError(e);
                    WriteDone(DoneProcToken, DoneError, 0, 0);
                    break;
                }

                bool more = false;
                if (!r.End)
                {
                    r.Byte();
                    more = !r.End;
                }

                var engine = new Engine(this, catalog);
                try
                {
                    lock (catalog.Lock)
                    {
                        var outputs = new List<RpcParam>();
                        int status = engine.RunRpc(name, parameters, outputs);
                        for (int i = 0; i < outputs.Count; i++)
                        {
                            WriteReturnValue(i, outputs[i]);
                        }
                        w.Write((byte)0x79);
                        w.Write(status);
                    }
                    WriteDone(DoneProcToken, (ushort)(more ? DoneMore : 0), 0, 0);
                }
                catch (Exception e)
                {
                    WriteError(e as SqlError ?? new SqlError(50000, e.Message));
                    WriteDone(DoneProcToken, (ushort)(DoneError | (more ? DoneMore : 0)), 0, 0);
                }
                finally
                {
                    engine.Close();
                }
            }
            Flush();
        }

        private static RpcParam ReadParam(TdsReader r)
        {
            var param = new RpcParam();
            param.Name = r.Unicode(r.Byte());
            byte status = r.Byte();
            param.Output = (status & 0x01) != 0;
            param.UseDefault = (status & 0x02) != 0;
            param.Value = TypeCodec.ReadTypedValue(r, out param.SqlType);
            return param;
        }

        public void ChangeDatabase(string database)
        {
            string old = Database;
            Database = database;
            WriteEnvChange(1, database, old);
            WriteInfo(5701, "Changed database context to '" + database + "'.");
        }

        private void WriteEnvChange(byte type, string newValue, string oldValue)
        {
            w.Write((byte)0xE3);
            w.Write((ushort)(3 + newValue.Length * 2 + oldValue.Length * 2));
            w.Write(type);
            WriteBVarChar(newValue);
            WriteBVarChar(oldValue);
        }

        private void WriteCollation()
        {
            w.Write((byte)0xE3);
            w.Write((ushort)(3 + Collation.Length));
            w.Write((byte)7);
            w.Write((byte)Collation.Length);
            w.Write(Collation);
            w.Write((byte)0);
        }

        private void WriteBVarChar(string s)
        {
            w.Write((byte)s.Length);
            w.Write(Encoding.Unicode.GetBytes(s));
        }

        public void WriteInfo(int number, string message)
        {
            WriteMessage(0xAB, number, 1, 0, message);
        }

        private void WriteError(SqlError e)
        {
            WriteMessage(0xAA, e.Number, e.State, e.Class, e.Message);
        }

        private void WriteMessage(byte token, int number, byte state, byte cls, string message)
        {
            if (message.Length > 4000)
            {
                message = message.Substring(0, 4000);
            }

            string server = Environment.MachineName;
            w.Write(token);
            w.Write((ushort)(4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + 4));
            w.Write(number);
            w.Write(state);
            w.Write(cls);
            w.Write((ushort)message.Length);
            w.Write(Encoding.Unicode.GetBytes(message));
            WriteBVarChar(server);
            // Every message carries an empty procedure name and line number 1, where SQL Server
            // reports the procedure and the line that raised the message.
            w.Write((byte)0);
            w.Write(1);
        }

        private void WriteDone(byte token, ushort status, ushort curCmd, long count)
        {
            w.Write(token);
            w.Write(status);
            w.Write(curCmd);
            w.Write(count);
        }

        /// <summary>A statement's end: DONE (or DONEINPROC inside procedures) with its row count.</summary>
        public void SendCount(ushort curCmd, long count, bool inProc)
        {
            LastRowCount = count;
            ushort status = (ushort)(DoneMore | (NoCount || count < 0 ? 0 : DoneCount));
            WriteDone(inProc ? DoneInProcToken : DoneToken, status, curCmd, Math.Max(count, 0));
        }

        public void SendResult(ResultSet rs, bool inProc)
        {
            w.Write((byte)0x81);
            w.Write((ushort)rs.Columns.Count);
            foreach (var c in rs.Columns)
            {
                w.Write(0);
                w.Write((ushort)0x0009);
                WriteTypeInfo(c);
                WriteBVarChar(c.Name.Length > 128 ? c.Name.Substring(0, 128) : c.Name);
            }

            if (!FmtOnly)
            {
                foreach (var row in rs.Rows)
                {
                    w.Write((byte)0xD1);
                    for (int i = 0; i < rs.Columns.Count; i++)
                    {
                        TypeCodec.WriteValue(w, rs.Columns[i], row[i]);
                    }
                }
            }

            SendCount(0xC1, FmtOnly ? 0 : rs.Rows.Count, inProc);
        }

        private void WriteTypeInfo(Column c)
        {
            w.Write(c.Type);
            switch (c.Type)
            {
                case TypeCodec.DecimalN:
                    w.Write((byte)17);
                    w.Write(c.Precision);
                    w.Write(c.Scale);
                    break;
                case TypeCodec.NVarChar:
                    w.Write((ushort)c.Size);
                    w.Write(Collation);
                    break;
                case TypeCodec.VarBinary:
                    w.Write((ushort)c.Size);
                    break;
                default:
                    w.Write((byte)c.Size);
                    break;
            }
        }

        private void WriteReturnValue(int ordinal, RpcParam p)
        {
            var column = Column.ForValue(p.Name, p.Value);
            w.Write((byte)0xAC);
            w.Write((ushort)ordinal);
            WriteBVarChar(p.Name);
            w.Write((byte)0x01);
            w.Write(0);
            w.Write((ushort)0x0009);
            WriteTypeInfo(column);
            TypeCodec.WriteValue(w, column, column.Convert(p.Value));
        }
    }
}
