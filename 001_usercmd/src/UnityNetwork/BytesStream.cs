/*
 * The byte buffer the network framing works on. Writes append at Used (little-endian) and grow
 * the buffer; reads take bytes from Pos on and never drop them, so a reader may set Pos back to
 * read a header again once more bytes have arrived. Only bytes before Pos are dropped, and only
 * when a write needs the room. Clear empties it.
 */
using System;

namespace UnityNetwork
{
    public class BytesStream
    {
        public byte[] Buf { get; private set; }

        // Bytes written: Buf[0, Used) holds data.
        public int Used { get; set; }

        // Read position: Buf[Pos, Used) is still unread.
        public int Pos { get; set; }

        public BytesStream(int size)
        {
            Buf = new byte[size];
        }

        public int bytesAvailable
        {
            get { return Used - Pos; }
        }

        public void Write(byte value)
        {
            Reserve(1);
            Buf[Used++] = value;
        }

        public void Write(short value)
        {
            Reserve(2);
            Buf[Used++] = (byte)value;
            Buf[Used++] = (byte)(value >> 8);
        }

        public void Write(byte[] data)
        {
            Write(data, data.Length);
        }

        public void Append(BytesStream other)
        {
            Write(other.Buf, other.Used);
        }

        public byte ReadByte()
        {
            Check(1);
            return Buf[Pos++];
        }

        // Unsigned, as the message ids are.
        public int ReadInt16()
        {
            Check(2);
            int value = Buf[Pos] | (Buf[Pos + 1] << 8);
            Pos += 2;
            return value;
        }

        public int ReadInt24()
        {
            Check(3);
            int value = Buf[Pos] | (Buf[Pos + 1] << 8) | (Buf[Pos + 2] << 16);
            Pos += 3;
            return value;
        }

        public byte[] ReadBytes(int count)
        {
            Check(count);
            byte[] data = new byte[count];
            Buffer.BlockCopy(Buf, Pos, data, 0, count);
            Pos += count;
            return data;
        }

        public void Clear()
        {
            Used = 0;
            Pos = 0;
        }

        public byte[] GetUsedBytes()
        {
            byte[] data = new byte[Used];
            Buffer.BlockCopy(Buf, 0, data, 0, Used);
            return data;
        }

        private void Write(byte[] data, int count)
        {
            Reserve(count);
            Buffer.BlockCopy(data, 0, Buf, Used, count);
            Used += count;
        }

        private void Check(int count)
        {
            if (count < 0 || count > bytesAvailable)
            {
                throw new IndexOutOfRangeException("BytesStream: " + count + " bytes wanted, " + bytesAvailable + " left");
            }
        }

        private void Reserve(int count)
        {
            if (Used + count <= Buf.Length)
            {
                return;
            }
            int unread = Used - Pos;
            byte[] target = unread + count <= Buf.Length ? Buf : new byte[Math.Max(Buf.Length * 2, unread + count)];
            Buffer.BlockCopy(Buf, Pos, target, 0, unread);
            Buf = target;
            Used = unread;
            Pos = 0;
        }
    }
}
