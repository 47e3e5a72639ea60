// TorveRex.UI.GenBiaoShu: the members of GenTouBiaoFile that the area forms use
// around the seals (020, 035 and 061 GenTouBiaoFile/SignTouBiaoFile). Written from those callers: two
// document panes that count a PDF's seals, each for its viewer type (the area picks the one whose
// AlvorioPDFControl1.ControlType is the viewer type in use); whether the signed files all carry one
// viewer type that the merged preview can show (as 033's TBFileUpload decides it); the grid is shown
// again after a seal was placed or removed in a signing window.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Component;

namespace TorveRex.UI.GenBiaoShu
{
    public partial class GenTouBiaoFile
    {
        protected FileShowCtl basepdf1 = new FileShowCtl { Name = "basepdf1", Visible = false };
        protected FileShowCtl basepdf2 = new FileShowCtl { Name = "basepdf2", Visible = false };

        /// <summary>True when the signed files (the technical part by its PDFs) carry exactly one viewer type and MergePdfFiles.IsXSPDF takes it.</summary>
        protected bool ExistEMPSignType()
        {
            HashSet<string> types = new HashSet<string>();
            foreach (DataRowView file in TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFiles where IsQianZhang=1"))
            {
                DataView form = TBContext.ProjectFileInfo.ExecuteDataView("select DisplayType from TBFileForm where FileCatalog=@FileCatalog", new { FileCatalog = file["FileCatalog"].ToString() });
                if (form.Count > 0 && form[0]["DisplayType"].ToString() == "1")
                {
                    foreach (DataRowView tech in TBContext.ProjectFileInfo.ExecuteDataView("select * from TechPDFFile where FileType='1'"))
                    {
                        types.Add(tech.Row.Table.Columns.Contains("SignatureType") ? tech["SignatureType"].ToString() : "");
                    }
                }
                else
                {
                    types.Add(file["SignatureType"].ToString());
                }
            }
            if (types.Count != 1)
            {
                return false;
            }
            foreach (string type in types)
            {
                return MergePdfFiles.IsXSPDF(type);
            }
            return false;
        }

        protected virtual void cvrtFrm_AfterSign(object sender, EventArgs e)
        {
            ShowDataView();
        }

        protected virtual void cvrtFrm_AfterDelSign(object sender, EventArgs e)
        {
            ShowDataView();
        }
    }
}
