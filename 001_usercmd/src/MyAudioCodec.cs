/*
 * Packs 16-bit audio samples for the ICodec interface into bytes and back, two bytes per sample in
 * BitConverter's platform byte order; the band mode is ignored in both directions.
 */
using UnityEngine;
using MoPhoGames.USpeak.Codec;

public class MyAudioCodec : ICodec
{
    public MyAudioCodec()
    {
    }

    public byte[] Encode(short[] data, BandMode mode)
    {
        // Null or empty input encodes to two zero bytes, which decode to one zero sample.
        if (null == data
            || 0 == data.Length)
        {
            return new byte[]
            {
                0,
                0
            };
        }

        byte[] bytes = new byte[data.Length * sizeof(short)];

        for (int i = 0; i < data.Length; ++i)
        {
            byte[] buffer = System.BitConverter.GetBytes(data[i]);

            bytes[i * sizeof(short)] = buffer[0];
            bytes[i * sizeof(short) + 1] = buffer[1];
        }

        return bytes;
    }

    public short[] Decode(byte[] data, BandMode mode)
    {
        // Odd-length input yields a single zero sample instead of a partial decode.
        if (0 != data.Length % 2)
        {
            return new short[]
            {
                0
            };
        }

        int length = data.Length / 2;

        short[] shorts = new short[length];

        for (int i = 0; i < length; ++i)
        {
            byte[] bytes = new byte[]
            {
                data[i * 2],
                data[i * 2 + 1]
            };

            shorts[i] = System.BitConverter.ToInt16(bytes, 0);
        }

        return shorts;
    }
}
