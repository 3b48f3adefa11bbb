// Stand-in for USpeak (MoPhoGames): the codec interface and a Speex codec replaced by plain 16-bit PCM (lossless).

namespace MoPhoGames.USpeak.Codec
{
    public enum BandMode
    {
        Narrow,
        Wide,
    }

    public interface ICodec
    {
        byte[] Encode(short[] data, BandMode mode);
        short[] Decode(byte[] data, BandMode mode);
    }

    // Each sample is written as two little-endian bytes, so decoding gives back the exact samples.
    public class SpeexCodec : ICodec
    {
        public byte[] Encode(short[] data, BandMode mode)
        {
            if (data == null) return new byte[0];
            byte[] bytes = new byte[data.Length * 2];
            for (int i = 0; i < data.Length; ++i)
            {
                bytes[i * 2] = (byte)data[i];
                bytes[i * 2 + 1] = (byte)(data[i] >> 8);
            }
            return bytes;
        }

        public short[] Decode(byte[] data, BandMode mode)
        {
            if (data == null) return new short[0];
            short[] samples = new short[data.Length / 2];
            for (int i = 0; i < samples.Length; ++i)
                samples[i] = (short)(data[i * 2] | (data[i * 2 + 1] << 8));
            return samples;
        }
    }
}

// USpeak's other namespaces, which MicPhoneCenterPlugins imports and calls nothing from. A namespace reaches
// another assembly only through a type, so each holds an internal marker.
namespace MoPhoGames.USpeak.Core { internal static class NamespaceMarker { } }
namespace MoPhoGames.USpeak.Interface { internal static class NamespaceMarker { } }
namespace MoPhoGames.USpeak.Transports { internal static class NamespaceMarker { } }
