// The common frame: MessageParse writes it (zlib past 1024 bytes) and reads it back to the handler
// MessageData.RegHandle registered; NetTCPClient cuts frames out of the byte stream by their length,
// and a receive failing on a socket it has left keeps its new link; NetUDPClient waits for a frame whose body
// comes in a later datagram.
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using UnityNetwork;
using usercmd;
using UserCmdRet;
using Xunit;

public class NetworkTests
{
    /// <summary>
    /// The handlers store what they are given in these lists; each test clears its list before
    /// sending, so the asserts count only that test's messages.
    /// </summary>
    private static readonly List<RetTeamInviteList> s_lists = new List<RetTeamInviteList>();
    private static readonly List<uint> s_kills = new List<uint>();

    private static void OnList(RetTeamInviteList msg) { s_lists.Add(msg); }
    private static void OnKill(MsgKillCellObj msg) { lock (s_kills) s_kills.Add(msg.Id); }

    [Fact]
    public void WrittenFrameIsReadBackToItsRegisteredHandler()
    {
        MessageParse parse = new MessageParse();
        // Read finds the handler by message number, so this registration ties
        // Command.TeamInviteList to OnList.
        parse.curMessageData.RegHandle<RetTeamInviteList>((int)Command.TeamInviteList, OnList);

        // One member keeps the body small enough to go as is, while sixty members with long names
        // push it past the size limit, so both the plain and the zipped path are run.
        foreach (int members in new[] { 1, 60 })
        {
            RetTeamInviteList sent = new RetTeamInviteList();
            for (int i = 0; i < members; i++)
            {
                sent.Players.Add(new RetTeamInviteList.MemberData { Id = (ulong)i, Account = "account" + i, Name = "member name " + i, Carrer = 101, IsLeader = i == 0 });
            }
            byte[] frame = MessageParse.Write(new NetPacketSend((int)Command.TeamInviteList, sent));

            // The header is three little-endian length bytes, one compress byte, then two
            // little-endian message-number bytes. The length counts everything after the fourth
            // byte, so a 50-byte frame carries 46.
            int length = frame[0] | frame[1] << 8 | frame[2] << 16;
            byte compress = frame[3];
            int msgNo = frame[4] | frame[5] << 8;
            Assert.Equal(frame.Length - 4, length);
            Assert.Equal(members == 1 ? MessageCompressType.Unencrypted : MessageCompressType.Zip, compress);
            Assert.Equal((int)Command.TeamInviteList, msgNo);

            byte[] body = frame.Skip(6).ToArray();
            // A message number with no registered handler makes Read give back null rather than a
            // packet.
            Assert.Null(parse.Read(999, body, compress));
            s_lists.Clear();
            parse.Read(msgNo, body, compress).exce();
            RetTeamInviteList got = Assert.Single(s_lists);
            // Names, ids and leader flags match in order, so the round trip keeps the members for
            // the zipped body as well as the plain one.
            Assert.Equal(sent.Players.Select(p => p.Name + "/" + p.Id + "/" + p.IsLeader), got.Players.Select(p => p.Name + "/" + p.Id + "/" + p.IsLeader));
        }

        // A handler on an object, here a lambda's, is called on that object.
        List<RetTeamInviteList> caught = new List<RetTeamInviteList>();
        parse.curMessageData.RegHandle<RetTeamInviteList>((int)Command.TeamInviteList, msg => caught.Add(msg));
        byte[] one = MessageParse.Write(new NetPacketSend((int)Command.TeamInviteList, new RetTeamInviteList()));
        // An empty message still makes a frame whose body Read can decode; byte 3 is passed as its
        // compress flag.
        parse.Read((int)Command.TeamInviteList, one.Skip(6).ToArray(), one[3]).exce();
        Assert.Single(caught);
    }

