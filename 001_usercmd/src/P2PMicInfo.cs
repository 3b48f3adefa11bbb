/*
 * Carries one chunk of microphone data for a player. Read and Write handle the fields in the same
 * order (ulong id, int index, int offset, length-prefixed bytes), so a written packet reads back
 * field for field. UpdateTime is not serialized.
 */
using System;
using UnityEngine;
public class P2PMicInfo : P2PStreamData
{
    public P2PMicInfo()
    {
    }
    public P2PMicInfo(ulong uni, int id, int offset, byte[] datas)
    {
        PlayerID = uni;
        Index = id;
        Offset = offset;
        Datas = datas;
    }
    public ulong PlayerID;
    public int Index;
    public int Offset;
    public byte[] Datas;
    public float UpdateTime;

    void P2PStreamData.Read(P2PReadStream stream)
    {
        PlayerID = stream.ReadULong();
        Index = stream.ReadInt();
        Offset = stream.ReadInt();
        // Reads a 4-byte length followed by that many bytes, matching WriteBytes.
        Datas = stream.ReadBytes();
    }

    void P2PStreamData.Write(P2PWriteStream stream)
    {
        stream.WriteULong(PlayerID);
        stream.WriteInt(Index);
        stream.WriteInt(Offset);
        stream.WriteBytes(Datas);
    }
}
