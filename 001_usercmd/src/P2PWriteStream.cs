/*
 * Builds an outgoing packet in memory. The protocol byte goes first, then fields in BitConverter
 * host byte order. Strings, byte arrays and lists carry a 4-byte count prefix, which P2PReadStream
 * uses to read them back. A protocol of 0 means none was written, and GetProtocal and GetBytes log
 * an error in that case.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class P2PWriteStream
{
    /// <summary>
    /// Zero marks "not written", so a protocol of 0 can't be told apart from a missing one.
    /// </summary>
    private byte mProtocal;
    private MemoryStream mStream = new MemoryStream();
    public static readonly int NOT_IMPORTANT = 0;
    private int mImportantMessageId = P2PWriteStream.NOT_IMPORTANT;
    public void WriteProtocal(byte x)
    {
        // A repeat call is only logged: another byte is still appended and mProtocal is
        // overwritten.
        if (this.mProtocal != 0)
        {
            Debuger.LogError("重复写入协议号");
        }
        this.mProtocal = x;
        // Must be the first write, because HandleMessage reads the first byte as the protocol.
        this.WriteByte(x);
    }
    public int GetProtocal()
    {
        if (this.mProtocal == 0)
        {
            Debuger.LogError("没有写入协议号");
        }
        return this.mProtocal;
    }

    public int GetImportantMessageId()
    {
        return mImportantMessageId;
    }
    public void WriteByte(byte x)
    {
        this.mStream.WriteByte(x);
    }

    public void WriteInt(int x)
    {
        var bytes = BitConverter.GetBytes(x);
        this.mStream.Write(bytes, 0, bytes.Length);
    }

    public void WriteUInt(uint x)
    {
        var bytes = BitConverter.GetBytes(x);
        this.mStream.Write(bytes, 0, bytes.Length);

    }

    public void WriteULong(ulong x)
    {
        var bytes = BitConverter.GetBytes(x);
        this.mStream.Write(bytes, 0, bytes.Length);

    }


    public void WriteBool(bool b)
    {
        // BitConverter emits one byte for a bool, which matches ReadBool's one-byte step.
        var bytes = BitConverter.GetBytes(b);
        this.mStream.Write(bytes, 0, bytes.Length);
    }

    public void WriteFloat(float x)
    {
        var bytes = BitConverter.GetBytes(x);
        this.mStream.Write(bytes, 0, bytes.Length);
    }

    public void WriteString(string x)
    {
        // The prefix counts UTF-8 bytes, not characters: "é" writes length 2 followed by 2 bytes.
        var bytes = Encoding.UTF8.GetBytes(x);
        this.WriteInt(bytes.Length);
        this.mStream.Write(bytes, 0, bytes.Length);
    }

    public void WriteIntList(List<int> list)
    {
        this.WriteInt(list.Count);
        foreach (int i in list)
        {
            this.WriteInt(i);
        }
    }

    public void WriteBytes(byte[] list)
    {
        // Writes a 4-byte length and then the raw bytes, which ReadBytes reads back.
        this.WriteInt(list.Length);
        this.mStream.Write(list, 0, list.Length);
    }

    public void WriteData(P2PStreamData data)
    {
        data.Write(this);
    }

    public void WriteDataList<T>(List<T> list) where T : P2PStreamData
    {
        // Writes a count prefix, then each element's own Write output back to back.
        this.WriteInt(list.Count);
        foreach (var data in list)
        {
            this.WriteData(data);
        }
    }

    public void WriteVector3(Vector3 v)
    {
        WriteFloat(v.x);
        WriteFloat(v.y);
        WriteFloat(v.z);
    }

    public byte[] GetBytes()
    {
        if (this.mProtocal == 0)
        {
            Debuger.LogError("没有写入协议号");
        }
        // ToArray returns a copy of everything written so far; the stream can keep growing
        // afterwards.
        return this.mStream.ToArray();
    }

}
