/*
 * Reads values back from a received byte array in the order P2PWriteStream wrote them, advancing a
 * cursor after each read. Fixed-size values go through BitConverter in host byte order.
 * Length-prefixed strings, bytes and lists clamp their counts to the bytes left. A fixed-size read
 * needs enough bytes left, or indexing or BitConverter throws.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class P2PReadStream
{
    public P2PReadStream(byte[] buffer)
    {
        mBuffer = buffer;
    }

    private byte[] mBuffer;
    /// <summary>
    /// Cursor starting at 0; each Read advances it by the bytes consumed.
    /// </summary>
    private int mOffset;
    public int GetLength()
    {
        // A null buffer counts as length 0. HandleMessage's handler reports this as the packet
        // size.
        if (mBuffer == null)
        {
            return 0;
        }
        return mBuffer.Length;
    }

    public byte ReadProtocal()
    {
        return this.ReadByte();
    }
    public byte ReadByte()
    {
        byte x = mBuffer[mOffset];
        mOffset++;
        return x;
    }

    public int ReadInt()
    {
        // Takes 4 bytes in host byte order, so both ends need the same endianness as WriteInt's
        // sender.
        int x = BitConverter.ToInt32(mBuffer, mOffset);
        mOffset += 4;
        return x;
    }

    public ulong ReadULong()
    {
        ulong x = BitConverter.ToUInt64(mBuffer, mOffset);
        mOffset += 8;
        return x;
    }

    public bool ReadBool()
    {
        // Consumes one byte, where any nonzero value is true, matching WriteBool's one-byte
        // output.
        bool x = BitConverter.ToBoolean(mBuffer, mOffset);
        mOffset += 1;
        return x;
    }

    public float ReadFloat()
    {
        float x = BitConverter.ToSingle(mBuffer, mOffset);
        mOffset += 4;
        return x;
    }

    public string ReadString()
    {
        int length = this.ReadInt();

        // A claimed length of 100 with 10 bytes left reads 10, and a negative length reads 0, so a
        // bad prefix never reads past the end.
        length = Mathf.Clamp(length, 0, mBuffer.Length - mOffset);

        var result = Encoding.UTF8.GetString(mBuffer, mOffset, length);
        mOffset += length;
        return result;
    }

    public byte[] ReadBytes()
    {
        int len = ReadInt();

        len = Mathf.Clamp(len, 0, mBuffer.Length - mOffset);

        var result = new byte[len];
        Array.Copy(this.mBuffer, mOffset, result, 0, len);
        mOffset += len;
        return result;
    }

    public List<int> ReadIntList()
    {
        int count = ReadInt();

        // Each int takes 4 bytes, so with 11 bytes left at most 2 ints are read.
        count = Mathf.Clamp(count, 0, (mBuffer.Length - mOffset) / 4);

        var list = new List<int>(count);
        for (int i = 0; i < count; i++)
        {
            list.Add(this.ReadInt());
        }
        return list;
    }

    public T ReadData<T>() where T : P2PStreamData, new()
    {
        // default(T) is non-null only for value types, which are filled in place. Class types get
        // a fresh instance.
        var data = default(T) != null ? default(T) : Activator.CreateInstance<T>();
        data.Read(this);
        return data;
    }

    public List<T> ReadDataList<T>() where T : P2PStreamData, new()
    {
        int count = this.ReadInt();

        // Bounds the count by the bytes left, assuming at least one byte per item, not the item's
        // real size.
        count = Mathf.Clamp(count, 0, mBuffer.Length - mOffset);

        var list = new List<T>(count);
        for (int i = 0; i < count; i++)
        {
            list.Add(this.ReadData<T>());
        }
        return list;
    }
    public Vector3 ReadVector3()
    {
        Vector3 result;
        // Reads x, y, z in the same order WriteVector3 writes them.
        result.x = ReadFloat();
        result.y = ReadFloat();
        result.z = ReadFloat();
        return result;
    }
}
