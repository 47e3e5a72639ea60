/*
 * Unpacks a tender or prequalification package into a GUID-named folder under FileTemp. It then
 * copies the usable files into a new folder, inside a folder the user picks. For some section
 * types and template codes, the economic bill XML is cut down to its JingJiBiao element, saved
 * with a configured extension and sometimes compressed. The tender files and CAD files listed in
 * the package are copied only when both their source and target paths stay inside the expected
 * folders. The temp folder is deleted after the success message, and Explorer then opens the
 * output.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using AlvorioWinLib.Common;
using DelSole.DotZLibCompressor;

namespace TorveRex.UI.MIREVEX
{
    [TBUIAttribute("M_ExpZBFile", true)]
    public class ZBFileExp : LorroLin.ExpFile.ZBFileExp
    {
        public ZBFileExp()
            : base()
        {
        }

        public override void RunModule(params object[] parameters)
        {
            #region 选择文件
            OpenFileDialog opDlg = new OpenFileDialog();
            opDlg.Title = "选择文件";
            // Both extensions are built from BasicDB.FileFilter followed by "ZF" or "ZS".
            opDlg.Filter = "招标文件、资格审查文件|*" + base.TBContext.BasicDB.FileFilter + "ZF;*"
                + base.TBContext.BasicDB.FileFilter + "ZS";
            if (opDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            #region 选择目录
            System.Windows.Forms.FolderBrowserDialog p_Dir = new System.Windows.Forms.FolderBrowserDialog();
            p_Dir.Description = "请选择解开后文件存放目录";
            if (p_Dir.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            #endregion

            #endregion

            #region 解开文件
            string WorkPath = Application.StartupPath + "\\FileTemp\\";
            string ClearPath;
            ZBFileInfo zbFileInfo;
            string zbPath;
            Guid strGuid = Guid.NewGuid();
            // A fresh GUID folder keeps each unpack apart from earlier runs.
            ClearPath = WorkPath + strGuid.ToString();
            //创建目录
            System.IO.Directory.CreateDirectory(ClearPath);
            zbFileInfo = ZBFileInfo.CreateInstance(base.TBContext.Area, ClearPath);
            zbFileInfo.InitFormFile(opDlg.FileName);
            // Must run after InitFormFile; it fills ClearPath\ZB, which every later step reads
            // from.
            zbFileInfo.SeparateZBFile();//-----------------------------解包

            string resultPathIn = p_Dir.SelectedPath;
            //存放到新的目录,以时间命名
            DateTime dtNow = DateTime.Now;
            // The output folder name is the time as HHmmss followed by BiaoDuanBM, passed through
            // ReplaceFileName; for example, 14:30:05 with code A01 gives 143005A01.
            zbPath = System.IO.Path.Combine(resultPathIn, ComFunction.ReplaceFileName(dtNow.ToString("HHmmss") + zbFileInfo.BiaoDuanBM));
            if (!System.IO.Directory.Exists(zbPath))
            {
                System.IO.Directory.CreateDirectory(zbPath);
            }
            #region 解开tmp文件 复制到zip目录
            // The bill XML is extracted only for section type "1" and for template codes not
            // listed here.
            if (zbFileInfo.BiaoDuanType == "1" 
                && zbFileInfo.UseZBTempCode != "SZZBFB" 
                && zbFileInfo.UseZBTempCode != "GCZB-JXFW"
                && zbFileInfo.UseZBTempCode != "GCZBGC"
                && zbFileInfo.UseZBTempCode != "HRGCZB"
                && zbFileInfo.UseZBTempCode != "GCZBWJ"
                && zbFileInfo.UseZBTempCode != "GCZB-PC"
                && zbFileInfo.UseZBTempCode != "GCLZB"
                && zbFileInfo.UseZBTempCode != "GCLZB")
            {
                string strClearFileType = base.TBContext.BasicDB.EconZBFileFilter;
                // "jszb" maps to plain XML; any value gets a leading dot, and project type 7
                // overrides it with ".DLZB".
                if (strClearFileType == "jszb")
                {
                    strClearFileType = "xml";
                }
                if (!strClearFileType.StartsWith("."))
                {
                    strClearFileType = "." + strClearFileType;
                }
                //电力系统的
                if (zbFileInfo.ProjectType.Equals("7"))
                {
                    strClearFileType = ".DLZB";
                }
                XmlDocument ecomainDoc = new XmlDocument();
                ecomainDoc.Load(ClearPath + @"\ZB\" + "EcoMain.xml");

                // The JingJiBiao element may sit under XiangMuInfo or be the root itself.
                XmlNode ecoNode = ecomainDoc.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                if (ecoNode == null)
                {
                    ecoNode = ecomainDoc.SelectSingleNode("/JingJiBiao");
                }
                if (ecoNode != null)
                {
                    XmlNode OldKBFileNode = ecoNode.SelectSingleNode("KBInfo");
                    if (OldKBFileNode != null)
                    {
                        ecoNode.RemoveChild(OldKBFileNode);
                    }
                }

                // When JingJiBiao is found, it becomes the only content of the document, without
                // its KBInfo child; otherwise the XML is saved as loaded.
                if (ecoNode != null)
                {
                    ecomainDoc.RemoveAll();
                    ecomainDoc.AppendChild(ecoNode);
                }


                ecomainDoc.Save(zbPath + "\\工程量清单" + strClearFileType);
                if (ecoNode?.Attributes["Version"]?.Value == "4.0" || strClearFileType.EndsWith("DLZB"))
                {
                    // Source and target are the same path, so the saved XML is compressed in place
                    // for version 4.0 or for DLZB output.
                    DotZLib.Compress(zbPath + "\\工程量清单" + strClearFileType, zbPath + "\\工程量清单" + strClearFileType);
                }
            }
            DataView dView = zbFileInfo.GetZBFileTender();
            #region 将文件保存到对应的文件夹
            foreach (DataRowView dr in dView)
            {
                string sourceFile = ClearPath + @"\ZB\" + dr["FileName"]?.ToString();
                string targetFile = zbPath + "\\" + dr["FileName"]?.ToString();
                // Entries whose name resolves outside ZB, or outside the output folder, are
                // skipped, for example a name that climbs up with "..".
                if (!IsInsideFolder(ClearPath + @"\ZB", sourceFile) || !IsInsideFolder(zbPath, targetFile))
                {
                    continue;
                }
                System.IO.File.Copy(sourceFile, targetFile, true);//.doc

            }
            #endregion
            if (System.IO.File.Exists(ClearPath + @"\ZB\招标文件正文.doc"))
            {
                // A copy without overwrite, so it throws if the list above already copied a file
                // of this name.
                System.IO.File.Copy(ClearPath + @"\ZB\招标文件正文.doc", zbPath + "\\招标文件正文.doc");
            }

            if (System.IO.File.Exists(ClearPath + @"\ZB\资审文件正文.doc"))
            {
                System.IO.File.Copy(ClearPath + @"\ZB\资审文件正文.doc", zbPath + "\\资审文件正文.doc");
            }
            #region 导出CAD文件
            foreach (XmlNode cadNodeType in zbFileInfo.GetZBFileCAD().ChildNodes)
            {
                foreach (XmlNode cadNode in cadNodeType.ChildNodes)
                {
                    // CAD entries are grouped one level deep; CADTenderName gives each file name,
                    // and missing files are skipped.
                    string topath = ClearPath + @"\ZB\" + cadNode.Attributes["CADTenderName"].Value;
                    string cadTarget = zbPath + "\\" + cadNode.Attributes["CADTenderName"].Value;
                    if (!IsInsideFolder(ClearPath + @"\ZB", topath) || !IsInsideFolder(zbPath, cadTarget))
                    {
                        continue;
                    }
                    if (System.IO.File.Exists(topath))
                    {
                        System.IO.File.Copy(topath, cadTarget, true);
                    }
                }
            }
            #endregion
            #endregion
            MsgBox.ShowInformation("文件解开成功!\r\n请查看" + zbPath + "目录");
            if (System.IO.Directory.Exists(ClearPath))
            {
                // Removed only after the message box closes, so the temp folder stays on disk
                // until then.
                System.IO.Directory.Delete(ClearPath, true);//删除临时目录
            }
            ComFunction.CallAppExRun("Explorer", zbPath);
            #endregion
        }

        /// <summary>
        /// Adds a trailing separator to the root so that a sibling like C:\a\ZB2\x does not count
        /// as inside C:\a\ZB. Both paths are made absolute and compared without regard to case.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string root = System.IO.Path.GetFullPath(folder).TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
            return System.IO.Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
