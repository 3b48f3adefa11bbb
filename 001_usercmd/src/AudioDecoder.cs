/*
 * Turns float audio samples into compact byte packets and back. Compression scales samples to
 * 16-bit, runs them through the chosen codec at the chosen band mode, then deflates the result
 * with zlib, and decompression undoes these steps in reverse. Create picks the codec and mode
 * pair, and both ends of a stream need the same pair to decode each other's bytes. The two static
 * lists are scratch buffers shared by every instance and are cleared at the start of each call.
 */
using System.Collections.Generic;
using MoPhoGames.USpeak.Codec;

/// <summary>
/// 声音编解码处理
/// </summary>
public class AudioDecoder
{
    /// <summary>
    /// 编解码
    /// </summary>
    public ICodec Codec;

    public BandMode Mode = BandMode.Wide;


    /// <summary>
    /// 创建一个语音解码器和编码器
    /// </summary>
    /// <param name="isNew"></param>
    /// <returns></returns>
    public static AudioDecoder Create(bool isNew)
    {
        if (isNew)
        {
            return new AudioDecoder()
            {
                Codec = new SpeexCodec(),
                Mode = BandMode.Wide,
            };
        }

        AudioDecoder d = new AudioDecoder();
        d.Codec = new MyAudioCodec();
        d.Mode = BandMode.Narrow;

        return d;
    }

    /// <summary>
    /// 语音压缩空间占用
    /// </summary>
    /// <param name="samples"></param>
    /// <returns></returns>
    static List<byte> data = new List<byte>();
    /// <summary>
    /// The codec output is copied into the shared static list and then compressed, so the caller
    /// receives a new array rather than the list.
    /// </summary>
    public byte[] CompressAudioData(float[] samples)
    {
        data.Clear();

        short[] array = FloatsToShorts(samples);
        byte[] encode = null;
        encode = Codec.Encode(array, Mode);
        data.AddRange(encode);
        
        return zip(data.ToArray());
    }

    /// <summary>
    /// 语音解压
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    static List<short> tmp = new List<short>();
    public float[] DecompressAudioData(byte[] data)
    {
        if (data == null || data.Length ==0)
        {
            // Null or empty input yields one silent sample instead of an empty array.
            return new float[1];
        }
        byte[] d = unzip(data);
        short[] array = null;
        array = Codec.Decode(d, Mode);
        tmp.Clear();
        tmp.AddRange(array);

        return ShortsToFloats(tmp.ToArray());
    }

    static byte[] zip(byte[] datas)
    {
        var ms = new System.IO.MemoryStream();
        zlib.ZOutputStream outZStream = new zlib.ZOutputStream(ms, zlib.zlibConst.Z_DEFAULT_COMPRESSION);
        outZStream.Write(datas, 0, datas.Length);
        outZStream.finish();
        outZStream.Close();
        return ms.ToArray();
    }

    /// <summary>
    /// Reads 4096-byte chunks until read returns zero or less, and keeps only the first length
    /// bytes of each chunk, because the rest of the buffer still holds bytes from an earlier read.
    /// </summary>
    static byte[] unzip(byte[] datas)
    {
        var ms = new System.IO.MemoryStream(datas);
        zlib.ZInputStream stream = new zlib.ZInputStream(ms);
        List<byte> bytes = new List<byte>();
        byte[] buffer = new byte[4096];
        int length = 0;
        List<byte> subBytes = new List<byte>();
        while ((length = stream.read(buffer, 0, 4096)) > 0)
        {
            subBytes.AddRange(buffer);
            bytes.AddRange(subBytes.GetRange(0, length));
            subBytes.Clear();
        }
        return bytes.ToArray();
    }

    static short[] FloatsToShorts(float[] samples)
    {
        short[] array = new short[samples.Length];
        for (int i = 0; i < samples.Length; i++)
        {
            // Maps -1..1 to -32767..32767 and truncates toward zero, so 0.5 gives 16383.5, which
            // is stored as 16383.
            array[i] = (short)(samples[i] * 32767f);
        }
        return array;
    }

    static float[] ShortsToFloats(short[] data)
    {
        float[] array = new float[data.Length];
        for (int i = 0; i < array.Length; i++)
        {
            // Division maps back to about -1..1, and -32768 gives slightly below -1, which is
            // clamped to -1.
            array[i] = UnityEngine.Mathf.Clamp(data[i] / 32767f, -1f, 1f);
        }
        return array;
    }

}
