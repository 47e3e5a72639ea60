// Written from its callers: TorveRex.Bizlogic.Common.ZtbQingBiaoProxy / QingBiaoInfo, the bill tool hand-over that the
// area bill forms (020, 030, 050) and check forms (030, 033) name in this namespace. The work is the bill
// library's Alvorio.ZTB.QingBiao.Common.ZtbQingBiaoProxy (056): each call hands on to it.
using Q = Alvorio.ZTB.QingBiao.Common;

namespace TorveRex.Bizlogic.Common
{
    /// <summary>Result of a ZtbQingBiaoProxy call: ErrorInfo is empty when the tool did the work.</summary>
    public class QingBiaoInfo
    {
        public string Message = "";
        public string ErrorInfo = "";

        internal static QingBiaoInfo From(Q.QingBiaoInfo info)
        {
            return new QingBiaoInfo { Message = info.Message, ErrorInfo = info.ErrorInfo };
        }
    }

    public class ZtbQingBiaoProxy
    {
        private readonly Q.ZtbQingBiaoProxy proxy = new Q.ZtbQingBiaoProxy();

        public QingBiaoInfo ConvertTELLANO(string handAreaPath, string xmlPath, string smPdfFile, string coverPdfFile, string outPdf, string xmType, string biaoDuanType, string checkArea, string versionCode, string extFile, int timeout)
        {
            return QingBiaoInfo.From(proxy.ConvertTELLANO(handAreaPath, xmlPath, smPdfFile, coverPdfFile, outPdf, xmType, biaoDuanType, checkArea, versionCode, extFile, timeout));
        }

        public QingBiaoInfo ConvertTELLANO(string handAreaPath, string xmlPath, string smPdfFile, string coverPdfFile, string outPdf, string xmType, string biaoDuanType, string checkArea, string versionCode, string extFile, string reserved, int timeout)
        {
            return QingBiaoInfo.From(proxy.ConvertTELLANO(handAreaPath, xmlPath, smPdfFile, coverPdfFile, outPdf, xmType, biaoDuanType, checkArea, versionCode, extFile, reserved, timeout));
        }

        public QingBiaoInfo DoQingBiao(string handAreaPath, string zbQDXml, string tbQDXml, string pingBiaoXml, string reserved)
        {
            return QingBiaoInfo.From(proxy.DoQingBiao(handAreaPath, zbQDXml, tbQDXml, pingBiaoXml, reserved));
        }
    }
}
