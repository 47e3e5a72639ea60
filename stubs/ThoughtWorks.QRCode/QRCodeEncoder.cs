// Stand-in for ThoughtWorks.QRCode.Codec.QRCodeEncoder (not served): encodes text as a QR code
// bitmap through ZXing.Net, QRCodeScale pixels per module, with a 4-module quiet zone.
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;
using ZXing.QrCode.Internal;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { ALPHA_NUMERIC, NUMERIC, BYTE }

        public enum ERROR_CORRECTION { L, M, Q, H }

        public ENCODE_MODE QRCodeEncodeMode { get; set; } = ENCODE_MODE.BYTE;
        public int QRCodeScale { get; set; } = 4;
        /// <summary>Symbol version 1-40; 0 picks the smallest that fits.</summary>
        public int QRCodeVersion { get; set; } = 7;
        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; } = ERROR_CORRECTION.M;
        public Color QRCodeBackgroundColor { get; set; } = Color.White;
        public Color QRCodeForegroundColor { get; set; } = Color.Black;

        public Bitmap Encode(string content)
        {
            return Encode(content, Encoding.UTF8);
        }

        public Bitmap Encode(string content, Encoding encoding)
        {
            var hints = new Dictionary<EncodeHintType, object>();
            hints[EncodeHintType.CHARACTER_SET] = encoding.WebName;
            hints[EncodeHintType.ERROR_CORRECTION] = ToLevel(QRCodeErrorCorrect);
            hints[EncodeHintType.MARGIN] = 4;
            if (QRCodeVersion > 0)
            {
                hints[EncodeHintType.QR_VERSION] = QRCodeVersion;
            }
            BitMatrix m = new QRCodeWriter().encode(content, BarcodeFormat.QR_CODE, 0, 0, hints);
            int scale = QRCodeScale < 1 ? 1 : QRCodeScale;
            Bitmap bmp = new Bitmap(m.Width * scale, m.Height * scale);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Brush fore = new SolidBrush(QRCodeForegroundColor))
            {
                g.Clear(QRCodeBackgroundColor);
                for (int y = 0; y < m.Height; y++)
                {
                    for (int x = 0; x < m.Width; x++)
                    {
                        if (m[x, y])
                        {
                            g.FillRectangle(fore, x * scale, y * scale, scale, scale);
                        }
                    }
                }
            }
            return bmp;
        }

        static ErrorCorrectionLevel ToLevel(ERROR_CORRECTION e)
        {
            switch (e)
            {
                case ERROR_CORRECTION.L: return ErrorCorrectionLevel.L;
                case ERROR_CORRECTION.Q: return ErrorCorrectionLevel.Q;
                case ERROR_CORRECTION.H: return ErrorCorrectionLevel.H;
                default: return ErrorCorrectionLevel.M;
            }
        }
    }
}
