/*
 * Builds the preview PDF for one part of the bid. The list form registered under "-100" supplies
 * and checks the file list, the selected PDFs plus any scan PDF are described in a <files> string,
 * and MergePdfFiles merges them into temp before frmViewPDF shows the result. Merge errors are
 * shown instead of the preview.
 */
using System;
using System.Data;
using System.IO;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using LorroLin;
using TorveRex.UI.GenBiaoShu;
using static TorveRex.Bizlogic.@global.BiaoShuManage;

namespace TorveRex.UI.万华.GenBiaoShu
{
    /// <summary>
    /// 投标文件上传相关操作
    /// </summary>
    public class TBFileUploadSXF : global::TorveRex.UI.GenBiaoShu.TBFileUploadSXF
    {

        protected override void PrintFile(string temp, GenType FileType)
        {
            string labinfo = "此处预览将不会显示图纸文件，不会影响正常投标。";
            // Stale output at temp is removed before the merge writes there.
            if (File.Exists(temp))
            {
                File.Delete(temp);
            }
            GenTouBiaoFile form = Activator.CreateInstance(TBContext.FormTypelst["-100"]) as GenTouBiaoFile;
            form.TBContext = this.TBContext;

            DataView dv = form.GetListData();
            // A failed Check1 or Check2 ends the method without building or showing a preview.
            if (!form.Check1(dv))
            {
                return;
            }
            if (!form.Check2(dv))
            {
                return;
            }
            string scanPdfPath = form.GenScanFilePDF();

            string fileStr = "<files>";
            int i = 0;
            for (; i < dv.Count; i++)
            {
                // TechGen keeps rows with DisplayType -1 or FileLX 9 or 7; CommerceGen keeps
                // DisplayType -1 rows and every other row except FileLX 9 and 7; any other type
                // keeps all rows.
                if (FileType == GenType.TechGen && dv[i]["DisplayType"].ToString() != "-1" && dv[i]["FileLX"].ToString() != "9" && dv[i]["FileLX"].ToString() != "7")
                    continue;
                if (FileType == GenType.CommerceGen && dv[i]["DisplayType"].ToString() != "-1" && (dv[i]["FileLX"].ToString() == "9" || dv[i]["FileLX"].ToString() == "7"))
                    continue;
                // A PDF already under FileTemp\tmp is used first; otherwise the project supplies
                // it through GetPDFFile.
                string filepath = System.Windows.Forms.Application.StartupPath + @"\FileTemp\tmp\" + dv[i]["RealName"]?.ToString() + ".pdf";
                if (!File.Exists(filepath))
                {
                    filepath = TBContext.ProjectFileInfo.GetPDFFile(dv[i]["RealName"].ToString(), dv[i]["FileCatalog"].ToString());
                }

                // The id is the row's index in the list, so skipped rows leave gaps, and the scan
                // entry gets the list's count as its id.
                fileStr += "<file id='" + i + "' bname='" + dv[i]["RealName"]?.ToString() + "'>" + filepath + "</file>";
            }
            if (File.Exists(scanPdfPath))
            {
                fileStr += "<file id='" + i + "' bname='扫描件打印'>" + scanPdfPath + "</file>";
            }

            fileStr += "</files>";

            string strRe = MergePdfFiles.MergePDFWidhQZandLog(temp, fileStr, false, true, "", "");
            // A non-empty result is an error text from the merge, shown instead of the preview.
            if (!string.IsNullOrEmpty(strRe))
            {
                MsgBoxA.ShowError(strRe);
            }
            else
            {
                labinfo = "此处预览将不会显示图纸文件，不会影响正常投标。";
                frmViewPDF frm = new frmViewPDF();
                frm.FilePath = temp;
                frm.LabInfo = labinfo;
                frm.TBContext = this.TBContext;
                frm.ShowDialog();
            }
        }
    }
}
