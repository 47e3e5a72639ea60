using System.IO;

namespace Alvorio.ZTB.QingBiao.Common
{
    /// <summary>
    /// Hands a check or conversion over to the area tool installed at the hand-over path
    /// (context.QDHandAreaPath). That tool is an outside program not in the repo: each call
    /// answers with ErrorInfo saying the tool is not available, which the callers log and raise.
    /// </summary>
    public class ZtbQingBiaoProxy
    {
        public QingBiaoInfo CheckQDXSD(string handAreaPath, string xmlFilePath, string versionCode)
        {
            return NotAvailable(handAreaPath);
        }

        public QingBiaoInfo ConvertTELLANO(string handAreaPath, string xmlPath, string smPdfFile, string coverPdfFile, string outPdf, string xmType, string biaoDuanType, string checkArea, string versionCode, string extFile, int timeout)
        {
            return NotAvailable(handAreaPath);
        }

        public QingBiaoInfo ConvertTELLANO(string handAreaPath, string xmlPath, string caFilePath, string certPath, string certPassword, string pickupPath, string xsdPath, string checkArea, string versionCode, string extFile, string reserved, int timeout)
        {
            return NotAvailable(handAreaPath);
        }

        public QingBiaoInfo DoQingBiao(string handAreaPath, string zbQDXml, string tbQDXml, string pingBiaoXml, string reserved)
        {
            return NotAvailable(handAreaPath);
        }

        private static QingBiaoInfo NotAvailable(string handAreaPath)
        {
            return new QingBiaoInfo { ErrorInfo = "area tool not available: " + Path.Combine(handAreaPath ?? "", "") };
        }
    }
}
