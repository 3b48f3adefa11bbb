// Stand-in for Snappy (SnappyCompressor/SnappyDecompressor): raw Snappy blocks, handed on to Snappier.
using System;
using Snappier;

public class SnappyCompressor
{
    public int MaxCompressedLength(int sourceLength)
    {
        return Snappy.GetMaxCompressedLength(sourceLength);
    }

    // Compresses src[offset, offset + length) into dst and returns the compressed length.
    public int Compress(byte[] uncompressed, int uncompressedOffset, int uncompressedLength, byte[] compressed)
    {
        return Snappy.Compress(new ReadOnlySpan<byte>(uncompressed, uncompressedOffset, uncompressedLength), new Span<byte>(compressed));
    }
}

public class SnappyDecompressor
{
    public byte[] Decompress(byte[] compressed, int compressedOffset, int compressedSize)
    {
        return Snappy.DecompressToArray(new ReadOnlySpan<byte>(compressed, compressedOffset, compressedSize));
    }
}
