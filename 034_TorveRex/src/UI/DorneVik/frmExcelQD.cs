/*
 * Handles importing a document under the catalog node selected in the file tree. It asks for a
 * file and refuses a name that clashes with an existing child. It then produces a PDF copy in the
 * template tmp folder, converting Excel, Word or Project files through ConvertToPDF and copying
 * PDF files as they are. Next it adds a tree node with the next free child catalog number and
 * stores both the original and the PDF in the project. Finally it makes sure a TBFiles row exists
 * for the currently open node's name and catalog.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using TorveRex.Bizlogic.Common;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic;
using System.IO;
using AlvorioWinLib.Common;
using Alvorio.Common;
using System.Configuration;

namespace TorveRex.UI.DorneVik
{
    [TorveRex.Bizlogic.TBUIAttribute("18", true)]
    public class frmExcelQD : TorveRex.UI.QDManage.frmExcelQD
    {
        protected override void tsmExport_Click(object sender, EventArgs e)
        {
            OpenFileDialog opfd = new OpenFileDialog();
            opfd.Title = "导入";
            //评标文件默认值为.pdf
            if (base.TBContext.ProjectFileInfo.CurrentProject.XMType == "6")
            {
                // Only type "6" projects pick spreadsheets in this dialog; every other type uses
                // the filter built for "*.pdf".
                opfd.Filter = "支持文件类型(*.xls,*.xlsx)|*.xls;*.xlsx";
            }
            else
            {
                opfd.Filter = SystemInfo.GetFilter("*.pdf");
            }
            if (opfd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string[] strnames = opfd.FileName.Split('\\');           
            // This takes the last path segment up to its final dot, so "C:\d\plan.v2.xlsx" becomes
            // "plan.v2". A name with no dot makes Substring throw.
            string fileName = strnames[strnames.Length - 1].Substring(0, strnames[strnames.Length - 1].LastIndexOf("."));
            //同文件夹下查询是否存在同名文件，如果有则退出，否则继续导入
            DataView dv = this.TBContext.ProjectFileInfo.ExecuteDataView("select RealName,FileCatalog from TBFiles where FileCatalog like '" + this.FileCatalog.Replace("'", "''") + ".%'");
            foreach (DataRowView rowTemp in dv)
            {
                string realName = rowTemp["RealName"].ToString();
                // The check is a substring test, so an existing child named "plan" also blocks
                // importing "plan.v2".
                if (fileName.Contains(realName))
                {
                    MsgBox.ShowInformation("文件同名，请修改后再导入！");
                    return;
                }
            }
            string fileType = opfd.FileName.Substring(opfd.FileName.LastIndexOf(".") + 1).ToLower();

            // The converted or copied PDF is written here first and saved into the project further
            // down.
            string tmpPdfFileName = this.TBContext.GetTemplatePath() + "\\tmp\\" + fileName + ".pdf";
            try
            {
                if (fileType == "xls" || fileType == "xlsx")
                {
                    Alvorio.Common.ConvertToPDF ctp = new ConvertToPDF();
                    ctp.logOutput += new ConvertToPDF.LogHandle(c_logOutput);
                    ctp.ConvertExcel2PDF(opfd.FileName, tmpPdfFileName, ConfigurationManager.AppSettings["PDFPrinterName"]);
                }
                else if (fileType == "doc" || fileType == "docx")
                {
                    ConvertToPDF ctp = new ConvertToPDF();
                    ctp.logOutput += new ConvertToPDF.LogHandle(c_logOutput);
                    ctp.ConvertWord2PDF(opfd.FileName, tmpPdfFileName, ConfigurationManager.AppSettings["PDFPrinterName"]);
                }
                else if (fileType == "mpp")
                {
                    ConvertToPDF ctp = new ConvertToPDF();
                    ctp.logOutput += new ConvertToPDF.LogHandle(c_logOutput);
                    ctp.ConvertProject2PDF(opfd.FileName, tmpPdfFileName, ConfigurationManager.AppSettings["PDFPrinterName"]);
                }
                else if (fileType == "pdf")
                {
                    File.Copy(opfd.FileName, tmpPdfFileName, true);
                }
            }
            catch (Exception ex)
            {
                // A failed conversion or copy shows its message and ends the import before any
                // tree node or record is created.
                MsgBox.ShowError(ex.Message.ToString());
                return;
            }
            // The node is added under the selected node before its catalog is known, and it gets
            // its Tag just below.
            TreeNode tnNew = this.tvwExcel.SelectedNode.Nodes.Add(fileName);
            // The maximum is a string comparison, so "X.9" ranks above "X.10". It only tells
            // whether children exist; the next number is computed numerically below.
            string MaxFileCatalog = this.TBContext.ProjectFileInfo.ExecuteToString("SELECT max(filecatalog) from tbfiles where filecatalog like '" + this.FileCatalog.Replace("'", "''") + ".%'");
            string FileCatalog_Son = "";
            if (string.IsNullOrEmpty(MaxFileCatalog))
            {
                FileCatalog_Son = this.FileCatalog + ".1";
            }
            else
            {
                // Takes the highest suffix after "FileCatalog." and adds one; for example "3.2.4" with
                // catalog "3.2" gives "3.2.5". A nested suffix such as "4.1" counts by its first
                // part.
                int newMark = 1;
                foreach (DataRowView rowCatalog in dv)
                {
                    // The suffix has to be numeric, because Int32.Parse throws FormatException on
                    // anything else, such as "3.2.a".
                    string suffix = rowCatalog["FileCatalog"].ToString().Substring(this.FileCatalog.Length + 1).Split('.')[0];
                    newMark = Math.Max(newMark, Int32.Parse(suffix) + 1);
                }
                FileCatalog_Son = this.FileCatalog + "." + newMark;
            }
            tnNew.Tag = FileCatalog_Son;

            // The original file and its PDF are stored under the same name and new child catalog.
            this.TBContext.ProjectFileInfo.SaveFile(fileName, FileCatalog_Son, opfd.FileName);
            this.TBContext.ProjectFileInfo.SavePDF(fileName, FileCatalog_Son, tmpPdfFileName);

            this.TBContext.ProjectFileInfo.DeletePDF(this.OpenNodeName, this.FileCatalog);
            int fileNum = this.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFiles where RealName='" + this.OpenNodeName.Replace("'", "''") + "' and FileCatalog='" + this.FileCatalog.Replace("'", "''") + "'");
            if (fileNum == 0)
            {
                // A TBFiles row for the open node is created, with no content, only when the count
                // shows none exists for that name and catalog.
                this.TBContext.ProjectFileInfo.SaveFileBinary(this.OpenNodeName, this.FileCatalog, null, "0");
            }
            this.tvwExcel.SelectedNode = tnNew;
            this.tvwExcel.ExpandAll();
            this.TBContext.ProjectFileInfo.DeletePDF(this.OpenNodeName, this.FileCatalog);
        }
    }
}
