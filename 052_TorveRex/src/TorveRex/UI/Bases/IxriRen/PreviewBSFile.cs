// TorveRex.UI.GenBiaoShu: the bid-file preview (node form "-206"), the base of 061's
// IxriRen.PreviewBSFile, written from that caller. It is the generation form's preview (ViewBSFile, retViewBs,
// FileTypeForPrint, the table of contents) run when the node opens, with the entry filter the areas override.
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TorveRex.Bizlogic.@global;

namespace TorveRex.UI.GenBiaoShu
{
    public class PreviewBSFile : GenTouBiaoFile
    {
        protected Label lblViewTip = new Label { Name = "lblViewTip", Dock = DockStyle.Top, Height = 24 };

        public PreviewBSFile()
        {
            mainPanel.Controls.Add(lblViewTip);
        }

        /// <summary>True leaves the entry out of a preview of the given kind (the base keeps every entry).</summary>
        public virtual bool TBFileNodeFilter(BiaoShuManage.GenType genType, DataRowView drv)
        {
            return false;
        }

        /// <summary>The table of contents of the entries the filter keeps for the kind printed.</summary>
        protected string GenDirectoryPDFFile(DataView dv, BiaoShuManage.GenType genType)
        {
            DataTable kept = dv.Table.Clone();
            foreach (DataRowView drv in dv)
            {
                if (!TBFileNodeFilter(genType, drv))
                {
                    kept.ImportRow(drv.Row);
                }
            }
            return GenDirectoryPDFFile(kept.DefaultView);
        }

        /// <summary>The signed files carry more than one kind of signature (their merge cannot keep them all).</summary>
        protected virtual bool MixedSignature()
        {
            HashSet<string> types = new HashSet<string>();
            DataView signed = TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFiles where IsQianZhang=1");
            if (!signed.Table.Columns.Contains("SignatureType"))
            {
                return false;
            }
            foreach (DataRowView row in signed)
            {
                if (!string.IsNullOrEmpty(row["SignatureType"].ToString()))
                {
                    types.Add(row["SignatureType"].ToString());
                }
            }
            return types.Count > 1;
        }

        /// <summary>Builds the preview when the node opens and shows it with its notice.</summary>
        public override void ShowLoad()
        {
            retViewBs = new string[2];
            ViewBSFile();
            lblViewTip.Text = retViewBs[1] ?? "";
            if (!string.IsNullOrEmpty(retViewBs[0]) && File.Exists(retViewBs[0]))
            {
                fileShowCtl1.ShowFile(retViewBs[0], false);
            }
        }
    }
}
