// Stand-in for the old zxing C# port (com.google.zxing): the QR code writer, handed on to ZXing.Net.
using System;
using System.Collections;
using System.Collections.Generic;

namespace com.google.zxing
{
    public sealed class BarcodeFormat
    {
        public static readonly BarcodeFormat QR_CODE = new BarcodeFormat("QR_CODE");

        readonly string mName;

        BarcodeFormat(string name) { mName = name; }

        public override string ToString() { return mName; }
    }
}

namespace com.google.zxing.common
{
    // An 8-bit greyscale image as the port's writers return it: 0 is black, (sbyte)255 = -1 is white.
    public sealed class ByteMatrix
    {
        readonly sbyte[][] bytes;

        internal ByteMatrix(int width, int height)
        {
            bytes = new sbyte[height][];
            for (int y = 0; y < height; ++y) bytes[y] = new sbyte[width];
        }

        public sbyte get_Renamed(int x, int y) { return bytes[y][x]; }

        internal void set_Renamed(int x, int y, sbyte value) { bytes[y][x] = value; }
    }
}

namespace com.google.zxing.qrcode.decoder
{
    public sealed class ErrorCorrectionLevel
    {
        public static readonly ErrorCorrectionLevel H = new ErrorCorrectionLevel("H", ZXing.QrCode.Internal.ErrorCorrectionLevel.H);

        readonly string mName;
        internal readonly ZXing.QrCode.Internal.ErrorCorrectionLevel level;

        ErrorCorrectionLevel(string name, ZXing.QrCode.Internal.ErrorCorrectionLevel level)
        {
            mName = name;
            this.level = level;
        }

        public override string ToString() { return mName; }
    }
}

namespace com.google.zxing.qrcode
{
    using com.google.zxing.common;
    using com.google.zxing.qrcode.decoder;

    public sealed class QRCodeWriter
    {
        // Renders the code at width x height with a quiet zone of 4 modules. The hints (keys are the
        // project's EncodeHintType) are told apart by their value: an ErrorCorrectionLevel, or a
        // character set name.
        public ByteMatrix encode(string contents, BarcodeFormat format, int width, int height, Hashtable hints)
        {
            if (string.IsNullOrEmpty(contents)) throw new ArgumentException("Found empty contents");
            if (format != BarcodeFormat.QR_CODE) throw new ArgumentException("Can only encode QR_CODE, but got " + format);
            if (width < 0 || height < 0) throw new ArgumentException("Requested dimensions are too small: " + width + 'x' + height);

            IDictionary<ZXing.EncodeHintType, object> zhints = new Dictionary<ZXing.EncodeHintType, object>();
            if (hints != null)
            {
                foreach (DictionaryEntry e in hints)
                {
                    ErrorCorrectionLevel ecl = e.Value as ErrorCorrectionLevel;
                    if (ecl != null) zhints[ZXing.EncodeHintType.ERROR_CORRECTION] = ecl.level;
                    else if (e.Value is string) zhints[ZXing.EncodeHintType.CHARACTER_SET] = e.Value;
                }
            }

            ZXing.Common.BitMatrix bits = new ZXing.QrCode.QRCodeWriter().encode(contents, ZXing.BarcodeFormat.QR_CODE, width, height, zhints);
            ByteMatrix output = new ByteMatrix(bits.Width, bits.Height);
            for (int y = 0; y < bits.Height; ++y)
                for (int x = 0; x < bits.Width; ++x)
                    output.set_Renamed(x, y, bits[x, y] ? (sbyte)0 : unchecked((sbyte)255));
            return output;
        }
    }
}
