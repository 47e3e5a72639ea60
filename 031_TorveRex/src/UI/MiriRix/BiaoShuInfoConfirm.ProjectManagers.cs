/*
 * Joins the PMName of each chosen, non-node QyPMList row in the project file into one
 * comma-separated string.
 */
using System.Linq;
using System.Data;
using System.Windows.Forms;

using Alvorio.CtlSkin.Controls;
using TorveRex.UI.GenBiaoShu.CommForm;
using TorveRex.UI.GenBiaoShu.PreUI;
using EP_Bookmark;
using TorveRex.UI.GenBiaoShu.PreSDK;
using System.Windows.Forms.Design;
using Alvorio.ZTB.Core;

namespace TorveRex.UI.MiriRix
{
    public partial class BiaoShuInfoConfirm : TorveRex.UI.GenBiaoShu.BiaoShuInfoConfirm
    {
        private string GetXmjl()
        {
            string txt = "";
            DataView dt = TBContext.ProjectFileInfo.ExecuteDataView("select PMName from QyPMList where  IsChoose=true and IsNode=0");
            foreach (DataRowView dg in dt)
            {
                // A null PMName still adds a comma, leaving an empty entry.
                txt += dg["PMName"]?.ToString() + ",";
            }
            if (!string.IsNullOrEmpty(txt))
            {
                // Drops the trailing comma, e.g. rows A and B build "A,B," and return "A,B".
                txt = txt.Substring(0, txt.Length - 1);
                return txt;
            }

            // With no matching rows, the result is empty.
            return "";
        }
    }
}
