using System;


using com.google.zxing;

namespace com.google.zxing
{
    /// <summary> These are a set of hints that you may pass to Writers to specify their behavior.
    /// 
    /// </summary>
    sealed public class EncodeHintType
    {

        /// <summary>
        /// Specifies what degree of error correction to use, for example in QR Codes.
        /// Type depends on the encoder. For example for QR codes it's type
        /// @link{com.google.zxing.qrcode.decoder.ErrorCorrectionLevel ErrorCorrectionLevel}.
        /// </summary>
        public static readonly EncodeHintType ERROR_CORRECTION = new EncodeHintType();

        /// <summary>
        /// Specifies what character encoding to use where applicable.
        /// type String
        /// </summary>
        public static readonly EncodeHintType CHARACTER_SET = new EncodeHintType();

        private EncodeHintType()
        {
        }
    }
}
