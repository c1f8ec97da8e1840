// Stand-in for UNET's NetworkWriter and NetworkReader (the engine is not available here): little-endian fields,
// UNET's packed unsigned integers, strings as a 2-byte length plus UTF-8; a reader reads the fields back in order.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine.Networking
{
    public class NetworkWriter
    {
        private readonly List<byte> m_Buffer = new List<byte>();

        public byte[] ToArray()
        {
            return m_Buffer.ToArray();
        }

        // Fills the 2-byte size slot at the start with the payload length after size and type.
        public void FinishMessage()
        {
            var size = (ushort)(m_Buffer.Count - 4);
            m_Buffer[0] = (byte)size;
            m_Buffer[1] = (byte)(size >> 8);
        }

        public void Write(byte value)
        {
            m_Buffer.Add(value);
        }

        public void Write(short value)
        {
            m_Buffer.AddRange(BitConverter.GetBytes(value));
        }

        public void Write(int value)
        {
            m_Buffer.AddRange(BitConverter.GetBytes(value));
        }

        public void Write(float value)
        {
            m_Buffer.AddRange(BitConverter.GetBytes(value));
        }

        public void Write(bool value)
        {
            m_Buffer.Add((byte)(value ? 1 : 0));
        }

        // null goes as the empty string, as in UNET.
        public void Write(string value)
        {
            // No length check is made, so a string over 65535 UTF-8 bytes gets a wrapped length
            // prefix. UNET throws for over-long strings.
            var bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
            m_Buffer.AddRange(BitConverter.GetBytes((ushort)bytes.Length));
            m_Buffer.AddRange(bytes);
        }

        public void Write(Vector3 value)
        {
            Write(value.x);
            Write(value.y);
            Write(value.z);
        }

        public void Write(NetworkInstanceId value)
        {
            WritePackedUInt32(value.Value);
        }

        public void WritePackedUInt32(uint value)
        {
            if (value <= 240)
            {
                Write((byte)value);
            }
            else if (value <= 2287)
            {
                Write((byte)((value - 240) / 256 + 241));
                Write((byte)((value - 240) % 256));
            }
            else if (value <= 67823)
            {
                Write((byte)249);
                Write((byte)((value - 2288) / 256));
                Write((byte)((value - 2288) % 256));
            }
            else
            {
                Write((byte)251);
                m_Buffer.AddRange(BitConverter.GetBytes(value));
            }
        }
    }

    public class NetworkReader
    {
        private readonly byte[] m_Buffer;
        private int m_Position;

        public NetworkReader(byte[] buffer)
        {
            m_Buffer = buffer;
        }

        private byte[] Take(int count)
        {
            if (m_Position + count > m_Buffer.Length)
            {
                throw new IndexOutOfRangeException("NetworkReader: read past the end of the message.");
            }

            var bytes = new byte[count];
            Array.Copy(m_Buffer, m_Position, bytes, 0, count);
            m_Position += count;
            return bytes;
        }

        public byte ReadByte()
        {
            return Take(1)[0];
        }

        public short ReadInt16()
        {
            return BitConverter.ToInt16(Take(2), 0);
        }

        public ushort ReadUInt16()
        {
            return BitConverter.ToUInt16(Take(2), 0);
        }

        public int ReadInt32()
        {
            return BitConverter.ToInt32(Take(4), 0);
        }

        public float ReadSingle()
        {
            return BitConverter.ToSingle(Take(4), 0);
        }

        public bool ReadBoolean()
        {
            return ReadByte() != 0;
        }

        public string ReadString()
        {
            return Encoding.UTF8.GetString(Take(ReadUInt16()));
        }

        public Vector3 ReadVector3()
        {
            return new Vector3(ReadSingle(), ReadSingle(), ReadSingle());
        }

        public NetworkInstanceId ReadNetworkId()
        {
            return new NetworkInstanceId(ReadPackedUInt32());
        }

        public uint ReadPackedUInt32()
        {
            var first = ReadByte();
            if (first <= 240)
            {
                return first;
            }

            if (first <= 248)
            {
                return (uint)(240 + 256 * (first - 241) + ReadByte());
            }

            if (first == 249)
            {
                return (uint)(2288 + 256 * ReadByte() + ReadByte());
            }

            // Prefix 250, UNET's three-byte form, is rejected here rather than read.
            if (first != 251)
            {
                throw new FormatException("NetworkReader: unknown packed integer prefix " + first + ".");
            }

            return BitConverter.ToUInt32(Take(4), 0);
        }
    }
}
