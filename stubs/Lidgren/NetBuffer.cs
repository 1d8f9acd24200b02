// Stand-in replacement for Lidgren.Network (gen3 API shape): a small working library over
// loopback TCP, written from what the game's code needs. Not the real Lidgren.
//
// Encoding (byte aligned, little-endian): bool = 1 byte (0/1), byte, short/ushort = 2, int/uint/
// float = 4, long/ulong = 8; string = length in bytes as a 7-bit variable-length uint, then UTF-8
// bytes (null is written as ""). Only writer/reader symmetry matters.
using System;
using System.Buffers.Binary;
using System.Text;

namespace Lidgren.Network
{
    public class NetBuffer
    {
        private const string ReadOverflowError = "Trying to read past the buffer size - likely caused by mismatching Write/Reads, different size or order.";

        /// <summary>
        /// Lidgren exposes the message length publicly as LengthBytes and LengthBits, and the read
        /// cursor as Position; this stub keeps both internal and has no public property for either.
        /// </summary>
        internal byte[] m_data;
        internal int m_lengthBytes;
        internal int m_readPosition; // in bytes

        internal NetBuffer(int capacity)
        {
            m_data = new byte[Math.Max(capacity, 16)];
        }

        internal NetBuffer(byte[] data, int length)
        {
            m_data = data;
            m_lengthBytes = length;
        }

        /// <summary>The backing array; it may be longer than the message.</summary>
        public byte[] Data { get { return m_data; } }

        // ---------------- write ----------------

        private Span<byte> Grow(int count)
        {
            int needed = m_lengthBytes + count;
            if (needed > m_data.Length)
            {
                Array.Resize(ref m_data, Math.Max(needed, m_data.Length * 2));
            }
            Span<byte> span = new Span<byte>(m_data, m_lengthBytes, count);
            m_lengthBytes = needed;
            return span;
        }

        public void Write(bool value) { Grow(1)[0] = value ? (byte)1 : (byte)0; }
        public void Write(byte value) { Grow(1)[0] = value; }
        public void Write(sbyte value) { Grow(1)[0] = (byte)value; }
        public void Write(short value) { BinaryPrimitives.WriteInt16LittleEndian(Grow(2), value); }
        public void Write(ushort value) { BinaryPrimitives.WriteUInt16LittleEndian(Grow(2), value); }
        public void Write(int value) { BinaryPrimitives.WriteInt32LittleEndian(Grow(4), value); }
        public void Write(uint value) { BinaryPrimitives.WriteUInt32LittleEndian(Grow(4), value); }
        public void Write(long value) { BinaryPrimitives.WriteInt64LittleEndian(Grow(8), value); }
        public void Write(ulong value) { BinaryPrimitives.WriteUInt64LittleEndian(Grow(8), value); }
        public void Write(float value) { BinaryPrimitives.WriteSingleLittleEndian(Grow(4), value); }
        public void Write(double value) { BinaryPrimitives.WriteDoubleLittleEndian(Grow(8), value); }

        public void Write(byte[] source)
        {
            if (source == null) return;
            source.AsSpan().CopyTo(Grow(source.Length));
        }

        public void Write(string source)
        {
            if (string.IsNullOrEmpty(source))
            {
                WriteVariableUInt32(0);
                return;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(source);
            WriteVariableUInt32((uint)bytes.Length);
            Write(bytes);
        }

        public void WriteVariableUInt32(uint value)
        {
            while (value >= 0x80)
            {
                Write((byte)(value | 0x80));
                value >>= 7;
            }
            Write((byte)value);
        }

        // ---------------- read ----------------

        private ReadOnlySpan<byte> Take(int count)
        {
            if (count < 0 || m_lengthBytes - m_readPosition < count)
            {
                throw new NetException(ReadOverflowError);
            }
            ReadOnlySpan<byte> span = new ReadOnlySpan<byte>(m_data, m_readPosition, count);
            m_readPosition += count;
            return span;
        }

        public bool ReadBoolean() { return Take(1)[0] != 0; }
        public byte ReadByte() { return Take(1)[0]; }
        public short ReadInt16() { return BinaryPrimitives.ReadInt16LittleEndian(Take(2)); }
        public ushort ReadUInt16() { return BinaryPrimitives.ReadUInt16LittleEndian(Take(2)); }
        public int ReadInt32() { return BinaryPrimitives.ReadInt32LittleEndian(Take(4)); }
        public long ReadInt64() { return BinaryPrimitives.ReadInt64LittleEndian(Take(8)); }
        public ulong ReadUInt64() { return BinaryPrimitives.ReadUInt64LittleEndian(Take(8)); }
        /// <summary>
        /// Lidgren also has ReadUInt32 and ReadDouble; this stub has no reader for the uint and
        /// double values that its Write overloads produce.
        /// </summary>
        public float ReadFloat() { return BinaryPrimitives.ReadSingleLittleEndian(Take(4)); }

        public uint ReadVariableUInt32()
        {
            uint result = 0;
            int shift = 0;
            while (true)
            {
                if (shift > 28)
                {
                    throw new NetException("Bad variable-length integer");
                }
                byte b = ReadByte();
                result |= (uint)(b & 0x7f) << shift;
                if ((b & 0x80) == 0) return result;
                shift += 7;
            }
        }

        public string ReadString()
        {
            uint byteLength = ReadVariableUInt32();
            if (byteLength == 0) return string.Empty;
            if (byteLength > int.MaxValue) throw new NetException(ReadOverflowError);
            ReadOnlySpan<byte> bytes = Take((int)byteLength);
            return Encoding.UTF8.GetString(bytes);
        }
    }

    /// <summary>A message being written; get one from NetPeer.CreateMessage().</summary>
    public sealed class NetOutgoingMessage : NetBuffer
    {
        internal NetOutgoingMessage(int capacity) : base(capacity) { }

        public override string ToString()
        {
            return "[NetOutgoingMessage " + m_lengthBytes + " bytes]";
        }
    }

    /// <summary>A message returned by NetPeer.ReadMessage().</summary>
    public sealed class NetIncomingMessage : NetBuffer
    {
        internal NetIncomingMessage(NetIncomingMessageType type, byte[] data, int length) : base(data, length)
        {
            MessageType = type;
        }

        public NetIncomingMessageType MessageType { get; internal set; }

        /// <summary>The connection the message came from (null for peer-level debug messages).</summary>
        public NetConnection SenderConnection { get; internal set; }

        public System.Net.IPEndPoint SenderEndPoint { get; internal set; }

        public NetDeliveryMethod DeliveryMethod { get; internal set; }

        /// <summary>Seconds since the peer started, when the message was queued.</summary>
        public double ReceiveTime { get; internal set; }

        public override string ToString()
        {
            return "[NetIncomingMessage " + MessageType + " " + m_lengthBytes + " bytes]";
        }
    }
}
