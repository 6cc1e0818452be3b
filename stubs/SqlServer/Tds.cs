// Stands in for SQL Server: the TDS wire format (packets, tokens and typed values) that
// SqlClient speaks to SQL Server, as far as the program's traffic needs it.
using System;
using System.IO;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    static class PacketType
    {
        public const byte SqlBatch = 1, Rpc = 3, Reply = 4, Attention = 6, Transaction = 14, Login7 = 16, PreLogin = 18;
    }

    /// <summary>Reads whole TDS messages and writes replies cut into packets.</summary>
    class TdsChannel
    {
        readonly Stream stream;
        public int PacketSize = 4096;

        public TdsChannel(Stream stream) { this.stream = stream; }

        /// <summary>Returns null when the client has gone.</summary>
        public byte[] ReadMessage(out byte type, out byte status)
        {
            MemoryStream message = new MemoryStream();
            type = 0; status = 0;
            byte[] header = new byte[8];
            while (true)
            {
                if (!ReadExactly(header, 8)) return null;
                type = header[0];
                status = header[1];
                int length = (header[2] << 8) | header[3];
                byte[] body = new byte[length - 8];
                if (!ReadExactly(body, body.Length)) return null;
                message.Write(body, 0, body.Length);
                if ((status & 1) != 0) return message.ToArray();
            }
        }

        bool ReadExactly(byte[] buffer, int count)
        {
            int done = 0;
            while (done < count)
            {
                int n;
                try { n = stream.Read(buffer, done, count - done); }
                catch (IOException) { return false; }
                if (n <= 0) return false;
                done += n;
            }
            return true;
        }

        public void Send(byte type, byte[] data)
        {
            int chunk = PacketSize - 8;
            int offset = 0;
            byte packetId = 1;
            do
            {
                int n = Math.Min(chunk, data.Length - offset);
                bool last = offset + n >= data.Length;
                byte[] packet = new byte[n + 8];
                packet[0] = type;
                packet[1] = (byte)(last ? 1 : 0);
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                // Header bytes 4–5 (SPID) and 7 (window) stay zero in this stub, whereas SQL
                // Server writes the session's SPID into bytes 4–5 of every packet it sends.
                packet[6] = packetId++;
                Buffer.BlockCopy(data, offset, packet, 8, n);
                stream.Write(packet, 0, packet.Length);
                offset += n;
            } while (offset < data.Length);
            stream.Flush();
        }
    }

    /// <summary>Little-endian reader over one message.</summary>
    class TdsReader
    {
        public readonly byte[] Data;
        public int Pos;
        public TdsReader(byte[] data, int pos = 0) { Data = data; Pos = pos; }
        public bool More { get { return Pos < Data.Length; } }
        public byte U8() { return Data[Pos++]; }
        public ushort U16() { ushort v = BitConverter.ToUInt16(Data, Pos); Pos += 2; return v; }
        public int I32() { int v = BitConverter.ToInt32(Data, Pos); Pos += 4; return v; }
        public uint U32() { uint v = BitConverter.ToUInt32(Data, Pos); Pos += 4; return v; }
        public long I64() { long v = BitConverter.ToInt64(Data, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { byte[] b = new byte[n]; Buffer.BlockCopy(Data, Pos, b, 0, n); Pos += n; return b; }
        public string Unicode(int chars) { string s = Encoding.Unicode.GetString(Data, Pos, chars * 2); Pos += chars * 2; return s; }
        public string BVarChar() { return Unicode(U8()); }

        /// <summary>Skips ALL_HEADERS at the start of a batch, RPC or transaction request.</summary>
        public void SkipAllHeaders()
        {
            int total = BitConverter.ToInt32(Data, Pos);
            Pos += total;
        }
    }

    /// <summary>Builds a reply message from tokens.</summary>
    class TdsWriter
    {
        readonly MemoryStream ms = new MemoryStream();
        public void U8(int v) { ms.WriteByte((byte)v); }
        public void U16(int v) { U8(v); U8(v >> 8); }
        public void I32(int v) { Raw(BitConverter.GetBytes(v)); }
        public void U64(long v) { Raw(BitConverter.GetBytes(v)); }
        public void Raw(byte[] b) { ms.Write(b, 0, b.Length); }
        public void BVarChar(string s) { s = s ?? ""; U8(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { s = s ?? ""; U16(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
        public byte[] ToArray() { return ms.ToArray(); }

        public const int DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
        public const int CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5;

        /// <summary>DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF).</summary>
        public void Done(int token, int status, int curCmd, long rows)
        {
            U8(token); U16(status); U16(curCmd); U64(rows);
        }

        public void Error(int number, string message, int cls = 16, int line = 1)
        {
            TdsWriter body = new TdsWriter();
            body.I32(number); body.U8(1); body.U8(cls);
            // Every error carries state 1, the server name SQLSTANDIN and an empty procedure name,
            // whereas SQL Server fills these in from the actual server and procedure.
            body.UsVarChar(message); body.BVarChar("SQLSTANDIN"); body.BVarChar(""); body.I32(line);
            byte[] b = body.ToArray();
            U8(0xAA); U16(b.Length); Raw(b);
        }

        public void EnvChange(int type, string newValue, string oldValue)
        {
            TdsWriter body = new TdsWriter();
            body.U8(type); body.BVarChar(newValue); body.BVarChar(oldValue);
            byte[] b = body.ToArray();
            U8(0xE3); U16(b.Length); Raw(b);
        }

        public void EnvChangeBytes(int type, byte[] newValue, byte[] oldValue)
        {
            U8(0xE3); U16(3 + newValue.Length + oldValue.Length);
            U8(type); U8(newValue.Length); Raw(newValue); U8(oldValue.Length); Raw(oldValue);
        }
    }

    /// <summary>The TDS types this stand-in sends in COLMETADATA and ROW.</summary>
    enum OutType { Bit, Int1, Int2, Int4, Int8, Decimal, Float4, Float8, DateTime, NVarChar, NVarCharMax, VarBinary, VarBinaryMax, Guid }

    class OutColumn
    {
        public string Name;
        public OutType Type;
        public int Length;      // characters for NVarChar, bytes for VarBinary
        public byte Precision, Scale;
        public bool Identity;
    }

    static class TdsTypes
    {
        /// <summary>Chinese_PRC_CI_AS: LCID 0x0804 (code page 936), case, kana and width insensitive.</summary>
        public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
        public static readonly Encoding CollationEncoding = GetCollationEncoding();

        static Encoding GetCollationEncoding()
        {
            try { return Encoding.GetEncoding(936); } catch (Exception) { return Encoding.UTF8; }
        }

        public static void WriteColMetadata(TdsWriter w, OutColumn[] cols)
        {
            w.U8(0x81); w.U16(cols.Length);
            foreach (OutColumn c in cols)
            {
                w.I32(0);
                // Always nullable: the client reads the values of NOT NULL columns in the fixed-length
                // forms (INT4 ...), and these tokens always carry a length.
                w.U16(0x01 | 0x08 | (c.Identity ? 0x10 : 0));
                switch (c.Type)
                {
                    case OutType.Bit: w.U8(0x68); w.U8(1); break;
                    case OutType.Int1: w.U8(0x26); w.U8(1); break;
                    case OutType.Int2: w.U8(0x26); w.U8(2); break;
                    case OutType.Int4: w.U8(0x26); w.U8(4); break;
                    case OutType.Int8: w.U8(0x26); w.U8(8); break;
                    case OutType.Decimal: w.U8(0x6A); w.U8(17); w.U8(c.Precision); w.U8(c.Scale); break;
                    case OutType.Float4: w.U8(0x6D); w.U8(4); break;
                    case OutType.Float8: w.U8(0x6D); w.U8(8); break;
                    case OutType.DateTime: w.U8(0x6F); w.U8(8); break;
                    // Every NVarChar column is sent with the one fixed collation, whereas SQL
                    // Server sends the collation of each column.
                    case OutType.NVarChar: w.U8(0xE7); w.U16(c.Length * 2); w.Raw(Collation); break;
                    case OutType.NVarCharMax: w.U8(0xE7); w.U16(0xFFFF); w.Raw(Collation); break;
                    case OutType.VarBinary: w.U8(0xA5); w.U16(c.Length); break;
                    case OutType.VarBinaryMax: w.U8(0xA5); w.U16(0xFFFF); break;
                    case OutType.Guid: w.U8(0x24); w.U8(16); break;
                }
                w.BVarChar(c.Name);
            }
        }

        public static void WriteValue(TdsWriter w, OutColumn c, object v)
        {
            bool isNull = v == null || v is DBNull;
            switch (c.Type)
            {
                case OutType.Bit:
                    if (isNull) { w.U8(0); break; }
                    w.U8(1); w.U8(Convert.ToBoolean(v) ? 1 : 0); break;
                case OutType.Int1:
                case OutType.Int2:
                case OutType.Int4:
                case OutType.Int8:
                    if (isNull) { w.U8(0); break; }
                    long l = Convert.ToInt64(v);
                    int size = c.Type == OutType.Int1 ? 1 : c.Type == OutType.Int2 ? 2 : c.Type == OutType.Int4 ? 4 : 8;
                    w.U8(size);
                    byte[] lb = BitConverter.GetBytes(l);
                    Array.Resize(ref lb, size); w.Raw(lb); break;
                case OutType.Decimal:
                    if (isNull) { w.U8(0); break; }
                    decimal d = Convert.ToDecimal(v);
                    w.U8(17); w.U8(d < 0 ? 0 : 1);
                    decimal abs = decimal.Round(Math.Abs(d), c.Scale);
                    int[] bits = decimal.GetBits(abs);
                    BigInteger scaled = (uint)bits[0] | ((BigInteger)(uint)bits[1] << 32) | ((BigInteger)(uint)bits[2] << 64);
                    scaled *= BigInteger.Pow(10, c.Scale - ((bits[3] >> 16) & 0xFF));
                    byte[] mag = scaled.ToByteArray();
                    byte[] sixteen = new byte[16];
                    Buffer.BlockCopy(mag, 0, sixteen, 0, Math.Min(16, mag.Length));
                    w.Raw(sixteen); break;
                case OutType.Float4:
                    if (isNull) { w.U8(0); break; }
                    w.U8(4); w.Raw(BitConverter.GetBytes(Convert.ToSingle(v))); break;
                case OutType.Float8:
                    if (isNull) { w.U8(0); break; }
                    w.U8(8); w.Raw(BitConverter.GetBytes(Convert.ToDouble(v))); break;
                case OutType.DateTime:
                    if (isNull) { w.U8(0); break; }
                    DateTime dt = (DateTime)v;
                    if (dt < new DateTime(1753, 1, 1)) dt = new DateTime(1753, 1, 1);
                    int days = (int)(dt.Date - new DateTime(1900, 1, 1)).TotalDays;
                    double ms = (dt - dt.Date).TotalMilliseconds;
                    w.U8(8); w.I32(days); w.I32((int)Math.Round(ms * 0.3)); break;
                case OutType.NVarChar:
                    if (isNull) { w.U16(0xFFFF); break; }
                    byte[] s = Encoding.Unicode.GetBytes(ToText(v));
                    w.U16(s.Length); w.Raw(s); break;
                case OutType.NVarCharMax:
                    WritePlp(w, isNull ? null : Encoding.Unicode.GetBytes(ToText(v))); break;
                case OutType.VarBinary:
                    if (isNull) { w.U16(0xFFFF); break; }
                    byte[] b = (byte[])v; w.U16(b.Length); w.Raw(b); break;
                case OutType.VarBinaryMax:
                    WritePlp(w, isNull ? null : (byte[])v); break;
                case OutType.Guid:
                    if (isNull) { w.U8(0); break; }
                    w.U8(16); w.Raw(((Guid)v).ToByteArray()); break;
            }
        }

        static string ToText(object v)
        {
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff");
            if (v is byte[]) return Encoding.UTF8.GetString((byte[])v);
            return Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
        }

        static void WritePlp(TdsWriter w, byte[] data)
        {
            if (data == null) { w.U64(-1); return; }
            w.U64(data.Length);
            if (data.Length > 0) { w.I32(data.Length); w.Raw(data); }
            w.I32(0);
        }

        /// <summary>Reads one typed parameter value of an RPC (TYPE_INFO followed by the value).</summary>
        public static object ReadParamValue(TdsReader r)
        {
            byte type = r.U8();
            switch (type)
            {
                case 0x1F: return DBNull.Value;
                case 0x30: return (object)r.U8();
                case 0x32: return r.U8() != 0;
                case 0x34: return (short)r.U16();
                case 0x38: return r.I32();
                case 0x7F: return r.I64();
                case 0x3B: return (double)BitConverter.ToSingle(r.Bytes(4), 0);
                case 0x3E: return BitConverter.ToDouble(r.Bytes(8), 0);
                case 0x3C: return Money8(r);
                case 0x7A: return (decimal)r.I32() / 10000m;
                case 0x3D: return DateTime8(r);
                case 0x3A: return DateTime4(r);
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                    {
                        r.U8();
                        int len = r.U8();
                        if (len == 0) return DBNull.Value;
                        switch (type)
                        {
                            case 0x26:
                                if (len == 1) return (int)r.U8();
                                if (len == 2) return (short)r.U16();
                                if (len == 4) return r.I32();
                                return r.I64();
                            case 0x68: return r.U8() != 0;
                            case 0x6D: return len == 4 ? (double)BitConverter.ToSingle(r.Bytes(4), 0) : BitConverter.ToDouble(r.Bytes(8), 0);
                            case 0x6E: return len == 4 ? (decimal)r.I32() / 10000m : Money8(r);
                            case 0x6F: return len == 4 ? DateTime4(r) : DateTime8(r);
                            default: return new Guid(r.Bytes(16)).ToString();
                        }
                    }
                case 0x6A: case 0x6C:
                    {
                        r.U8(); r.U8(); int scale = r.U8();
                        int len = r.U8();
                        if (len == 0) return DBNull.Value;
                        bool positive = r.U8() == 1;
                        byte[] mag = r.Bytes(len - 1);
                        byte[] unsigned = new byte[mag.Length + 1];
                        Buffer.BlockCopy(mag, 0, unsigned, 0, mag.Length);
                        BigInteger bi = new BigInteger(unsigned);
                        decimal d = (decimal)bi;
                        for (int i = 0; i < scale; i++) d /= 10;
                        return positive ? d : -d;
                    }
                case 0x28:
                    {
                        int len = r.U8();
                        if (len == 0) return DBNull.Value;
                        return new DateTime(1, 1, 1).AddDays(Int24(r));
                    }
                case 0x29: case 0x2A: case 0x2B:
                    {
                        int scale = r.U8();
                        int len = r.U8();
                        if (len == 0) return DBNull.Value;
                        int timeLen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                        byte[] tb = r.Bytes(timeLen);
                        long units = 0;
                        for (int i = timeLen - 1; i >= 0; i--) units = units * 256 + tb[i];
                        for (int i = scale; i < 7; i++) units *= 10;
                        if (type == 0x29) return new TimeSpan(units);
                        DateTime dt = new DateTime(1, 1, 1).AddDays(Int24(r)).AddTicks(units);
                        if (type == 0x2B) r.U16();
                        return dt;
                    }
                case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                    {
                        int max = r.U16();
                        // The parameter's five collation bytes are skipped, and non-Unicode text
                        // is always decoded with code page 936, or with UTF-8 where that code page
                        // is missing, whereas SQL Server decodes by the collation the client
                        // sends.
                        r.Bytes(5);
                        bool unicode = type == 0xE7 || type == 0xEF;
                        byte[] data = max == 0xFFFF ? ReadPlp(r) : ReadUShortLen(r);
                        if (data == null) return DBNull.Value;
                        return unicode ? Encoding.Unicode.GetString(data) : CollationEncoding.GetString(data);
                    }
                case 0xA5: case 0xAD:
                    {
                        int max = r.U16();
                        byte[] data = max == 0xFFFF ? ReadPlp(r) : ReadUShortLen(r);
                        return data == null ? (object)DBNull.Value : data;
                    }
                case 0x23: case 0x63: case 0x22:
                    {
                        r.I32();
                        if (type != 0x22) r.Bytes(5);
                        int len = r.I32();
                        if (len == -1) return DBNull.Value;
                        byte[] data = r.Bytes(len);
                        if (type == 0x63) return Encoding.Unicode.GetString(data);
                        if (type == 0x23) return CollationEncoding.GetString(data);
                        return data;
                    }
                default:
                    throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
            }
        }

        static int Int24(TdsReader r) { return r.U8() | (r.U8() << 8) | (r.U8() << 16); }

        static byte[] ReadUShortLen(TdsReader r)
        {
            int len = r.U16();
            return len == 0xFFFF ? null : r.Bytes(len);
        }

        static byte[] ReadPlp(TdsReader r)
        {
            long total = r.I64();
            if (total == -1) return null;
            MemoryStream ms = new MemoryStream();
            while (true)
            {
                int chunk = r.I32();
                if (chunk == 0) break;
                ms.Write(r.Data, r.Pos, chunk);
                r.Pos += chunk;
            }
            return ms.ToArray();
        }

        static decimal Money8(TdsReader r)
        {
            long hi = r.I32(); uint lo = r.U32();
            return (decimal)((hi << 32) | lo) / 10000m;
        }

        /// <summary>SQL Server datetime: days since 1900-01-01 and 1/300 s ticks, kept to the millisecond.</summary>
        static DateTime DateTime8(TdsReader r)
        {
            int days = r.I32(); uint ticks = r.U32();
            return new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(Math.Round(ticks / 0.3));
        }

        static DateTime DateTime4(TdsReader r)
        {
            int days = r.U16(); int minutes = r.U16();
            return new DateTime(1900, 1, 1).AddDays(days).AddMinutes(minutes);
        }
    }

}