    [Fact]
    public void TcpClientCutsFramesByLengthWhateverTheReads()
    {
        // Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        MessageParse parse = new MessageParse();
        parse.curMessageData.RegHandle<MsgKillCellObj>((int)Command.KillCellObj, OnKill);
        NetTCPClient client = new NetTCPClient(parse);
        lock (s_kills) s_kills.Clear();
        try
        {
            client.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            using (Socket server = listener.AcceptSocket())
            {
                byte[] first = Frame(1), second = Frame(2), third = Frame(3);
                server.Send(first.Concat(second).ToArray());  // two frames in one read
                Thread.Sleep(200);
                // The header is six bytes long, so these first seven bytes carry the whole header
                // and one byte of the body.
                server.Send(third, 0, 7, SocketFlags.None);   // the third in two reads, split in its body
                Thread.Sleep(200);
                server.Send(third, 7, third.Length - 7, SocketFlags.None);

                // GetRecvPacket is not public, so it is called by reflection. The loop pulls
                // packets off the client's pool and runs them on this thread until three ids
                // arrive or five seconds pass.
                MethodInfo getRecvPacket = typeof(NetPool).GetMethod("GetRecvPacket", BindingFlags.Instance | BindingFlags.NonPublic);
                Stopwatch clock = Stopwatch.StartNew();
                while (s_kills.Count < 3 && clock.ElapsedMilliseconds < 5000)
                {
                    NetPacketRecv packet = (NetPacketRecv)getRecvPacket.Invoke(client.curNetPool, null);
                    if (packet != null) packet.exce(); else Thread.Sleep(10);
                }
                // Getting ids 1, 2, 3 in order shows that neither the joined read nor the split
                // read loses or repeats a frame.
                Assert.Equal(new uint[] { 1, 2, 3 }, s_kills);
            }
        }
        finally
        {
            // Free and Stop run even when an assert throws, so neither the client nor the listener
            // outlives the test.
            client.Free();
            listener.Stop();
        }
    }

    [Fact]
    public void AReceiveFailingLateOnTheOldSocketLeavesTheNewLinkUp()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        NetTCPClient client = new NetTCPClient(new MessageParse());
        try
        {
            client.Connect("127.0.0.1", port);
            Socket old = listener.AcceptSocket();
            Thread.Sleep(200);   // the receive thread now waits on the old socket
            // The re-login drops the link before that receive has failed, and links again.
            typeof(NetTCPClient).GetField("_socket", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(client, null);
            // Just above, the private _socket field was cleared without closing the old socket, so
            // this Connect makes a second link while the receive on the old one is still waiting.
            client.Connect("127.0.0.1", port);
            using (Socket linked = listener.AcceptSocket())
            {
                Thread.Sleep(200);
                old.Close();   // the old receive fails now
                Thread.Sleep(200);
                // The link is still up after the old socket's receive has failed, so that failure
                // did not tear down the newer link.
                Assert.True(client.isConnected);
            }
        }
        finally
        {
            client.Free();
            listener.Stop();
        }
    }

    [Fact]
    public void UdpClientWaitsForABodySplitOverTwoDatagrams()
    {
        MessageParse parse = new MessageParse();
        parse.curMessageData.RegHandle<MsgKillCellObj>((int)Command.KillCellObj, OnKill);
        NetUDPClient client = new NetUDPClient(parse);
        lock (s_kills) s_kills.Clear();
        using (UdpClient server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
        {
            try
            {
                // The last argument, 7, is the conversation number; every datagram the server
                // sends starts with it as four little-endian bytes.
                client.Connect("127.0.0.1", ((IPEndPoint)server.Client.LocalEndPoint).Port, 7);
                IPEndPoint from = null;
                server.Client.ReceiveTimeout = 5000;
                // Receiving this first datagram fills in from, the client's endpoint, which both
                // replies go to. The five-second ReceiveTimeout keeps the call from blocking for
                // good.
                server.Receive(ref from);   // the heartbeat that Connect queues
                byte[] conv = { 7, 0, 0, 0 }, frame = Frame(4);
                // Four conversation bytes plus seven frame bytes make 11: the whole header and one
                // body byte. The second datagram carries the rest, 4 + frame.Length - 7 =
                // frame.Length - 3 bytes.
                server.Send(conv.Concat(frame.Take(7)).ToArray(), 11, from);
                Thread.Sleep(200);
                server.Send(conv.Concat(frame.Skip(7)).ToArray(), frame.Length - 3, from);

                MethodInfo getRecvPacket = typeof(NetPool).GetMethod("GetRecvPacket", BindingFlags.Instance | BindingFlags.NonPublic);
                Stopwatch clock = Stopwatch.StartNew();
                while (s_kills.Count < 1 && clock.ElapsedMilliseconds < 5000)
                {
                    NetPacketRecv packet = (NetPacketRecv)getRecvPacket.Invoke(client.curNetPool, null);
                    if (packet != null) packet.exce(); else Thread.Sleep(10);
                }
                // Getting exactly id 4 shows the client held the short first part until the rest
                // of the body came.
                Assert.Equal(new uint[] { 4 }, s_kills);
            }
            finally
            {
                client.Free();
            }
        }
    }

    /// <summary>
    /// Each frame is a KillCellObj message carrying the given id, so OnKill's record tells the
    /// frames apart.
    /// </summary>
    private static byte[] Frame(uint id)
    {
        return MessageParse.Write(new NetPacketSend((int)Command.KillCellObj, new MsgKillCellObj { Id = id }));
    }
}
