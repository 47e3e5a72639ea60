// TorveRex.UI (GenTouBiaoFile, continued; its checks are in GenBiaoShu.cs): what the
// areas' bid generation (019, 020, 022, 024; 029, 035, 045, 050) runs through base.: the step bar and row
// buttons, the signing and viewing of a node, the preview's table of contents and the size check. Written
// from those callers.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;

namespace TorveRex.UI.GenBiaoShu
{
    public partial class GenTouBiaoFile
    {
        /// <summary>The preview worker's result: [0] the merged PDF, [1] the notice shown with it.</summary>
        protected string[] retViewBs = new string[2];
        protected Thread vithread;
        /// <summary>The steps (generate, sign, encrypt, view, finish).</summary>
        protected Alvorio.CtlSkin.EpStepButton epStepButton = new Alvorio.CtlSkin.EpStepButton { Name = "epStepButton" };
        /// <summary>Row buttons of the node list: make the node's PDF, view it, sign it.</summary>
        protected DataGridViewButtonColumn colConvertBS = new DataGridViewButtonColumn { Name = "colConvertBS", HeaderText = "转换", Text = "转换", UseColumnTextForButtonValue = true };
        protected DataGridViewButtonColumn colViewBS = new DataGridViewButtonColumn { Name = "colViewBS", HeaderText = "查看", Text = "查看", UseColumnTextForButtonValue = true };
        protected DataGridViewButtonColumn colBSQZ = new DataGridViewButtonColumn { Name = "colBSQZ", HeaderText = "签章", Text = "签章", UseColumnTextForButtonValue = true };
        /// <summary>Which part the preview prints (JS technical, CJ economic, else all).</summary>
        protected BiaoShuManage.GenType FileTypeForPrint = BiaoShuManage.GenType.Normal;

        /// <summary>A view of row index of dv alone.</summary>
        protected DataView SingleDr2Dv(DataView dv, int index)
        {
            DataTable table = dv.Table.Clone();
            table.ImportRow(dv[index].Row);
            return table.DefaultView;
        }

        /// <summary>The two tables hold the same rows in the same order (compared in the columns of the first that the second has).</summary>
        protected bool CompareDataTable(DataTable source, DataTable target)
        {
            return TorveRex.Bizlogic.CheckBS.OtherCheckClass.CompareDataTable(source, target);
        }

        /// <summary>Signs the node's PDF (isQZ) or shows it.</summary>
        protected void TechQZ(string RealName, string DisplayType, string FileCatalog, bool isQZ)
        {
            if (isQZ)
            {
                PDFQZ(RealName, DisplayType, FileCatalog);
            }
            else
            {
                ViewPDF(RealName, DisplayType, FileCatalog);
            }
        }

        /// <summary>Shows the node's PDF.</summary>
        protected void ViewPDF(string RealName, string DisplayType, string FileCatalog)
        {
            string pdf = TBContext.ProjectFileInfo.GetPDFFile(RealName, FileCatalog);
            if (string.IsNullOrEmpty(pdf) || !File.Exists(pdf))
            {
                AlvorioWinLib.Common.MsgBox.ShowWarning("该节点还没有生成PDF文件！");
                return;
            }
            fileShowCtl1.ShowFile(pdf, false);
        }

        /// <summary>A table of contents of the list (catalog and name of each node) as a PDF for the preview.</summary>
        protected string GenDirectoryPDFFile(DataView list)
        {
            string path = TBContext.TemplateTmpPath + "目录.pdf";
            Document document = new Document(PageSize.A4);
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                PdfWriter.GetInstance(document, fs);
                document.Open();
                BaseFont bf;
                try
                {
                    bf = Alvorio.ZTB.Core.PDFGenerate.BF;
                }
                catch (Exception)
                {
                    bf = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.WINANSI, BaseFont.NOT_EMBEDDED);
                }
                document.Add(new Paragraph("目录", new Font(bf, 16)));
                foreach (DataRowView row in list)
                {
                    if (row["DisplayType"].ToString() != "-1")
                    {
                        document.Add(new Paragraph(row["FileCatalog"] + "  " + row["RealName"], new Font(bf, 11)));
                    }
                }
                document.Close();
            }
            return path;
        }

        /// <summary>The file is within the size the tool accepts (BasicDB.FileSize MB); else a warning and false.</summary>
        protected bool CheckFileSize(string file)
        {
            if (TBContext.BasicDB.FileSize > 0 && File.Exists(file) && new FileInfo(file).Length > TBContext.BasicDB.FileSize * 1024L * 1024L)
            {
                AlvorioWinLib.Common.MsgBox.ShowWarning("文件大小超过" + TBContext.BasicDB.FileSize + "M，请处理后再生成！");
                return false;
            }
            return true;
        }
    }
}
