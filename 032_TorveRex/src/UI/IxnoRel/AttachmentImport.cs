/*
 * Handles the attachment import button. A chosen file is checked against the configured count,
 * file name, archive format, PDF password, per-type size and total size rules, then copied under
 * the template attachment folder and recorded in the Attachment table. Each failed check shows a
 * message and returns before anything is copied or inserted. The limits come from
 * TBContext.BasicDB and GetAttachmentConfig, and a blank AttachmentNum or AttachmentFileTotalSize
 * skips that check.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using TorveRex.UI.WordShow;
using TalreNex.Controls;
using TorveRex.Bizlogic.Common;
using Alvorio.ZTB.QingBiao;
using DSkin;
using NorvoBex;
using System.Data;
using Alvorio.Data;
using System.IO;
using Alvorio;
using static TorveRex.Bizlogic.Golobal;
using System.Globalization;
using TorveRex.Bizlogic;
using AlvorioWinLib.Common;
using Newtonsoft.Json;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TorveRex.UI.IxnoRel
{
    using ComFunction = TorveRex.Bizlogic.ComFunction;
    [TBUIAttribute("-109", true)]
    public class AttachmentImport : global::TorveRex.UI.WordShow.AttachmentImport
    {
        
        public override void btnImport_Click(object sender, EventArgs e)
        {

            if (!string.IsNullOrEmpty(TBContext.BasicDB.AttachmentNum))
            {
                // The count is scoped to the current OpenNodeName, FileCatalog and NodeName, with
                // a null OpenNodeName or FileCatalog passed as an empty string, the same form the
                // insert below stores. AttachmentNum must parse as an integer or Convert.ToInt32
                // throws.
                int count = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from Attachment where OpenNodeName=@OpenNodeName and FileCatalog=@FileCatalog and NodeName=@NodeName", new {OpenNodeName=string.IsNullOrEmpty(OpenNodeName) ? "" : OpenNodeName,FileCatalog= string.IsNullOrEmpty(FileCatalog) ? "" : FileCatalog,NodeName});
                int AttachmentNum = System.Convert.ToInt32(TBContext.BasicDB.AttachmentNum);
                if (count >= AttachmentNum)
                {
                    MsgBox.ShowInformation("最多只能导入" + TBContext.BasicDB.AttachmentNum + "份文件！");
                    return;
                }
            }
            var fileSettings = GetAttachmentConfig();
            string filter = "";
            foreach (var file in fileSettings)
            {
                // Each configured extension adds "*.ext;", so settings for pdf and zip give
                // "*.pdf;*.zip;". With no settings the dialog gets no filter.
                filter += "*." + file.FileFilter + ";";
            }
            OpenFileDialogEx openFile = new OpenFileDialogEx();
            openFile.Filter = string.IsNullOrEmpty(filter) ? "" : ResourceCulture.GetString("支持文件类型") + "|" + filter;
            if (openFile.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string sourceFile = openFile.FileName;
            string fileName = System.IO.Path.GetFileName(sourceFile);
            string fileEx = System.IO.Path.GetExtension(sourceFile);
            // extension is the lowercased text after the last dot. This is the form compared with
            // the settings and with the zip, rar and pdf checks below.
            string extension = sourceFile.Substring(sourceFile.LastIndexOf(".") + 1).ToLower();
            // File names must be unique across the whole Attachment table, not only within the
            // current node.
            if (TBContext.ProjectFileInfo.ExecuteDataView("select * from Attachment where FileName=@fileName", new { fileName }).Count > 0)
            {
                MsgBox.ShowError("文件名称【" + fileName + "】已存在，请修改后上传！");
                return;
            }

            if (extension.ToLower() == "zip" || extension.ToLower() == "rar")
            {
                if (!ComFunction.IsZipOrRar(sourceFile))
                {
                    MsgBox.ShowError("上传失败，不是正确的压缩文件，请重新压缩后导入！");
                    return;
                }

            }

            long fileSize = new FileInfo(sourceFile).Length;

            string hash = FileOpi.HashFile(sourceFile);
            foreach (var item in fileSettings)
            {
                // A setting's FileSize is in megabytes, and 0 means no limit. A setting of 20
                // rejects a file of that extension above 20 × 1024 × 1024 = 20,971,520 bytes.
                // FileFilter is matched by exact string comparison with the lowercased extension.
                if (item.FileFilter == extension && fileSize > item.FileSize * 1024 * 1024 && item.FileSize != 0)
                {
                    MsgTips tip = new MsgTips("W002", new Dictionary<string, string>() { { "FileSize", item.FileSize.ToString() }, { "Msgcontent", "投标文件正文文档内如果存在大量未压缩的图片，会导致文件过大\r\n投标附件中上传较多大容量附件，会导致文件过大\r\n您可以采用将图片进行压缩的方式进行重新编辑（图片压缩），\r\n或压缩附件大小重新上传" } });
                    tip.ShowDialog();
                    return;
                }
            }
            if (extension == "pdf")
            {
                // Any exception from the password check is treated as a damaged PDF: it is logged
                // and the import stops.
                try
                {
                    if (ComFunction.CheckPDFHasPassword(sourceFile))
                    {
                        MsgBox.ShowWarning("该PDF中设置了密码，无法导入！请处理后重新导入！");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    TorveRex.Bizlogic.Golobal.Log.Error("导入的PDF文档存在问题：" + ex.Message);
                    MsgBox.ShowWarning("您导入的PDF文档可能已损坏，请确保PDF能正常打开后再导入！\r\n文件名：" + System.IO.Path.GetFileName(sourceFile));
                    return;
                }
            }


            if (!string.IsNullOrEmpty(TBContext.BasicDB.AttachmentFileTotalSize))
            {
                System.Data.DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select FileSize from Attachment", null);
                long totalSize = 0;
                foreach (DataRowView row in dv)
                {
                    totalSize += long.Parse(row["FileSize"].ToString());
                }
                // Stored sizes are whole kilobytes (see the insert), so the sum is scaled to bytes
                // before the new file's byte size is added. With 2048 KB stored, a 1,000,000-byte
                // file and a limit of 3, the total is 2,097,152 + 1,000,000 = 3,097,152 bytes,
                // which is within 3 × 1024 × 1024 = 3,145,728.
                totalSize *= 1024;
                totalSize += fileSize;
                if (totalSize > long.Parse(TBContext.BasicDB.AttachmentFileTotalSize) * 1024 * 1024)
                {
                    MsgBox.ShowWarning("上传文件总大小超过" + TBContext.BasicDB.AttachmentFileTotalSize + "兆！");
                    return;
                }
            }

            // No separator is inserted between TemplateAttachmentPath and FileCatalog. The catalog
            // folder, and the node folder below it, are created when missing.
            string fileCatalogPath = TBContext.TemplateAttachmentPath + FileCatalog;
            if (!System.IO.Directory.Exists(fileCatalogPath))
            {
                System.IO.Directory.CreateDirectory(fileCatalogPath);
            }
            string dest = fileCatalogPath + "\\" + NodeName;
            if (!System.IO.Directory.Exists(dest))
            {
                System.IO.Directory.CreateDirectory(dest);
            }
            string upTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
            string fileGuid = Guid.NewGuid().ToString();
            string destFile = dest + "\\" + fileName;
            // FilePath is stored as a relative path starting at Attachment, while destFile is the
            // absolute copy target.
            string filePath = "Attachment\\" + FileCatalog + "\\" + NodeName + "\\" + fileName;
            TBContext.FileOpi.Copy(sourceFile, destFile, false);
            CommonDataRow dr = TBContext.ProjectFileInfo.GetCommonDataRow("Attachment");
            dr["FileName"] = fileName;
            dr["FileCatalog"] = string.IsNullOrEmpty(FileCatalog) ? "" : FileCatalog;
            dr["OpenNodeName"] = string.IsNullOrEmpty(OpenNodeName) ? "" : OpenNodeName;
            // FileSize is saved in kilobytes using integer division, so a 1500-byte file is stored
            // as 1.
            dr["FileSize"] = (fileSize / 1024).ToString();
            dr["UpTime"] = upTime;
            dr["FilePath"] = filePath;
            dr["NodeName"] = NodeName;
            dr["FileGuid"] = fileGuid;
            dr["Ehash"] = hash;
            dr.Insert();
            // After the row is inserted, DeletePDF is called for this OpenNodeName and
            // FileCatalog, and the attachment list is reloaded.
            TBContext.ProjectFileInfo.DeletePDF(OpenNodeName, FileCatalog);
            InitDvAttachment();
        }
    }
}
