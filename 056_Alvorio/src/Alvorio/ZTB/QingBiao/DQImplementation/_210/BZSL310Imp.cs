/*
 * Two area-"210" import checkers are chosen by area name. Each returns a version-mismatch message
 * when the exported file decodes to empty text and an empty string otherwise. They differ only in
 * the decoder: CheckHashQD's static fifth-generation read in mode 1, or a CheckHashSL instance in
 * mode 2.
 */
using System.Windows.Forms;
using Alvorio.ZTB.QingBiao.Common;

namespace Alvorio.ZTB.QingBiao.DQImplementation._210
{
    /// <summary>
    /// Area "210" selects one of two checkers by area name. This one handles RenvoNoNew.
    /// </summary>
    [AreaIdent("210", "RenvoNoNew", "", "3", "", "")]
    internal class BZSL305Imp : QDCommon
    {
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            if (string.IsNullOrEmpty(CheckHashQD.GetXmlFromFileNew(XMLPath, 1, CheckHashQD.EncryptGeneration.Fifth)))
                return "清标导出文件和工具版本不一致，请重新导出！";
            return "";
        }
    }
    [AreaIdent("210", "DQHNGGZY", "", "3", "", "")]
    internal class BZSL30Imp : QDCommon
    {
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
            CheckHashSL cp = new CheckHashSL();
            if (string.IsNullOrEmpty(cp.GetXmlFromFile(XMLPath, 2)))
                return "清标导出文件和工具版本不一致，请重新导出！";
            return "";
        }
    }
}
