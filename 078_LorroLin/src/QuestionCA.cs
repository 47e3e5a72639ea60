// Own code of LorroLin written for the build: QuestionCA, the CA help the signing windows open from their "CA帮助"
// link (023's SignfrmViewPDF, 081's BatchSignPDF). Written from those callers and 035's M_Question
// runner, which shows the area's guide the same way: the PDF "CA操作说明.pdf" (name chosen) of the
// area's folder, else of the program folder, in frmViewPDF.
using System.IO;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.global;

namespace LorroLin
{
    public class QuestionCA : IRunner
    {
        public TBContext TBContext { get; set; }

        public void RunModule(params object[] parameters)
        {
            string path = Path.Combine(Path.Combine(Application.StartupPath, TBContext.Area ?? ""), "CA操作说明.pdf");
            if (!File.Exists(path))
            {
                path = Path.Combine(Application.StartupPath, "CA操作说明.pdf");
            }
            frmViewPDF help = new frmViewPDF { FilePath = path, IsCopyNew = false, TBContext = TBContext, Text = "CA帮助" };
            help.lblPrompt.Visible = false;
            help.lblCAhelp.Visible = false;
            help.Show();
        }
    }
}
