/*
 * Lets the user pick a bid or clarification file and unpacks it through ZBFileInfo into a fresh
 * temporary folder under the application directory. It then copies selected parts from that
 * folder's ZB subfolder into a new folder under a directory the user chooses, and opens that
 * folder in Explorer. Every name read from the file is checked with IsInsideFolder before use: a
 * bad section name aborts the run, while bad entry names are skipped.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using AlvorioWinLib.Common;
using System;
using System.Windows.Forms;
using System.Xml;

namespace LorroLin.ExpFile.山西新点
{
    /// <summary>
    /// 招标文件、答疑文件解开帮助类.
    /// </summary>
    [TBUI("M_ExpZBFile", true)]
    public class ZBFileExp : LorroLin.ExpFile.ZBFileExp
    {

        /// <summary>
        /// 将招标文件或答疑文件解开到指定目录
        /// </summary>
        public override void ExpZBORDYFile(string FileType)
        {
            OpenFileDialog fd = new OpenFileDialog();
            fd.FileOk += new System.ComponentModel.CancelEventHandler(ComFunction.FileDialog_FileOk);
            fd.Title = "选择文件";
            // Only "ZB" and "DY" set a filter; any other FileType leaves the dialog unfiltered.
            if (FileType.Equals("ZB"))
                fd.Filter = "招标文件、资格审查文件|*" + this.TBContext.BasicDB.FileFilter + "ZF;*" + this.TBContext.BasicDB.FileFilter + "ZS";
            else if (FileType.Equals("DY"))
                fd.Filter = "答疑文件、资审澄清文件|*" + this.TBContext.BasicDB.FileFilter + "CF;*" + this.TBContext.BasicDB.FileFilter + "CS";
            if (fd.ShowDialog() != DialogResult.OK)
                return;
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = "请选择解开后文件存放目录";
            if (fbd.ShowDialog() != DialogResult.OK)
                return;
            // A new GUID per run keeps each temporary unpack folder separate from earlier runs.
            string strExpTempPath = Application.StartupPath + "\\FileTemp\\" + Guid.NewGuid().ToString();
            DirectoryOpi.Exists(strExpTempPath, true);
            global::TorveRex.Bizlogic.@global.ZBFileInfo zbi = global::TorveRex.Bizlogic.@global.ZBFileInfo.CreateInstance(TBContext.Area, strExpTempPath);
            zbi.InitFormFile(fd.FileName);
            zbi.SeparateZBFile();
            // For example, folder D:\Out at 14:30:05 with section name ABC gives D:\Out\143005ABC.
            string strExportPath = fbd.SelectedPath + "\\" + DateTime.Now.ToString("HHmmss") + zbi.BiaoDuanMC;
            // The section name comes from the opened file; a name containing path parts that leave
            // the chosen folder stops the export here.
            if (!IsInsideFolder(fbd.SelectedPath, strExportPath))
                throw new InvalidOperationException("标段名称无效: " + zbi.BiaoDuanMC);
            DirectoryOpi.Exists(strExportPath, true);
            // The quantity list is exported only for section type "1" and a template code outside
            // the three listed.
            if (zbi.BiaoDuanType == "1" && zbi.UseZBTempCode != "SXGCWFB（WQD）" && zbi.UseZBTempCode != "SXGCWFB(LHPZ)" && zbi.UseZBTempCode != "SXHWWFB")
            {
                XmlDocument xmlMainDoc = new XmlDocument();
                xmlMainDoc.Load(strExpTempPath + "\\ZB\\PBZB.xml");
                // It is skipped when a ZBFile entry with TenderLx 99 is present.
                if (xmlMainDoc.SelectSingleNode("XiangMuInfo/BiaoShu/ZBFileTender/ZBFile[@TenderLx='99']") == null)
                {
                    string jsFileExt = this.TBContext.BasicDB.EconZBFileFilter;
                    // "jszb" maps to "xml", and a dot is added when missing, so "abc" becomes
                    // ".abc".
                    if (jsFileExt == "jszb")
                        jsFileExt = "xml";
                    if (!jsFileExt.StartsWith("."))
                        jsFileExt = "." + jsFileExt;
                    System.IO.File.Copy(strExpTempPath + "\\ZB\\EcoMain.xml", strExportPath + "\\工程量清单" + jsFileExt, true);
                }
            }
            foreach (System.Data.DataRowView dr in zbi.GetZBFileTender())
            {
                string strFileName = Convert.ToString(dr["FileName"]);
                string strSourceFile = strExpTempPath + "\\ZB\\" + strFileName;
                string strTargetFile = strExportPath + "\\" + strFileName;
                // Entries whose file name would resolve outside either folder are skipped rather
                // than copied.
                if (!IsInsideFolder(strExpTempPath + "\\ZB", strSourceFile) || !IsInsideFolder(strExportPath, strTargetFile))
                    continue;
                System.IO.File.Copy(strSourceFile, strTargetFile, true);
            }
            foreach (XmlNode node in zbi.GetZBFileCAD().ChildNodes)
            {
                foreach (XmlNode node1 in node.ChildNodes)
                {
                    string strCadFilePath = strExpTempPath + "\\ZB\\" + node1.Attributes["CADTenderName"].Value;
                    string strCadTargetPath = strExportPath + "\\" + node1.Attributes["CADTenderName"].Value;
                    if (!IsInsideFolder(strExpTempPath + "\\ZB", strCadFilePath) || !IsInsideFolder(strExportPath, strCadTargetPath))
                        continue;
                    // CAD files are copied only if present, unlike tender files, which are copied
                    // without an existence check.
                    if (System.IO.File.Exists(strCadFilePath))
                        System.IO.File.Copy(strCadFilePath, strCadTargetPath, true);
                }
            }
            MsgBox.ShowInformation("文件解开成功!\r\n请查看" + strExportPath + "目录");
            // The temporary folder is removed only after the message box is closed.
            if (System.IO.Directory.Exists(strExpTempPath))
                System.IO.Directory.Delete(strExpTempPath, true);
            ComFunction.CallAppExRun("Explorer", strExportPath);
        }

        /// <summary>
        /// Appending a separator stops C:\AB from matching base C:\A, and the ordinal ignore-case
        /// comparison fits Windows paths.
        /// </summary>
        private static bool IsInsideFolder(string basePath, string path)
        {
            string root = System.IO.Path.GetFullPath(basePath).TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
            return System.IO.Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
