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
        public enum ENCODE_MODE { BYTE }

        public enum ERROR_CORRECTION { M }

        public ENCODE_MODE QRCodeEncodeMode { get; set; } = ENCODE_MODE.BYTE;
        public int QRCodeScale { get; set; } = 4;
        /// <summary>Symbol version 1-40; 0 picks the smallest that fits.</summary>
        public int QRCodeVersion { get; set; } = 7;
        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; } = ERROR_CORRECTION.M;

        /// <summary>The text goes as UTF-8.</summary>
        public Bitmap Encode(string content)
        {
            var hints = new Dictionary<EncodeHintType, object>();
            hints[EncodeHintType.CHARACTER_SET] = Encoding.UTF8.WebName;
            hints[EncodeHintType.ERROR_CORRECTION] = ErrorCorrectionLevel.M;
            hints[EncodeHintType.MARGIN] = 4;
            if (QRCodeVersion > 0)
            {
                hints[EncodeHintType.QR_VERSION] = QRCodeVersion;
            }
            BitMatrix m = new QRCodeWriter().encode(content, BarcodeFormat.QR_CODE, 0, 0, hints);
            int scale = QRCodeScale < 1 ? 1 : QRCodeScale;
            Bitmap bmp = new Bitmap(m.Width * scale, m.Height * scale);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Brush fore = new SolidBrush(Color.Black))
            {
                g.Clear(Color.White);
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
    }
}
