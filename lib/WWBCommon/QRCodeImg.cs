// QRCodeProvider.QRCodeImg: the own QR/barcode helper that 076 and 082 call; no part holds it.
// Written from its callers over the served ZXing.Net package. The code type is a ZXing BarcodeFormat name
// (QR_CODE when empty or unknown).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using ZXing;
using ZXing.Common;

namespace QRCodeProvider
{
    public class QRCodeImg
    {
        private static BarcodeFormat ToFormat(string sType)
        {
            BarcodeFormat f;
            if (!string.IsNullOrEmpty(sType) && Enum.TryParse(sType, true, out f))
                return f;
            return BarcodeFormat.QR_CODE;
        }

        /// 生成条形码/二维码 PNG 文件
        public bool CreateTwoDimensionalCodeImg(string sType, string sData, string fnPNG)
        {
            try
            {
                BarcodeWriter writer = new BarcodeWriter();
                writer.Format = ToFormat(sType);
                writer.Options = new EncodingOptions { Width = 300, Height = 300, Margin = 1 };
                writer.Options.Hints[EncodeHintType.CHARACTER_SET] = "UTF-8";
                using (Bitmap bmp = writer.Write(sData))
                    bmp.Save(fnPNG, ImageFormat.Png);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// 从条形码/二维码图片中读出类型和数据
        public bool GetDataFromTowDimensionalCodeImg(out string sType, out string sData, string fnPNG)
        {
            sType = null;
            sData = null;
            try
            {
                using (Bitmap bmp = new Bitmap(fnPNG))
                {
                    BarcodeReader reader = new BarcodeReader();
                    reader.Options.CharacterSet = "UTF-8";
                    Result r = reader.Decode(bmp);
                    if (r == null)
                        return false;
                    sType = r.BarcodeFormat.ToString();
                    sData = r.Text;
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
