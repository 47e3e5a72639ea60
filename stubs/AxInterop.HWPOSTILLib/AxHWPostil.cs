// Stand-in for AxHWPOSTILLib.AxHWPostil, the ActiveX wrapper of the HWPostil document and seal control
// (a Windows document engine that is not here). Plain stand-in: it signs in, and answers that no
// document page can be inserted or saved, so the callers take their own error path.
using System.Windows.Forms;

namespace AxHWPOSTILLib
{
    public class AxHWPostil : Control
    {
        /// <summary>Signs in to the control; 0 = done.</summary>
        public int Login(string user, int mode, int rights, string password, string reserved)
        {
            return 0;
        }

        /// <summary>Inserts pages from an XML description; -1: no document engine.</summary>
        public int InsertXmlFilePage(int page, string xml, string p1, string p2, string p3, int type)
        {
            return -1;
        }

        /// <summary>Saves the document; 0: nothing saved (1 = saved).</summary>
        public int SaveTo(string path, string type, int flags)
        {
            return 0;
        }
    }
}
