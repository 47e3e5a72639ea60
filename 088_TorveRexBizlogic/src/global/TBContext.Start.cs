// Written for TorveRex.Bizlogic: TBContext members the start-up window (001 frmScreen) and
// 080's Program.Install call. GenControlHtml is 025's ProjectFileInfo.GenControlHtml (the same
// job, there on the project) joined here.
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TorveRex.Bizlogic.Common;

namespace TorveRex.Bizlogic.@global
{
    public partial class TBContext
    {
        TalmeLiaContext m_TalmeLiaContext;

        /// <summary>Link to the companion assistant program.</summary>
        public TalmeLiaContext TalmeLiaContext
        {
            get { return m_TalmeLiaContext ?? (m_TalmeLiaContext = new TalmeLiaContext()); }
            set { m_TalmeLiaContext = value; }
        }

        /// <summary>
        /// Writes EpHtml\ControlPage.html (the page hosting the signing/PDF control) with the PDF
        /// control's event scripts of the configured viewer types (PdfOpenType, BZT_PdfOpenType).
        /// </summary>
        public void GenControlHtml()
        {
            string path = Application.StartupPath + "\\EpHtml\\ControlPage.html";
            FileOpi.Delete(path);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            string str = global::TorveRex.Bizlogic.Properties.Resources.ControlPage;
            string HTMLStr = global::TorveRex.Bizlogic.Properties.Resources.GetPdfScript("PDF" + BasicDB.Instance.PdfOpenType);
            HTMLStr = HTMLStr + global::TorveRex.Bizlogic.Properties.Resources.GetPdfScript("PDF" + BasicDB.Instance.BZT_PdfOpenType);
            str = new Regex("<script language=\"javascript\" for=\"PDFCtr_obj\" event[\\s\\S]*?</script>", RegexOptions.IgnoreCase).Replace(str, HTMLStr);
            File.WriteAllText(path, str, Encoding.UTF8);
        }
    }
}
