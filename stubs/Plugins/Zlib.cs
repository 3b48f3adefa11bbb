// Stand-in for zlib.net (ComponentAce): ZOutputStream/ZInputStream writing and reading the zlib format (header, deflate, Adler-32) on System.IO.Compression.
using System;
using System.IO;
using System.IO.Compression;

namespace zlib
{
    public sealed class zlibConst
    {
        public const int Z_DEFAULT_COMPRESSION = -1;
    }

    sealed class Adler32
    {
        const uint Base = 65521;
        uint a = 1, b = 0;

        public uint Value { get { return (b << 16) | a; } }

        public void Update(byte[] buf, int offset, int count)
        {
            for (int i = offset; i < offset + count; ++i)
            {
                a = (a + buf[i]) % Base;
                b = (b + a) % Base;
            }
        }
    }

    // Compresses what is written into the stream given; finish() writes the end of the zlib stream,
    // Close() finishes and closes the underlying stream.
    public class ZOutputStream
    {
        Stream mOut;
        DeflateStream mDeflate;
        readonly Adler32 mAdler = new Adler32();
        bool mFinished = false;

        public ZOutputStream(Stream output, int level)
        {
            if (level < -1 || level > 9) throw new ArgumentOutOfRangeException("level");
            mOut = output;
            // FLEVEL: 0 fastest, 1 fast, 2 default, 3 best; FCHECK makes the header a multiple of 31.
            int flevel = level == -1 || level == 6 ? 2 : (level < 2 ? 0 : (level < 6 ? 1 : 3));
            int cmf = 0x78;
            int flg = flevel << 6;
            flg += 31 - ((cmf << 8) + flg) % 31;
            mOut.WriteByte((byte)cmf);
            mOut.WriteByte((byte)flg);
            // Only three .NET levels exist: 0 stores, 1 to 3 are fastest, and 4 to 9 or -1 are
            // optimal. zlib.net tunes each level on its own, so the bytes differ even though they
            // inflate alike.
            CompressionLevel cl = level == 0 ? CompressionLevel.NoCompression
                : (level >= 1 && level <= 3 ? CompressionLevel.Fastest : CompressionLevel.Optimal);
            mDeflate = new DeflateStream(mOut, cl, true);
        }

        public void Write(byte[] b, int off, int len)
        {
            if (mFinished) throw new InvalidOperationException("stream finished");
            if (len == 0) return;
            mAdler.Update(b, off, len);
            mDeflate.Write(b, off, len);
        }

        public void finish()
        {
            if (mFinished) return;
            mFinished = true;
            mDeflate.Dispose();
            uint adler = mAdler.Value;
            mOut.WriteByte((byte)(adler >> 24));
            mOut.WriteByte((byte)(adler >> 16));
            mOut.WriteByte((byte)(adler >> 8));
            mOut.WriteByte((byte)adler);
            mOut.Flush();
        }

        public void Close()
        {
            if (mOut == null) return;
            try { finish(); }
            finally
            {
                mOut.Close();
                mOut = null;
            }
        }
    }

    // Inflates a zlib stream read from the stream given; read() returns -1 at the end, as zlib.net does.
    public class ZInputStream
    {
        readonly Stream mIn;
        DeflateStream mInflate;

        public ZInputStream(Stream input)
        {
            mIn = input;
        }

        public int read(byte[] b, int off, int len)
        {
            if (len == 0) return 0;
            if (mInflate == null)
            {
                int cmf = mIn.ReadByte();
                int flg = mIn.ReadByte();
                if (cmf < 0 || flg < 0) return -1;
                if ((cmf & 0x0F) != 8 || (cmf >> 4) > 7) throw new IOException("unknown compression method");
                if (((cmf << 8) + flg) % 31 != 0) throw new IOException("incorrect header check");
                if ((flg & 0x20) != 0) throw new IOException("need dictionary");
                // The Adler-32 after the deflate data is never read or checked here, while zlib
                // reports a mismatch as an incorrect data check.
                mInflate = new DeflateStream(mIn, CompressionMode.Decompress, true);
            }
            int n = mInflate.Read(b, off, len);
            return n > 0 ? n : -1;
        }
    }
}
