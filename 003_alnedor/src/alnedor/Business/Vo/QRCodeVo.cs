/*
 * QR code response: ScanQRHelper keys later requests on tid and draws either content or the base64
 * image.
 */
namespace alnedor.Business.Vo
{
    public class QRCodeVo :HttpBaseModelVo
    {
        public string tid;

        public string pid;

        public string content;

        public string qrCodeImageBase64;
    }
}
