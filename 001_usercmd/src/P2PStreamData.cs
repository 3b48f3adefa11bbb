// Data that reads itself from a P2PReadStream and writes itself to a P2PWriteStream (P2PMicInfo).
public interface P2PStreamData
{
    void Read(P2PReadStream stream);
    void Write(P2PWriteStream stream);
}
