/*
 * Carries the tId used to ask the GetQRCodeIsScanned path whether the QR code was scanned; a null
 * tId is left out of the query.
 */
namespace alnedor.Business.Dto
{
    /// <summary>
    /// 获取是否扫描二维码相关参数
    /// </summary>
    public class ScanStatusDto:HttpBaseModelDto
    {
        /// <summary>
        /// 网页与app通信id
        /// </summary>
        public string tId;

        public string url
        {
            get
            {
                return HttpSvcUrl.GetQRCodeIsScanned;
            }
        }


    }
}
