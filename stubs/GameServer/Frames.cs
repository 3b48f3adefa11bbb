// The common frame, written and read with the client's own MessageParse and usercmd classes.
using System;
using System.IO;
using System.Net.Sockets;
using UnityNetwork;

public static class Frames
{
    public static byte[] Write(int id, object msg)
    {
        return MessageParse.Write(new NetPacketSend(id, msg));
    }

    // Accepts the links of a loopback TCP port, each served on a thread of its own.
    public static void Listen(int port, Action<TcpClient> serve)
    {
        TcpListener listener = new TcpListener(System.Net.IPAddress.Loopback, port);
        listener.Start();
        new System.Threading.Thread(() =>
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new System.Threading.Thread(() => serve(client)) { IsBackground = true }.Start();
            }
        }) { IsBackground = true }.Start();
    }

    public static T Body<T>(byte[] body)
    {
        return (T)ProtoBuf.Serializer.NonGeneric.Deserialize(typeof(T), new MemoryStream(body));
    }

    // Reads one frame from a TCP stream; false when the link is closed.
    public static bool Read(Stream stream, out int id, out byte[] body)
    {
        id = 0;
        body = null;
        byte[] head = ReadExactly(stream, 4);
        if (head == null) return false;
        int length = head[0] | head[1] << 8 | head[2] << 16;
        byte[] rest = ReadExactly(stream, length);
        if (rest == null || length < 2) return false;
        id = rest[0] | rest[1] << 8;
        body = new byte[length - 2];
        Array.Copy(rest, 2, body, 0, body.Length);
        if (head[3] == MessageCompressType.Zip) body = MessageParse.DecompressData(body);
        else if (head[3] != MessageCompressType.Unencrypted) body = MessageParse.SnappyDecompressData(body);
        return true;
    }

    static byte[] ReadExactly(Stream stream, int count)
    {
        byte[] buf = new byte[count];
        for (int got = 0; got < count; )
        {
            int n;
            try { n = stream.Read(buf, got, count - got); }
            catch (IOException) { return null; }
            if (n <= 0) return null;
            got += n;
        }
        return buf;
    }
}
