// Stand-in for Microsoft SQL Server: TDS data types, read from RPC parameters and written in
// result rows, and the mapping of SQLite values and declared types onto them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Numerics;
using System.Text;

namespace SqlServer
{
    public class TdsReader
    {
        private readonly byte[] p;
        private int pos;

        public TdsReader(byte[] p, int pos)
        {
            this.p = p;
            this.pos = pos;
        }

        public bool End => pos >= p.Length;
        public byte Peek() => p[pos];
        public byte Byte() => p[pos++];

        public ushort UShort()
        {
            ushort v = BitConverter.ToUInt16(p, pos);
            pos += 2;
            return v;
        }

        public int Int()
        {
            int v = BitConverter.ToInt32(p, pos);
            pos += 4;
            return v;
        }

        public byte[] Bytes(int n)
        {
            var b = new byte[n];
            Buffer.BlockCopy(p, pos, b, 0, n);
            pos += n;
            return b;
        }

        public string Unicode(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));

        public long Number(int size)
        {
            long v = 0;
            for (int i = size - 1; i >= 0; i--)
            {
                v = (v << 8) | p[pos + i];
            }
            pos += size;
            return v;
        }
    }

    public class Column
    {
        public string Name;
        public byte Type;
        public int Size;
        public byte Precision;
        public byte Scale;

        public static Column ForValue(string name, object value)
        {
            var c = new Column { Name = name ?? "" };
            switch (value)
            {
                case long _:
                case int _:
                    c.Type = TypeCodec.IntN;
                    c.Size = 8;
                    break;
                case bool _:
                    c.Type = TypeCodec.BitN;
                    c.Size = 1;
                    break;
                case double _:
                case decimal _:
                    c.Type = TypeCodec.FltN;
                    c.Size = 8;
                    break;
                case DateTime _:
                    c.Type = TypeCodec.DateTimeN;
                    c.Size = 8;
                    break;
                case byte[] _:
                    c.Type = TypeCodec.VarBinary;
                    c.Size = 8000;
                    break;
                default:
                    c.Type = TypeCodec.NVarChar;
                    c.Size = 8000;
                    break;
            }
            return c;
        }

        public object Convert(object v)
        {
            if (v == null)
            {
                return null;
            }

            switch (Type)
            {
                case TypeCodec.IntN: return System.Convert.ToInt64(v, CultureInfo.InvariantCulture);
                case TypeCodec.FltN: return System.Convert.ToDouble(v, CultureInfo.InvariantCulture);
                case TypeCodec.BitN: return System.Convert.ToBoolean(v, CultureInfo.InvariantCulture);
                case TypeCodec.NVarChar: return TypeCodec.ToText(v);
                default: return v;
            }
        }
    }

    public class ResultSet
    {
        public List<Column> Columns = new List<Column>();
        public List<object[]> Rows = new List<object[]>();
    }

    public static class TypeCodec
    {
        public const byte IntN = 0x26;
        public const byte BitN = 0x68;
        public const byte FltN = 0x6D;
        public const byte DateTimeN = 0x6F;
        public const byte DecimalN = 0x6A;
        public const byte NVarChar = 0xE7;
        public const byte VarBinary = 0xA5;

        private static readonly DateTime Base1900 = new DateTime(1900, 1, 1);
        private static readonly string[] DateFormats =
        {
            "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd", "yyyy-MM-dd HH:mm",
            "yyyy-MM-ddTHH:mm", "yyyyMMdd", "yyyyMMdd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFFK",
        };

        public static string ToText(object v)
        {
            switch (v)
            {
                case null: return null;
                case string s: return s;
                case double d: return d.ToString("R", CultureInfo.InvariantCulture);
                case DateTime t: return FormatDate(t);
                case bool b: return b ? "1" : "0";
                case byte[] bytes: return "0x" + BitConverter.ToString(bytes).Replace("-", "");
                default: return System.Convert.ToString(v, CultureInfo.InvariantCulture);
            }
        }

        public static string FormatDate(DateTime t) => t.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);

        public static bool TryParseDate(string s, out DateTime t)
        {
            return DateTime.TryParseExact(s.Trim(), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out t)
                || DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out t);
        }

        /// <summary>Reads TYPE_INFO and the value of an RPC parameter.</summary>
        public static object ReadTypedValue(TdsReader r, out string sqlType)
        {
            byte type = r.Byte();
            switch (type)
            {
                case 0x1F: sqlType = "int"; return null;
                case 0x30: sqlType = "tinyint"; return (long)r.Byte();
                case 0x32: sqlType = "bit"; return r.Byte() != 0;
                case 0x34: sqlType = "smallint"; return (long)(short)r.Number(2);
                case 0x38: sqlType = "int"; return (long)r.Int();
                case 0x7F: sqlType = "bigint"; return r.Number(8);
                case 0x3B: sqlType = "real"; return (double)BitConverter.ToSingle(r.Bytes(4), 0);
                case 0x3E: sqlType = "float"; return BitConverter.ToDouble(r.Bytes(8), 0);
                case 0x3D: sqlType = "datetime"; return ReadDateTime(r, 8);
                // The 4-byte datetime (smalldatetime) is reported as "datetime" in this stub,
                // whereas SQL Server types such a parameter as smalldatetime.
                case 0x3A: sqlType = "datetime"; return ReadDateTime(r, 4);
                case 0x3C: sqlType = "money"; return ReadMoney(r, 8);
                // The 4-byte money (smallmoney) is reported as "money" in this stub, whereas SQL
                // Server types it as smallmoney.
                case 0x7A: sqlType = "money"; return ReadMoney(r, 4);
            }

            if (type == 0x26 || type == 0x68 || type == 0x6D || type == 0x6E || type == 0x6F || type == 0x24)
            {
                r.Byte();
                int len = r.Byte();
                switch (type)
                {
                    case 0x26:
                        // An INTN of length 1 or 2 is reported as "int" in this stub, while SQL
                        // Server takes those lengths as tinyint and smallint. A length-1 value
                        // also comes back as a byte and a length-2 value as a short, not as a
                        // long.
                        sqlType = len == 8 ? "bigint" : "int";
                        return len == 0 ? null : (object)(len == 1 ? r.Byte() : len == 2 ? (short)r.Number(2) : len == 4 ? (long)r.Int() : r.Number(8));
                    case 0x68:
                        sqlType = "bit";
                        return len == 0 ? null : (object)(r.Byte() != 0);
                    case 0x6D:
                        // A 4-byte FLTN is reported as "float" in this stub, while SQL Server
                        // types a 4-byte FLTN as real.
                        sqlType = "float";
                        return len == 0 ? null : len == 4 ? (object)(double)BitConverter.ToSingle(r.Bytes(4), 0) : BitConverter.ToDouble(r.Bytes(8), 0);
                    case 0x6E:
                        sqlType = "money";
                        return len == 0 ? null : (object)ReadMoney(r, len);
                    case 0x6F:
                        sqlType = "datetime";
                        return len == 0 ? null : (object)ReadDateTime(r, len);
                    default:
                        sqlType = "uniqueidentifier";
                        return len == 0 ? null : new Guid(r.Bytes(16)).ToString().ToUpperInvariant();
                }
            }

            if (type == 0x6A || type == 0x6C)
            {
                r.Byte();
                r.Byte();
                byte scale = r.Byte();
                sqlType = "decimal";
                int len = r.Byte();
                if (len == 0)
                {
                    return null;
                }
                bool positive = r.Byte() == 1;
                // Only the first 12 bytes of the magnitude reach the result, and the precision
                // byte is skipped. SQL Server's decimal holds up to 38 digits in up to 16 bytes,
                // so larger values do not come through whole in this stub.
                byte[] magnitude = r.Bytes(len - 1);
                var bits = new int[4];
                for (int i = 0; i < magnitude.Length / 4 && i < 3; i++)
                {
                    bits[i] = BitConverter.ToInt32(magnitude, i * 4);
                }
                return new decimal(bits[0], bits[1], bits[2], !positive, scale);
            }

            if (type >= 0x28 && type <= 0x2B)
            {
                byte scale = type == 0x28 ? (byte)0 : r.Byte();
                int len = r.Byte();
                // Type 0x2B (datetimeoffset) is reported as "datetime2" in this stub, and its
                // trailing 2-byte offset is read but never applied. SQL Server keeps such a
                // parameter as datetimeoffset together with its offset.
                sqlType = type == 0x28 ? "date" : "datetime2";
                if (len == 0)
                {
                    return null;
                }
                byte[] b = r.Bytes(len);
                int timeLength = type == 0x28 ? 0 : len - 3 - (type == 0x2B ? 2 : 0);
                long units = 0;
                for (int i = timeLength - 1; i >= 0; i--)
                {
                    units = (units << 8) | b[i];
                }
                for (int i = scale; i < 7; i++)
                {
                    units *= 10;
                }
                if (type == 0x29)
                {
                    sqlType = "time";
                    return new DateTime(1900, 1, 1).AddTicks(units);
                }
                int days = b[timeLength] | (b[timeLength + 1] << 8) | (b[timeLength + 2] << 16);
                return new DateTime(1, 1, 1).AddDays(days).AddTicks(units);
            }

            if (type == 0xA7 || type == 0xAF || type == 0xE7 || type == 0xEF || type == 0xA5 || type == 0xAD)
            {
                int max = r.UShort();
                bool text = type != 0xA5 && type != 0xAD;
                bool unicode = type == 0xE7 || type == 0xEF;
                if (text)
                {
                    // The 5 collation bytes are skipped, so non-Unicode text is always decoded
                    // with TdsSession.Ansi. SQL Server decodes it with the code page of the
                    // collation that is sent.
                    r.Bytes(5);
                }
                sqlType = unicode ? "nvarchar" : text ? "varchar" : "varbinary";
                byte[] data;
                if (max == 0xFFFF)
                {
                    data = ReadPlp(r);
                }
                else
                {
                    int len = r.UShort();
                    data = len == 0xFFFF ? null : r.Bytes(len);
                }
                return Decode(data, text, unicode);
            }

            if (type == 0x23 || type == 0x63 || type == 0x22)
            {
                r.Int();
                if (type != 0x22)
                {
                    r.Bytes(5);
                }
                sqlType = type == 0x63 ? "ntext" : type == 0x23 ? "text" : "image";
                int len = r.Int();
                byte[] data = len < 0 ? null : r.Bytes(len);
                return Decode(data, type != 0x22, type == 0x63);
            }

            throw new SqlError(8016, "The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Data type 0x" + type.ToString("X2") + " is not supported.");
        }

        private static object Decode(byte[] data, bool text, bool unicode)
        {
            if (data == null || !text)
            {
                return data;
            }
            return unicode ? Encoding.Unicode.GetString(data) : TdsSession.Ansi.GetString(data);
        }

        private static byte[] ReadPlp(TdsReader r)
        {
            long total = r.Number(8);
            if (total == -1)
            {
                return null;
            }

            var data = new MemoryStream();
            while (true)
            {
                int chunk = r.Int();
                if (chunk == 0)
                {
                    return data.ToArray();
                }
                byte[] b = r.Bytes(chunk);
                data.Write(b, 0, b.Length);
            }
        }

        private static DateTime ReadDateTime(TdsReader r, int len)
        {
            if (len == 4)
            {
                int days = (int)r.Number(2);
                int minutes = (int)r.Number(2);
                return Base1900.AddDays(days).AddMinutes(minutes);
            }
            int d = r.Int();
            long ticks = (uint)r.Int();
            return Base1900.AddDays(d).AddMilliseconds(Math.Round(ticks * 10 / 3.0));
        }

        private static decimal ReadMoney(TdsReader r, int len)
        {
            long v = len == 4 ? r.Int() : ((long)r.Int() << 32) | (uint)r.Int();
            return v / 10000m;
        }

        public static void WriteValue(BinaryWriter w, Column c, object v)
        {
            switch (c.Type)
            {
                case IntN:
                    if (v == null)
                    {
                        w.Write((byte)0);
                    }
                    else if (c.Size == 4)
                    {
                        w.Write((byte)4);
                        w.Write((int)(long)v);
                    }
                    else
                    {
                        w.Write((byte)8);
                        w.Write((long)v);
                    }
                    break;
                case FltN:
                    w.Write((byte)(v == null ? 0 : 8));
                    if (v != null)
                    {
                        w.Write((double)v);
                    }
                    break;
                case BitN:
                    w.Write((byte)(v == null ? 0 : 1));
                    if (v != null)
                    {
                        w.Write((byte)((bool)v ? 1 : 0));
                    }
                    break;
                case DateTimeN:
                    w.Write((byte)(v == null ? 0 : 8));
                    if (v != null)
                    {
                        var t = (DateTime)v;
                        w.Write((int)(t.Date - Base1900).TotalDays);
                        w.Write((uint)Math.Round(t.TimeOfDay.Ticks / (TimeSpan.TicksPerMillisecond * 10 / 3.0)));
                    }
                    break;
                case DecimalN:
                    if (v == null)
                    {
                        w.Write((byte)0);
                        break;
                    }
                    decimal whole = Math.Abs(Math.Round((decimal)v, c.Scale));
                    for (int i = 0; i < c.Scale; i++)
                    {
                        whole *= 10;
                    }
                    byte[] magnitude = BigInteger.Parse(decimal.Truncate(whole).ToString("0", CultureInfo.InvariantCulture)).ToByteArray();
                    w.Write((byte)17);
                    w.Write((byte)((decimal)v < 0 ? 0 : 1));
                    w.Write(magnitude, 0, Math.Min(16, magnitude.Length));
                    w.Write(new byte[16 - Math.Min(16, magnitude.Length)]);
                    break;
                case NVarChar:
                case VarBinary:
                    byte[] data = v == null ? null : c.Type == NVarChar ? Encoding.Unicode.GetBytes((string)v) : (byte[])v;
                    if (c.Size == 0xFFFF)
                    {
                        if (data == null)
                        {
                            w.Write(-1L);
                            break;
                        }
                        w.Write((long)data.Length);
                        if (data.Length > 0)
                        {
                            w.Write(data.Length);
                            w.Write(data);
                        }
                        w.Write(0);
                    }
                    else if (data == null)
                    {
                        w.Write((ushort)0xFFFF);
                    }
                    else
                    {
                        w.Write((ushort)data.Length);
                        w.Write(data);
                    }
                    break;
            }
        }

        /// <summary>
        /// Picks each column's TDS type from its SQLite declared type and converts the values; a
        /// column whose values do not fit its declared type is sent as nvarchar.
        /// </summary>
        public static void Shape(ResultSet rs, List<string> declared)
        {
            for (int i = 0; i < rs.Columns.Count; i++)
            {
                var c = rs.Columns[i];
                string d = (declared[i] ?? "").ToLowerInvariant();
                int length = 0;
                byte scale = 0;
                byte precision = 0;
                int open = d.IndexOf('(');
                if (open >= 0)
                {
                    string[] args = d.Substring(open + 1).TrimEnd(')', ' ').Split(',');
                    int.TryParse(args[0].Trim(), out length);
                    precision = (byte)Math.Min(38, Math.Max(1, length));
                    if (args.Length > 1)
                    {
                        byte.TryParse(args[1].Trim(), out scale);
                    }
                    d = d.Substring(0, open).Trim();
                }

                if (d.Length == 0 || d == "numeric" && open < 0)
                {
                    d = Infer(rs, i);
                }

                if (!(TryShape(rs, i, d, length, precision, scale) || TryShape(rs, i, "nvarchar", 0, 0, 0)))
                {
                    throw new SqlError(50000, "Cannot return column '" + c.Name + "'.");
                }
            }
        }

        private static string Infer(ResultSet rs, int i)
        {
            string kind = "nvarchar";
            foreach (var row in rs.Rows)
            {
                object v = row[i];
                if (v is string)
                {
                    return "nvarchar";
                }
                if (v is byte[])
                {
                    return "varbinary";
                }
                if (v is double)
                {
                    kind = "float";
                }
                else if (v is long && kind != "float")
                {
                    kind = "int";
                }
            }
            return kind;
        }

        private static bool TryShape(ResultSet rs, int i, string d, int length, byte precision, byte scale)
        {
            var c = rs.Columns[i];
            var values = new object[rs.Rows.Count];
            if (d.Contains("int"))
            {
                c.Type = IntN;
                c.Size = d == "bigint" ? 8 : 4;
                for (int r = 0; r < values.Length; r++)
                {
                    object v = rs.Rows[r][i];
                    if (v != null && !(v is long))
                    {
                        return false;
                    }
                    if (v != null && ((long)v > int.MaxValue || (long)v < int.MinValue))
                    {
                        c.Size = 8;
                    }
                    values[r] = v;
                }
            }
            else if (d == "bit" || d == "bool" || d == "boolean")
            {
                c.Type = BitN;
                c.Size = 1;
                for (int r = 0; r < values.Length; r++)
                {
                    object v = rs.Rows[r][i];
                    if (v is string s && (s.Equals("true", StringComparison.OrdinalIgnoreCase) || s.Equals("false", StringComparison.OrdinalIgnoreCase)))
                    {
                        v = s.Equals("true", StringComparison.OrdinalIgnoreCase) ? 1L : 0L;
                    }
                    if (v != null && !(v is long) && !(v is double))
                    {
                        return false;
                    }
                    values[r] = v == null ? null : (object)(System.Convert.ToDouble(v) != 0);
                }
            }
            else if (d.Contains("float") || d.Contains("real") || d.Contains("double") || d.Contains("money") || d == "decimal" || d == "numeric")
            {
                bool asDecimal = (d == "decimal" || d == "numeric") && length > 0;
                c.Type = asDecimal ? DecimalN : FltN;
                c.Size = 8;
                c.Precision = precision;
                c.Scale = Math.Min(scale, precision);
                for (int r = 0; r < values.Length; r++)
                {
                    object v = rs.Rows[r][i];
                    if (v != null && !(v is long) && !(v is double))
                    {
                        return false;
                    }
                    values[r] = v == null ? null : asDecimal ? (object)System.Convert.ToDecimal(v) : System.Convert.ToDouble(v);
                }
            }
            else if (d.Contains("date") || d == "time")
            {
                c.Type = DateTimeN;
                c.Size = 8;
                for (int r = 0; r < values.Length; r++)
                {
                    object v = rs.Rows[r][i];
                    DateTime t = default(DateTime);
                    if (v != null && !(v is string s && TryParseDate(s, out t)))
                    {
                        return false;
                    }
                    values[r] = v == null ? null : (object)t;
                }
            }
            else if (d.Contains("binary") || d == "blob" || d == "image")
            {
                c.Type = VarBinary;
                int longest = 0;
                for (int r = 0; r < values.Length; r++)
                {
                    object v = rs.Rows[r][i];
                    if (v != null && !(v is byte[]))
                    {
                        return false;
                    }
                    longest = Math.Max(longest, v == null ? 0 : ((byte[])v).Length);
                    values[r] = v;
                }
                c.Size = longest > 8000 ? 0xFFFF : length > 0 && length >= longest ? length : 8000;
            }
            else
            {
                c.Type = NVarChar;
                int longest = 0;
                for (int r = 0; r < values.Length; r++)
                {
                    string s = ToText(rs.Rows[r][i]);
                    longest = Math.Max(longest, s == null ? 0 : s.Length);
                    values[r] = s;
                }
                c.Size = longest > 4000 ? 0xFFFF : length > 0 && length <= 4000 && length >= longest ? length * 2 : 8000;
            }

            for (int r = 0; r < values.Length; r++)
            {
                rs.Rows[r][i] = values[r];
            }
            return true;
        }
    }
}
