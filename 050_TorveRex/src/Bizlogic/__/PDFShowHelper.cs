/*
 * Decides whether a PDF type opens through the CEF path. It runs a chain of checks, each returning
 * true early: a project-wide setting, then the electronic-seal, CA and H5 types, then the
 * network-mode switches of the two editions. Anything else returns false.
 */
using TorveRex.Bizlogic.@global;
using System;
using System.Linq;

namespace TorveRex.Bizlogic.伊犁
{
    public class PDFShowHelper : Common.PDFShowHelper
    {
        public override bool IsCefPdfType(string currentPdfType)
        {
            // This first check ignores currentPdfType, so when both flags hold, every type opens
            // through CEF.
            if (BasicDB.Instance.IsZhongZhaoProject && BasicDB.Instance.BZT_PdfOpenType == "99")
            {
                // 标准投标文件HTML页面+PDF打印效果
                return true;
            }
            else if (currentPdfType.Equals(TBContext.Instance.EMPCAType) 
                || currentPdfType.Equals(TBContext.Instance.EMPPdfType) 
                || H5PdfTypeList.Contains(currentPdfType))
            {
                // 1、电子印章在线盖章使用PDF以及CA专用的PDF打开方式
                // 2、H5版本也需要用到这种方式
                return true;
            }
            else if ((currentPdfType.Equals(BasicDB.Instance.OrgPdfOpenType) && BasicDB.Instance.OrgIWebNetMode)
                || (currentPdfType.Equals(BasicDB.Instance.BZT_PdfOpenType) && BasicDB.Instance.BZT_IWebNetMode))
            {
                // 招标版和投标版有控制网络开关，网络版需要打开CEF
                return true;
            }
            return false;
        }
    }
}
