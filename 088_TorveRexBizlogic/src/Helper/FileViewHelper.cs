/*
 * Previews and exports tender packages inside a WinForms host. It opens a chosen package in a
 * viewer tab. It unpacks tender, calibration and bid packages into a private GUID temp folder and
 * copies their parts into a timestamped folder the user picks. It also builds preview PDFs.
 * GenTBFilePDF turns tender rows into an XML list of parts, led by a generated table-of-contents
 * PDF, and merges them by a method chosen from the rows' signature types. GenScanFilePDF downloads
 * missing scans from the platform web service in pieces, merges them per category and then into
 * one file. The host form, tender object, scan view and TempPathAll must all be assigned before
 * the methods that read them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.global;
using AlvorioWinLib.Common;
using TalreNex.UserControls;
using System.IO;
using System.Threading;
using System.Xml;
using System.Diagnostics;
using AlvorioWinLib.Common.BaseForm;
using AlvorioClientCheck.Bizlibrary;
using Alvorio.Ctl.BaseForm;
using TalreNex.Controls;
using EPUtility.Common;

namespace TorveRex.Bizlogic.Helper
{
    /// <summary>
    /// The empty constructor leaves every field null, so callers set what each call needs. The host
    /// form owns the message boxes and opens tabs. The tender object supplies rows and the project
    /// name used in folder names. The scan view is the fallback scan list and overrides category
    /// names. TempPathAll is the working folder where bsnr.pdf, dzj.pdf, the table of contents and
    /// the scan cache are written.
    /// </summary>
    public class FileViewHelper
    {
        /// <summary>
        /// 窗体引用
        /// </summary>
        private EpHomeBase _frmHomeBase;
        /// <summary>
        /// 投标文件对象
        /// </summary>
        private TBFileInfo _tbFileInfo;
        /// <summary>
        /// 扫描件文件
        /// </summary>
        private DataView _dvScanFile;

        /// <summary>
        /// 传入一个PDF总的路径
        /// </summary>
        public string TempPathAll;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FileViewHelper()
        {

        }
        /// <summary>
        /// 窗体引用
        /// </summary>
        public EpHomeBase frmHomeBase
        {
            get => this._frmHomeBase;
            set => this._frmHomeBase = value;
        }
        /// <summary>
        /// 投标文件对象
        /// </summary>
        public TBFileInfo tbFileInfo
        {
            get => this._tbFileInfo;
            set => this._tbFileInfo = value;
        }
        /// <summary>
        /// 扫描件文件
        /// </summary>
        public DataView dvScanFile
        {
            // Also read by GetCLBM. There, a row whose CLBM matches a category code replaces the
            // built-in name with its CLMC value.
            get => this._dvScanFile;
            set => this._dvScanFile = value;
        }


        #region 文件预览

        /// <summary>
        /// 选择一个文件(电子标书(*.ztbj|*.ztb|*.ztbscanner|*.tghfs)|*.ztbj;*.ztb;*.ztbscanner;*.tghfs)
        /// </summary>
        public virtual void SelectFile()
        {
            // All seven package extensions go into one filter entry, whose pattern list comes from
            // BasicDB.GetAllFileFilter. Cancelling returns without side effects; otherwise the
            // chosen path goes straight to OpenFile.
            OpenFileDialogEx ofdOpenFile = new OpenFileDialogEx();
            ofdOpenFile.Title = "选择文件";
            string filter = BasicDB.Instance.GetAllFileFilter(new string[] { ".ztbj", ".ztb", ".zblgpost", ".ztbscanner", ".tghfs", ".ztblog", ".jsgc" }, true, "");
            ofdOpenFile.Filter = "电子标书(*.ztbj|*.ztb|*.zblgpost|*.ztbscanner|*.tghfs|*.ztblog|*.jsgc)|" + filter;
            ofdOpenFile.FileName = "";
            if (ofdOpenFile.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            OpenFile(ofdOpenFile.FileName);
        }
        /// <summary>Views a file of the recent list (081 FrmViewProject): as OpenFile.</summary>
        public virtual void StartView(string filePath)
        {
            // No checks of its own; the existence test and the error message both happen in
            // OpenFile.
            OpenFile(filePath);
        }

        /// <summary>
        /// 打开标书
        /// </summary>
        /// <param name="filePath"></param>
        public virtual void OpenFile(string filePath)
        {
            // The error box is owned by frmHomeBase, and the same field opens the tab below, so
            // the host form must be assigned before this is called.
            if (!File.Exists(filePath))
            {
                AlvorioWinLib.Common.MsgBox.ShowError("文件不存在：", this.frmHomeBase);
                return;
            }
            AlvorioWinLib.Common.Entity.EpModule epModule = new AlvorioWinLib.Common.Entity.EpModule();
            // The bid-file viewer (named frmBidderReader here, a form no part holds) is TorveRex.Pro's FileViewForm, which shows the file in Introduce.
            epModule.AssemblyName_Form = "TorveRex.Pro.dll";
            epModule.FullClassName_Form = "TorveRex.Pro.ProForm.FileView.FileViewForm";
            // ModuleCode and Introduce both carry the full path, while only the bare file name
            // becomes the module name. The TabPage target asks the host to show the viewer as a
            // tab.
            epModule.ModuleCode = filePath;
            epModule.ModuleName = Path.GetFileName(filePath);
            epModule.Introduce = filePath;
            epModule.Target = AlvorioWinLib.Common.Enum.FormTarget.TabPage;
            this.frmHomeBase.OpenCustomForm(epModule);
        }
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="fileName"></param>
        public virtual void ExpZBOrDYFile(string fileName)
        {
            // Unpacks a tender package into a fresh temp folder and copies its tender files into a
            // new timestamped folder under the user's choice. For economic sections it also copies
            // the economic file. It then deletes the temp folder and opens the result in Explorer.
            // Cancelling the folder dialog exits before any folder is created.
            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
            folderBrowser.Description = "选择要保存数据的目录";
            if (folderBrowser.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Each call gets its own GUID-named folder under TempZTBFile beside the application,
            // so repeated exports never share unpacked files. The folder is deleted at the end of
            // the method.
            string path = TBContext.Instance.GetApplicationStartupPath() + "\\TempZTBFile\\" + Guid.NewGuid().ToString();
            Directory.CreateDirectory(path);
            ZBFileInfo zBFileInfo = ZBFileInfo.CreateInstance(BasicDB.Instance.SoftWareArea, path);
            zBFileInfo.InitFormFile(fileName);
            zBFileInfo.SeparateZBFile();
            // The output folder name is a yyyyMMddHHmmss timestamp, an underscore, and the project
            // name passed through ComFunction.ReplaceAndSubFileName with a limit of 50.
            string path2 = Path.Combine(folderBrowser.SelectedPath, DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + ComFunction.ReplaceAndSubFileName(zBFileInfo.XiangMuMC, 50));
            DirectoryOpi.Exists(path2, true);

            // Only economic sections (经济标) get the extra economic file. Other section types go
            // straight to copying the tender files.
            if (zBFileInfo.BiaoDuanType == "经济标")//,经济文件的名称特殊导出
            {
                string econFileFilter = BasicDB.Instance.EconZBFileFilter;
                if (econFileFilter == null)
                    econFileFilter = "*.ztbj;*.ztb;*.ztbscanner";
                // A bare setting gets the "*." prefix, e.g. "ztbj;ztb" becomes "*.ztbj;ztb". Only
                // the first entry is used later, where "*." is trimmed off again to give the
                // extension.
                if (!econFileFilter.StartsWith("*."))
                {
                    econFileFilter = "*." + econFileFilter;
                }
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(path + "\\FormMetaData.tgzhi");
                //获取经济标
                var ecoTbFile = xmlDocument.SelectSingleNode("Root/MetaDataFile/MetaDataForm[@FileType='ztb']") as XmlElement;
                if (ecoTbFile == null)
                {
                    xmlDocument.Load(path + "\\zbMetaFile.fp");
                    ecoTbFile = xmlDocument.SelectSingleNode("Root/MetaDataFile") as XmlElement;
                    if (ecoTbFile == null)
                    {
                        // The .fp file may have either a MetaDataFile or a FileMeta element under
                        // Root; this second query covers the other layout.
                        ecoTbFile = xmlDocument.SelectSingleNode("Root/FileMeta") as XmlElement;
                    }
                    if (ecoTbFile.Attributes["ContentType"] != null)
                    {
                        // A ContentType of 导出 means the element text is the economic file in
                        // Base64. It is decoded and written as 经济标, with the extension taken from
                        // ExportFileNamewithGUID.
                        if (ecoTbFile.Attributes["ContentType"].Value == "导出")
                        {
                            var fileCtx = Convert.FromBase64String(ecoTbFile.InnerText);
                            File.WriteAllBytes(path2 + $"\\经济标.{BasicDB.Instance.ExportFileNamewithGUID}", fileCtx);
                        }
                    }
                    else
                    {
                        //兼容以前
                        DataSet tmpDs = new DataSet();
                        // Without a ContentType attribute, the .fp is read as a DataSet. Unless
                        // its FileMeta table is exactly one FileContent column, the .fp itself is
                        // copied as 经济标 with the first filter extension. For example,
                        // "*.ztbj;*.ztb" gives 经济标.ztbj.
                        tmpDs.ReadXml(path + "\\zbMetaFile.fp");
                        if (tmpDs.Tables["FileMeta"] != null)
                        {

                            if (tmpDs.Tables["FileMeta"] == null
                              || tmpDs.Tables["FileMeta"].Columns.Count != 1
                              || !tmpDs.Tables["FileMeta"].Columns.Contains("FileContent"))
                            {
                                File.Copy(path + "\\zbMetaFile.fp", path2 + "\\经济标." +
                                    econFileFilter.Split(';')[0].TrimStart('*', '.'));
                            }
                        }
                    }
                }

            }
            // Each tender row names a file under SerialFile\Tender in the temp folder.
            // PathInFolder rejects any FileDir that would resolve outside the output folder, and
            // that exception ends the export.
            foreach (DataRowView item in zBFileInfo.GetZBFileTender())
            {
                File.Copy(path + "\\SerialFile\\Tender\\" + item["FileDir"]?.ToString(), PathInFolder(path2, item["FileDir"]?.ToString()));
            }

            if (File.Exists(path + "\\FormMetaData.tgzhi"))
            {
                // The form metadata is kept beside the files as formMeta.xml, overwriting an
                // existing copy of that name.
                File.Copy(path + "\\FormMetaData.tgzhi", path2 + "\\formMeta.xml", true);
            }

            MsgBox.ShowInformation("导出完成,目录：" + path2 + "");
            Directory.Delete(path, true);
            Process.Start("explorer.exe", path2);
        }
        /// <summary>
        /// 导出标定文件
        /// </summary>
        /// <param name="fileName"></param>
        public virtual void ExpBDFile(string fileName)
        {
            // Uses the same temp-folder and output-folder scheme as ExpZBOrDYFile, but separates
            // the package as a calibration file. Two layouts are handled. In one,
            // FormMetaData.tgzhi exists and the files sit unpacked under SerialFile\Tender. In the
            // other, the catalog rows carry each file zipped in FileContent.
            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
            folderBrowser.Description = "选择要保存数据的目录";
            if (folderBrowser.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string path = TBContext.Instance.GetApplicationStartupPath() + "\\TempZTBFile\\" + Guid.NewGuid().ToString();
            Directory.CreateDirectory(path);
            ZBFileInfo zBFileInfo = ZBFileInfo.CreateInstance(BasicDB.Instance.SoftWareArea, path);
            zBFileInfo.InitFormFile(fileName);
            zBFileInfo.SeparateBDFile();
            string path2 = Path.Combine(folderBrowser.SelectedPath, DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + ComFunction.ReplaceAndSubFileName(zBFileInfo.XiangMuMC, 50));
            DirectoryOpi.Exists(path2, true);
            // An unset calibration filter falls back to the tender filter. Its first entry, with
            // the '*' trimmed, becomes the suffix of the exported catalog, e.g. "*.ztbj;*.ztb"
            // gives catalog.xml.ztbj.
            string serialFile = string.IsNullOrEmpty(BasicDB.Instance.EconBDFileFilter) ? BasicDB.Instance.EconTBFileFilter : BasicDB.Instance.EconBDFileFilter;
            if (!serialFile.StartsWith("*."))
            {
                serialFile = "*." + serialFile;
            }
            if (File.Exists(path + "\\FormMetaData.tgzhi"))
            {
                // From here on, path points at the Tender subfolder, which holds catalog.xml and
                // the files its rows list.
                path = path + "\\SerialFile\\Tender";
                DataView dt = zBFileInfo.GetBDFileTender(path + "\\catalog.xml");
                foreach (DataRowView item in dt)
                {
                    File.Copy(path + "\\" + item["FileDir"]?.ToString(), PathInFolder(path2, item["FileDir"].ToString()));
                }

                // The catalog itself is exported only when no row is marked IsSerial='是'. Because
                // the filter is applied after the copy loop, every row was copied regardless of
                // the flag.
                dt.RowFilter = @"IsSerial='是'";
                if (dt.Count == 0)
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.Load(path + "\\catalog.xml");
                    File.Copy(path + "\\catalog.xml", path2 + "\\catalog.xml" + serialFile.Split(';')[0].TrimStart('*'), true);
                }
            }
            else
            {
                // In the older layout, the catalog is read from the temp root and exported as
                // catalog.json when no rows are serial. The filter is then cleared so every row,
                // serial or not, is unpacked.
                DataView dt = zBFileInfo.GetBDFileTender(path + "\\catalog.xml");
                dt.RowFilter = @"IsSerial='是'";
                if (dt.Count == 0)
                {
                    File.Copy(path + "\\catalog.xml", path2 + "\\" + "catalog.json", true);
                }
                dt.RowFilter = "";
                foreach (DataRowView item in dt)
                {
                    // Each row's FileContent is a zip. It is written into the temp folder under
                    // its FileDir, confined there by PathInFolder, and extracted directly into the
                    // output folder.
                    byte[] byteArray = item["FileContent"] as byte[];
                    string filePath = PathInFolder(path, item["FileDir"]?.ToString());
                    File.WriteAllBytes(filePath, byteArray);
                    ZipFile zipFile = new ZipFile();
                    zipFile.UnZipFile(filePath, path2, "");

                }
            }
            MsgBox.ShowInformation("导出完成,目录：" + path2 + "");
            Directory.Delete(path, true);
            Process.Start("explorer.exe", path2);
        }
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="fileName"></param>
        public virtual void ExpTBFile(string fileName)
        {
            // Exports a bid (投标) package, skipping DJB rows. Each remaining row either carries
            // zipped content in FileContent, which is unpacked under SerialFile\Tender in the temp
            // folder, or refers to an original file in the package's TmpPath\SerialFile. Which
            // file is copied depends on the extension of FileDir, on FileType and on the shape of
            // OriginalFileDir.
            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
            folderBrowser.Description = "选择要保存数据的目录";
            if (folderBrowser.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string path = TBContext.Instance.GetApplicationStartupPath() + "\\TempZTBFile\\" + Guid.NewGuid().ToString();
            Directory.CreateDirectory(path);
            TBFileInfo tBFileLog = TBFileInfo.CreateInstance(BasicDB.Instance.SoftWareArea, path + "\\SerialFile\\Tender");
            tBFileLog.InitTBInfo(fileName);
            string path2 = Path.Combine(folderBrowser.SelectedPath, DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + ComFunction.ReplaceAndSubFileName(tBFileLog.XiangMuMC, 50));
            DirectoryOpi.Exists(path2, true);
            foreach (DataRowView item in tBFileLog.GetTBFileTender())
            {
                if (item["FileType"].ToString() != "DJB")
                {
                    byte[] byteArray = item["FileContent"] as byte[];
                    if (byteArray != null && byteArray.Length != 0)
                    {
                        // The content is written to the temp root as <FileDir>.zip and extracted
                        // into SerialFile\Tender. The branches below pick the file to copy from
                        // there. For example, FileDir "3.1.ztbj" is first written as 3.1.ztbj.zip.
                        string fileName2 = item["FileDir"]?.ToString() + ".zip";
                        string zipPath = PathInFolder(path, fileName2);
                        File.WriteAllBytes(zipPath, byteArray);
                        ZipFile zipFile = new ZipFile();
                        zipFile.UnZipFile(zipPath, path + "\\SerialFile\\Tender", "");

                        // A FileDir ending in .ztbj or .ztb already names the extracted file
                        // exactly, so it is copied under that same name.
                        if (item["FileDir"].ToString().ToLower().EndsWith(".ztbj") ||
                            item["FileDir"].ToString().ToLower().EndsWith(".ztb"))
                        {
                            File.Copy(path + "\\SerialFile\\Tender\\" + item["FileDir"].ToString(), PathInFolder(path2,
                                item["FileDir"].ToString()));
                        }
                        else if (item["FileType"].ToString() == "DYZZ" &&
                           item["OriginalFileDir"].ToString().Split('.').Length == 3)
                        {
                            if (item["FileDir"].ToString().ToLower().EndsWith(".ztbj") ||
                                    item["FileDir"].ToString().ToLower().EndsWith(".ztb"))
                            {
                                File.Copy(path + "\\SerialFile\\Tender\\" + item["FileDir"].ToString() + ".ztbj", PathInFolder(path2,
                                item["FileDir"].ToString() + ".ztbj"));
                            }
                            else
                            {
                                // DYZZ rows whose OriginalFileDir has three dot-separated parts,
                                // e.g. "a.pdf.tg", reach this copy, which uses the extracted
                                // file's plain FileDir name.
                                File.Copy(path + "\\SerialFile\\Tender\\" + item["FileDir"].ToString(), PathInFolder(path2,
                                item["FileDir"].ToString()));
                            }
                        }

                        else if (item["FileType"].ToString() == "DYZZ" && item["OriginalFileDir"].ToString() == "DYZZ")
                        {
                            //兼容之前投标src路径
                            File.Copy(path + "\\SerialFile\\Tender\\" + item["FileDir"].ToString() + ".ztb", PathInFolder(path2,
                                item["FileDir"].ToString() + ".ztb"));
                        }
                        else
                        {
                            // Any other row is expected to have extracted a file named
                            // <FileDir>.zip, which is copied under that name. An older DYZZ row
                            // marked by the OriginalFileDir value "DYZZ" uses <FileDir>.ztb
                            // instead.
                            File.Copy(path + "\\SerialFile\\Tender\\" + item["FileDir"].ToString() + ".zip", PathInFolder(path2,
                                item["FileDir"].ToString() + ".zip"));
                        }
                    }
                    else
                    {
                        // Rows without content point at an original file in the package's own
                        // TmpPath under SerialFile. When that file is missing, the row is skipped
                        // without a message.
                        string filePath = tBFileLog.TmpPath + "\\SerialFile\\" + item["OriginalFileDir"]?.ToString();
                        if (File.Exists(filePath))
                        {
                            //源文件改名
                            string oriFileStr = item["OriginalFileDir"].ToString();
                            if (item["FileType"].ToString() == "DYZZ")
                            {
                                // A DYZZ original with three or four dot-separated parts, whose
                                // first part differs from FileDir, is renamed to FileDir plus its
                                // second part. For example, OriginalFileDir "abc.pdf.tg" with
                                // FileDir "x" is exported as x.pdf.
                                if (item["OriginalFileDir"].ToString().Split('.').Length == 3 || item["OriginalFileDir"].ToString().Split('.').Length == 4)
                                {
                                    if (item["OriginalFileDir"].ToString().Split('.')[0] != item["FileDir"].ToString())
                                    {
                                        oriFileStr = item["FileDir"].ToString() + "." + item["OriginalFileDir"].ToString().Split('.')[1];
                                    }
                                }
                            }
                            File.Copy(filePath, FileOpi.GetAvailableFileName(PathInFolder(path2,
                                oriFileStr)), true);
                        }
                    }
                }
            }
            MsgBox.ShowInformation("导出完成,目录：" + path2 + "");
            ComFunction.DeleteFolder(path);
            Process.Start("explorer.exe", path2);
        }
        /// <summary>
        /// 拼接目录下的文件路径，结果必须位于该目录内
        /// </summary>
        /// <param name="baseDir"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private static string PathInFolder(string baseDir, string name)
        {
            // Both paths are resolved to absolute form, and the result must start with the base
            // folder plus a separator, compared case-insensitively. For example, base C:\out with
            // name sub\a.ztb gives C:\out\sub\a.ztb, while ..\a.ztb resolves to C:\a.ztb and
            // throws. The added separator keeps a sibling such as C:\out2 from passing. A null
            // name yields the folder itself.
            string root = Path.GetFullPath(baseDir).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(root + name);
            if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException("文件路径不在目录内：" + name);
            }
            return full;
        }
        /// <summary>
        /// 预览标书内容
        /// </summary>
        /// <param name="IsExportTBFile"></param>
        /// <param name="IsExportScanFile"></param>
        public virtual void ViewBSFile(bool IsExportTBFile = true, bool IsExportScanFile = false)
        {
            // Either or both PDFs are generated under a popup progress bar, which is closed before
            // any dialog appears. When both paths come back empty, the method returns without
            // asking for a folder.
            if (!IsExportTBFile && !IsExportScanFile)
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("请先选择预览投标文件 或者扫描件！！！");
                return;
            }
            TBContext.Instance.FireInitProcessBar("", 0, 100, ProcessEventArgs.SowType.Popup, false, "", null);
            string tbPath = "";
            if (IsExportTBFile)
            {
                tbPath = GenTBFilePDF();
            }
            string scanPath = "";
            if (IsExportScanFile)
            {
                scanPath = GenScanFilePDF();
            }

            TBContext.Instance.FireProcessEnd();
            if (string.IsNullOrEmpty(tbPath) && string.IsNullOrEmpty(scanPath))
            {
                return;
            }
            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
            folderBrowser.Description = "选择预览目录";
            if (folderBrowser.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The preview folder is named like the export folders. The project part is empty when
            // tbFileInfo is null, as in a scan-only preview.
            string path = Path.Combine(folderBrowser.SelectedPath, DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + ComFunction.ReplaceAndSubFileName(tbFileInfo?.XiangMuMC ?? "", 50));
            DirectoryOpi.TruncateDirPath(path, true);

            // File.Exists is false for an empty path, so a PDF that was not requested, or that
            // failed to generate, is simply skipped.
            if (File.Exists(tbPath))
            {
                File.Copy(tbPath, FileOpi.GetAvailableFileName(path + "\\" + Path.GetFileName(tbPath)), true);
            }

            if (File.Exists(scanPath))
            {
                File.Copy(scanPath, FileOpi.GetAvailableFileName(path + "\\" + Path.GetFileName(scanPath)), true);
            }

            AlvorioWinLib.Common.MsgBox.ShowOK("导出目录：" + path + "。 ");
            Process.Start("explorer.exe", path);

        }

        /// <summary>
        /// 生成标书文件
        /// </summary>
        /// <returns></returns>
        protected virtual string GenTBFilePDF()
        {
            // Builds bsnr.pdf in TempPathAll from the tender rows. When that file already exists
            // it is returned untouched, so within one TempPathAll the preview is built only once.
            // The merge input is an XML string of F elements: n is the row index, cn the display
            // name, and sn the source PDF. A merge error returns an empty string.
            DataView dvXML = tbFileInfo.GetTBFileTender();
            string btnFormPdf = "bsnr.pdf";//生成的临时文件
            string PdfPath = TempPathAll + "\\" + btnFormPdf;
            if (!File.Exists(PdfPath))
            {
                TBContext.Instance.FireDoProcess("正在生成投标文件内容", 20, "", -1, false);
                // The table of contents is generated first. When its PDF exists it goes in with
                // n=0, so it leads the merged document; if its conversion failed it is left out.
                string indexContent = GenDirectoryPDFFile(dvXML);
                string strPDFS = @"<Root>";
                if (File.Exists(indexContent))
                {
                    //目录是第一个PDF 
                    strPDFS += @"<F n=""" + 0.ToString() + @""" sn=""" + indexContent + @"""/>";
                }

                TBContext.Instance.FireDoProcess("正在整理PDF内容", 30, "", -1, false);
                ArrayList alMissFile = new ArrayList();
                string pdfS = "";
                for (int i = 0; i < dvXML.Count; i++)
                {
                    //目录、xslt格式、空格式
                    if (dvXML[i]["FileType"].ToString() == "DYZZ" && dvXML[i]["OriginalFileName"].ToString().Trim() == ""
                        && dvXML[i]["FileDir"].ToString().Split('.').Length == 2)
                    {
                        // A DYZZ row with no OriginalFileName and a two-part FileDir, e.g. "3.1",
                        // acts as a chapter. Rows whose FilePath starts with that FileDir are
                        // scanned in a copy of the table, which leaves dvXML's own filter
                        // untouched. Each scanned row with a PDF source is added.
                        string chapterName = dvXML[i]["FilePath"].ToString();
                        var curView = dvXML.ToTable().Copy().DefaultView;
                        curView.RowFilter = "FilePath like '" + dvXML[i]["FileDir"]?.ToString().Replace("'", "''") + "%'";
                        foreach (DataRowView rowView in curView)
                        {
                            //目录
                            if (rowView["OriginalFileName"].ToString().Contains(".pdf"))
                            {
                                string parentChapterName = rowView["FileDir"].ToString();
                                string parentChapterName1 = "";
                                foreach (DataRowView rowTmp in curView)
                                {
                                    // The parent is the row whose FileDir equals this row's
                                    // FileDir minus its last segment, e.g. 3.1.2 looks for 3.1.
                                    // When no row matches, the parent title is left out of the
                                    // name.
                                    if (rowTmp["FileDir"].ToString() == parentChapterName.Substring(0, parentChapterName.LastIndexOf('.')))
                                    {
                                        parentChapterName1 = rowTmp["FilePath"].ToString();
                                        break;
                                    }
                                }
                                string tmpFileName = TempPathAll + "\\" + rowView["OriginalFileName"].ToString();
                                // The display name is the chapter FilePath, then the parent
                                // FilePath when found, then the row's FilePath with any bsnr.pdf
                                // text removed, separated by spaces. Name and source both pass
                                // through ComFunction.ReplaceZhunYiFileName before going into the
                                // XML attributes. Every entry added from one chapter row shares
                                // that row's index i.
                                pdfS = chapterName + " " + (parentChapterName1 != "" ? parentChapterName1 + " " : parentChapterName1)
                                    + rowView["FilePath"].ToString().Replace(btnFormPdf, "");
                                strPDFS += @"<F n=""" + i.ToString() + @""" cn=""" + ComFunction.ReplaceZhunYiFileName(pdfS) + @""" sn=""" +
                                    ComFunction.ReplaceZhunYiFileName(tmpFileName) + @"""/>";
                            }
                        }
                    }
                    //只有pdf
                    else if (dvXML[i]["OriginalFileName"].ToString().Contains(".pdf") && dvXML[i]["FileDir"].ToString().Split('.').Length == 2)
                    {
                        // A row whose OriginalFileName contains .pdf and whose FileDir has two
                        // parts is added directly, named by its FilePath. Its source is expected
                        // in TempPathAll under OriginalFileName.
                        string tmpFileName = TempPathAll + "\\" + dvXML[i]["OriginalFileName"]?.ToString();
                        pdfS = ComFunction.ReplaceZhunYiFileName(dvXML[i]["FilePath"].ToString());
                        strPDFS += @"<F n=""" + i.ToString() + @""" cn=""" + ComFunction.ReplaceZhunYiFileName(pdfS) + @""" sn=""" +
                            ComFunction.ReplaceZhunYiFileName(tmpFileName) + @"""/>";
                        alMissFile.Add(dvXML[i]["FilePath"].ToString());
                    }
                    // Progress runs from 30 towards 80 in integer steps of 50 / Count. For
                    // example, 8 rows give a step of 6, so row 3 reports 48.
                    TBContext.Instance.FireDoProcess(pdfS + "内容整理完成", 30 + 50 / dvXML.Count * i, "", -1, false);
                }
                strPDFS += @"</Root>";
                TBContext.Instance.FireDoProcess("正在生成PDF文件", 80, "", -1, false);

                //分析是否有混合电子签章的情况
                HashSet<string> allSignatureTypes = GetAllSignatureType(dvXML);

                string convertPDFErrMsg = "";
                // With zero or one signature type among the DYZZ rows, that type selects the XS,
                // DJ, H5 or plain merge; with none, BasicDB.PdfOpenType is used. With several
                // types, the H5 XML merge runs only when every type is H5 or XS; otherwise the
                // plain merge runs.
                if(allSignatureTypes.Count <= 1)
                {
                    string signatureType = allSignatureTypes.Count == 0 ? BasicDB.Instance.PdfOpenType : allSignatureTypes.ElementAt<string>(0);
                    if (MergePdfFiles.IsXSPDF(signatureType))
                    {
                        convertPDFErrMsg = MergePdfFiles.MergePDFWidhQZandLog(PdfPath, strPDFS, false, true);
                    }
                    else if (MergePdfFiles.IsDJPDF(signatureType))
                    {
                        convertPDFErrMsg = MergePdfFiles.MergePDFWidhQZ4DJ(PdfPath, strPDFS, false, true);
                    }
                    else if (MergePdfFiles.IsH5PDF((signatureType)))
                    {
                        convertPDFErrMsg = MergePdfFiles.MergePdfFilesOverloadXML(PdfPath, strPDFS, false, true);
                    } else
                    {
                        convertPDFErrMsg = MergePdfFiles.MergePDF(PdfPath, strPDFS, false, true);
                    }
                } else
                {
                    if (this.SupportH5MergeMethod(allSignatureTypes))
                    {
                        convertPDFErrMsg = MergePdfFiles.MergePdfFilesOverloadXML(PdfPath, strPDFS, false, true);
                    } else
                    {
                        convertPDFErrMsg = MergePdfFiles.MergePDF(PdfPath, strPDFS, false, true);
                    }
                }

                // A non-empty merge result is the error text. It is shown in a MsgTips dialog
                // beside the supported formats, and an empty path is returned so ViewBSFile skips
                // the tender PDF.
                if (!string.IsNullOrEmpty(convertPDFErrMsg))
                {
                    new MsgTips("操作失败，请查看数据库symbol与tgzip文件", new Dictionary<string, string>() { { "符号和文件的对应关系", convertPDFErrMsg }, { "已支持格式","pdf,word,excel,图片" }}).ShowDialog(null);
                    return "";
                }
            }
            return PdfPath;
        }

        /// <summary>
        /// 获取所有签章类型
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        protected virtual HashSet<string> GetAllSignatureType(DataView dv)
        {
            // Collects the distinct XClineType values of DYZZ rows, counting an empty value as a
            // type too. The RowFilter it sets stays on the caller's view afterwards, so that view
            // then shows only DYZZ rows.
            var ret = new HashSet<string>();
            dv.RowFilter = "FileType='DYZZ'";
            foreach (DataRowView item in dv)
            {
                ret.Add(item["XClineType"].ToString());
            }
            return ret;
        }

        /// <summary>
        /// 是否支持同时合成H5 XS 电子章
        /// </summary>
        /// <param name="allSignatureTypes"></param>
        /// <returns></returns>
        protected virtual bool SupportH5MergeMethod(HashSet<string> allSignatureTypes)
        {
            // Returns true only when every type is H5 or XS, stopping at the first other type. An
            // empty set returns false.
            bool isSupport = false;
            foreach (string signType in allSignatureTypes)
            {
                isSupport = (MergePdfFiles.IsH5PDF(signType) || MergePdfFiles.IsXSPDF(signType));
                if (!isSupport)
                {
                    break;
                }
            }
            return isSupport;
        }

        /// <summary>
        /// 判断电子签章是否混合签章（签章中存在完美签章和其他签章混合的问题）
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        protected virtual bool MixedSignature(DataView dv)
        {
            // Returns true as soon as two DYZZ rows differ in XClineType. When all rows agree, the
            // shared non-empty type is stored in the global BasicDB.PdfOpenType, which
            // GenTBFilePDF uses as its fallback signature type. Like GetAllSignatureType, this
            // leaves the DYZZ filter on the view.
            string XClineTypeTmp = "";
            dv.RowFilter = "FileType='DYZZ'";
            foreach (DataRowView item in dv)
            {
                if (!string.IsNullOrEmpty(XClineTypeTmp) && !XClineTypeTmp.Equals(item["XClineType"].ToString()))
                {
                    return true;
                }
                XClineTypeTmp = item["XClineType"].ToString();
            }
            if(!string.IsNullOrEmpty(XClineTypeTmp))
            {
                BasicDB.Instance.PdfOpenType = XClineTypeTmp;
            }
            return false;
        }

        /// <summary>
        /// 生成标书目录
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        public virtual string GenDirectoryPDFFile(DataView dv)
        {
            // Writes a table-of-contents HTML page to a GUID-named .html file in TempPathAll,
            // using A4 size and TOC paragraph styles. It converts the page to a GUID-named PDF
            // through ZtbFileExternalProxy and returns that path, or an empty string on a
            // conversion error. Each entry is a line of the form 第<code>.<FilePath>页.
            StringBuilder jsonBuilder = new StringBuilder();
            //头部
            jsonBuilder.Append(@"<html>");
            jsonBuilder.Append(@"<body>");
            jsonBuilder.Append(@"<style type=""text/css"">");
            jsonBuilder.Append(@"@page {");
            jsonBuilder.Append(@"	margin: 0.98in 1.34in 0.98in 1.34in;");
            jsonBuilder.Append(@"	size: A4;");
            jsonBuilder.Append(@"}");
            jsonBuilder.Append(@"p.MsoTOC1 {");
            jsonBuilder.Append(@"	margin: 0;");
            jsonBuilder.Append(@"	font-size: 10.5pt;");
            jsonBuilder.Append(@"	font-family: Calibri;");
            jsonBuilder.Append(@"	-webkit-font-smoothing: auto;");
            jsonBuilder.Append(@"}");
            jsonBuilder.Append(@".textbox{padding-bottom:30px }");
            jsonBuilder.Append(@".dotleader{text-align:right}");
            jsonBuilder.Append(@"</style>");
            jsonBuilder.Append(@"<div class=""toc"">"); //textbox
            jsonBuilder.Append(@"<div class=""dotleader"">"); //dotleader
            jsonBuilder.Append(@"<p align=""center""><span role=""heading"" aria-level=""1"" style=""font-size:18px; font-weight:bold""><span style=""font-family:SimSun"">目</span></span><span role=""heading"" aria-level=""1"" style=""font-size:18px; font-weight:bold""><span style=""font-family:SimSun"">录</span></span></p>");
            jsonBuilder.Append(@"<p class=""MsoTOC1"" style=""text-indent:0pt; margin-left:14.95pt"">");

            string tmpSpan = @"<span style='color:black'>第";
            string tmpBreak = @"<br/><br/><br/><br/><br/>";
            // lineCount estimates how many lines the current page already holds. pageCount is the
            // running entry number; in catalog mode it is the sub-entry number within the current
            // chapter.
            int lineCount = 0;
            int pageCount = 1;
            //循环填充目录目录
            //预先计算一下要添加的空白页
            for (int i = 0; i < dv.Count; i++)
            {

                // Catalog mode builds entry numbers from the FileDir structure. The other mode
                // numbers every qualifying row in sequence.
                if (BasicDB.Instance.GenDirectoryByFileCatalog)
                {
                    if (dv[i]["FileType"].ToString() != "DYZZ" || dv[i]["FileDir"].ToString().Split('.').Length <= 2)
                    {
                        string fileCode = "";
                        // A FileDir with no dot is a chapter: it uses its own FileDir as the code
                        // and restarts sub-numbering. A two-part FileDir gets chapter.n, so rows
                        // "3", "3.a", "3.b" produce codes 3, 3.1 and 3.2. Non-DYZZ rows of other
                        // depths keep an empty code.
                        if (dv[i]["FileDir"].ToString().Split('.').Length == 1)
                        {
                            fileCode = dv[i]["FileDir"].ToString();
                            pageCount = 1;
                        }
                        else if (dv[i]["FileDir"].ToString().Split('.').Length == 2)
                        {
                            fileCode = dv[i]["FileDir"].ToString().Split('.')[0] + "." + pageCount;
                            pageCount++;
                        }
                        // The line estimate is the entry text's byte count in Encoding.Default,
                        // divided by 55, rounded up, plus one. For example, 100 bytes take
                        // ceil(1.82)+1 = 3 lines. Once the total passes 39, five line breaks are
                        // inserted and the count restarts at 0.
                        int pageNum = Convert.ToInt32(Math.Ceiling(Encoding.Default.GetByteCount(fileCode + "." + dv[i]["FilePath"].ToString()) / 55.0)) + 1;
                        lineCount += pageNum;
                        if (lineCount > 39)
                        {
                            jsonBuilder.Append(tmpBreak);
                            lineCount = 0;
                        }

                        string htmlStr = tmpSpan + fileCode
                                + "." + dv[i]["FilePath"]?.ToString() + "页</span><br/>";
                        jsonBuilder.Append(htmlStr);
                    }
                }
                else if (dv[i]["FileType"].ToString() != "DJB" && dv[i]["FileDir"].ToString().Contains("."))
                {
                    // Sequential mode skips DJB rows, FileDir values without a dot and DYZZ rows
                    // deeper than two parts. It numbers the rest 1, 2, 3 across the whole
                    // document.
                    if (dv[i]["FileType"].ToString() != "DYZZ" || dv[i]["FileDir"].ToString().Split('.').Length <= 2)
                    {

                        int lineNum = Convert.ToInt32(Math.Ceiling(Encoding.Default.GetByteCount(pageCount + "." + dv[i]["FilePath"].ToString()) / 55.0)) + 1;
                        lineCount += lineNum;
                        if (lineCount > 39)
                        {
                            jsonBuilder.Append(tmpBreak);
                            lineCount = 0;
                        }
                        string htmlStr = tmpSpan + pageCount
                             + "." + dv[i]["FilePath"]?.ToString() + "页</span><br/>";
                        jsonBuilder.Append(htmlStr);
                        pageCount++;
                    }
                }
            }


            //尾部
            jsonBuilder.Append(@"</p>");
            jsonBuilder.Append(@"</div>");
            jsonBuilder.Append(@"<p class=""MsoTOC1"" style=""text-indent:0pt; margin-left:14.95pt""><br/><br/><br/><br/><br/></p>");

            jsonBuilder.Append(@"</div>");
            jsonBuilder.Append(@"</body>");
            jsonBuilder.Append(@"</html>");
            string contentHtml = jsonBuilder.ToString();
            string filePath = TempPathAll + "\\" + Guid.NewGuid().ToString() + ".html";
            // CreateNew fails if the file already exists, which the GUID name prevents. The page
            // is written as UTF-8 bytes.
            FileStream fs = new FileStream(filePath, FileMode.CreateNew, FileAccess.Write);
            byte[] bufferFile = System.Text.Encoding.UTF8.GetBytes(contentHtml);
            fs.Write(bufferFile, 0, bufferFile.Length);
            fs.Close();
            string tmpcontentPDFfile = TempPathAll + "\\" + Guid.NewGuid().ToString() + ".pdf";

            //采用office和ep.proxy方式转换
            string convertPDFErrMsg = new ZtbFileExternalProxy().ConvertFile2PDF(filePath, tmpcontentPDFfile, true, true);
            // Conversion errors are not shown here. The empty return makes GenTBFilePDF leave the
            // table of contents out.
            if (!string.IsNullOrEmpty(convertPDFErrMsg))
            {
                return "";
            }

            return tmpcontentPDFfile;
        }
        /// <summary>
        /// 生成扫描件
        /// </summary>
        /// <param name="SavePDF"></param>
        /// <returns></returns>
        public virtual string GenScanFilePDF(bool SavePDF = false)
        {
            // Builds dzj.pdf in TempPathAll from the scan rows, taken from tbFileInfo when set and
            // otherwise from dvScanFile. Files missing from ScanCache are downloaded per category
            // in groups of 20. Each category's files are merged into one PDF, and those are merged
            // into dzj.pdf. With SavePDF, ScanPDF is emptied first and each category PDF is also
            // kept there as <category name>.pdf.
            string dzjPath = "";
            DataView dzjDV = dvScanFile;
            if (tbFileInfo != null)
            {
                dzjDV = tbFileInfo.GetTBScanFileMX();
            }
            // An empty scan list shows a message and returns empty. A failed connection check
            // returns empty without a message.
            if (dzjDV.Count == 0)
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("没有扫描件内容，无预览");
                return dzjPath;
            }
            if (this.CheckCanDonloadPackage() == false)
            {
                return dzjPath;
            }

            dzjPath = TempPathAll + "\\dzj.pdf";
            string DownLoadPath = TempPathAll + "\\ScanCache";
            // ScanCache holds downloaded files in one folder per category code. Files already
            // found there are not requested again.
            DirectoryOpi.Exists(DownLoadPath, true);

            string tmpdzjPath = TempPathAll + "\\ScanPDF";
            if (SavePDF)
                DirectoryOpi.TruncateDirPath(tmpdzjPath, true);

            Hashtable missHt = GetScanFileNeedDownload(DownLoadPath, dzjDV);
            if (missHt.Count > 0)
            {
                // Download progress starts above 40. With 3 missing categories the step is 40 / 4
                // = 10, reported as 50, 60 and 70.
                int proj = 1; int maxProjVal = 40 / (missHt.Count + 1);
                try
                {
                    foreach (string key in missHt.Keys)
                    {
                        TBContext.Instance.FireDoProcess("正在下载" + GetCLBM(key), (int)((proj++) * maxProjVal + 40), "", -1, false);
                        // Each missHt value is a comma-terminated id list. GetScanFileGroup cuts
                        // it into comma-joined groups of at most 20 ids, and each group is one
                        // DownLoadPackage call.
                        foreach (string ids in GetScanFileGroup(missHt[key].ToString().Split(','), 20))
                        {
                            DownLoadPackage(ids, key, DownLoadPath);
                        }
                    }
                }
                catch (ThreadAbortException ex)
                {
                    throw ex;
                }
                catch (Exception ex)
                {
                    // Any failure other than a thread abort is logged and shown. Merging then
                    // continues with whatever is already cached. The one exception is a message
                    // saying the object does not exist in the database, which ends the method with
                    // an empty result.
                    Golobal.Log.Error(ex.ToString());
                    MsgBox.ShowError(ex.Message);
                    if (ex.Message.Contains("数据库中不存在指定的对象"))
                        return "";
                }
            }
            //从缓存目录中获取扫描文件,生成合并的PDF文件
            Dictionary<string, ArrayList> dic = new Dictionary<string, ArrayList>();
            foreach (DataRowView dr in dzjDV)
            {
                // Each row's category code comes from ScanFileType, and its file is the first
                // candidate name GetFileCode finds. Rows with no file on disk are left out. Files
                // are grouped by category display name in row order.
                string type = GetScanFileType(dr["ScanFileType"].ToString());

                string CLMC = GetCLBM(type);
                string path = GetFileCode(DownLoadPath, type, dr["FileID"].ToString());

                if (File.Exists(path))
                {

                    if (dic.ContainsKey(CLMC))
                    {
                        dic[CLMC].Add(path);
                    }
                    else
                    {
                        ArrayList list = new ArrayList();
                        list.Add(path);
                        dic.Add(CLMC, list);
                    }
                }
            }
            Dictionary<string, string> pdfDic = new Dictionary<string, string>();
            foreach (KeyValuePair<string, ArrayList> dc in dic)
            {
                string fileArr = "";
                string strPDFS = @"<Root>";
                for (int i = 0; i < dc.Value.Count; i++)
                {
                    // Within a category, PDFs go in unchanged. Each run of consecutive non-PDF
                    // files is joined with ';' and converted into one temporary PDF at the end of
                    // the run. For example, [a.pdf, b.jpg, c.jpg, d.pdf] becomes a.pdf, one PDF
                    // from b and c, then d.pdf. A conversion error is shown and thrown, ending the
                    // whole method.
                    if (dc.Value[i].ToString().ToLower().EndsWith(".pdf"))
                    {
                        strPDFS += @"<F sn=""" + dc.Value[i].ToString() + @"""/>";
                    }
                    else
                    {
                        fileArr += dc.Value[i].ToString() + ";";
                        if (i + 1 == dc.Value.Count)
                        {
                            string tmpfile = "";
                            tmpfile = TempPathAll + "\\convert_" + Guid.NewGuid().ToString() + ".pdf";
                            string errocode = new ZtbFileExternalProxy().ConvertFile2PDF(fileArr.TrimEnd(';'), tmpfile, false, true);
                            if (!string.IsNullOrEmpty(errocode))
                            {
                                AlvorioWinLib.Common.MsgBox.ShowError(errocode);
                                throw new Exception(errocode);
                            }

                            strPDFS += @"<F sn=""" + tmpfile + @"""/>";
                        }
                        else if (dc.Value[i + 1].ToString().ToLower().EndsWith(".pdf"))
                        {
                            string tmpfile = "";
                            tmpfile = TempPathAll + "\\convert_" + Guid.NewGuid().ToString() + ".pdf";
                            string errocode = new ZtbFileExternalProxy().ConvertFile2PDF(fileArr.TrimEnd(';'), tmpfile, false, true);
                            if (!string.IsNullOrEmpty(errocode))
                            {
                                AlvorioWinLib.Common.MsgBox.ShowError(errocode);
                                throw new Exception(errocode);
                            }
                            strPDFS += @"<F sn=""" + tmpfile + @"""/>";
                            fileArr = "";
                        }

                    }
                }
                strPDFS += @"</Root>";
                string outPath = TempPathAll + "\\" + Guid.NewGuid().ToString() + ".pdf";
                // The per-category merge result is not checked; the GUID output path is recorded
                // either way.
                MergePdfFiles.MergePDF(outPath, strPDFS, false, false);
                if (!string.IsNullOrEmpty(outPath))
                {
                    pdfDic.Add(dc.Key.ToString(), outPath);
                }
                if (SavePDF && !string.IsNullOrEmpty(outPath))
                    File.Copy(outPath, tmpdzjPath + "\\" + dc.Key + ".pdf", true);
            }
            if (pdfDic.Count == 0)
                return "";

            string strScanPDFS = @"<Root>";
            int dcCt = 0;
            foreach (KeyValuePair<string, string> dc in pdfDic)
            {
                // The final merge gives each category an index n and puts its display name in cn,
                // in dictionary order.
                strScanPDFS += @"<F n=""" + (dcCt++).ToString() + @""" cn=""" + dc.Key + @""" sn=""" + dc.Value + @"""/>";

            }
            strScanPDFS += @"</Root>";
            // Unlike the per-category merges, an error from the final merge is thrown to the
            // caller.
            string convertPDFErrMsg = MergePdfFiles.MergePDF(dzjPath, strScanPDFS, false, false);
            if (!string.IsNullOrEmpty(convertPDFErrMsg))
                throw new Exception(convertPDFErrMsg);

            return dzjPath;
        }

        /// <summary>
        /// 获取扫描件的保存
        /// </summary>
        /// <param name="DownLoadPath"></param>
        /// <param name="Type"></param>
        /// <param name="Fileid"></param>
        /// <returns></returns>
        public string GetFileCode(string DownLoadPath, string Type, string Fileid)
        {
            // Probes the category folder for <Fileid> with .pdf, .pdf.tg, .jpg, .jpg.tg, .jpeg and
            // .jpeg.tg, in that order, returning the first that exists. When none exists, the .doc
            // candidate is returned unchecked, so callers must still test File.Exists.
            string path = DownLoadPath + "//" + Type + "//" + Fileid + ".pdf";//原扫描件文件
            if (!File.Exists(path))
            {
                path = DownLoadPath + "//" + Type + "//" + Fileid + ".pdf.tg";//转化后扫描件
            }
            if (!File.Exists(path))
            {
                path = DownLoadPath + "//" + Type + "//" + Fileid + ".jpg";//原扫描件文件
            }
            if (!File.Exists(path))
            {
                path = DownLoadPath + "//" + Type + "//" + Fileid + ".jpg.tg";//转化后扫描件
            }
            if (!File.Exists(path))
            {
                path = DownLoadPath + "//" + Type + "//" + Fileid + ".jpeg";//原扫描件文件
            }
            if (!File.Exists(path))
            {
                path = DownLoadPath + "//" + Type + "//" + Fileid + ".jpeg.tg";//转化后扫描件
            }
            if (!File.Exists(path))
            {
                path = DownLoadPath + "//" + Type + "//" + Fileid + ".doc";//原扫描件文件
            }
            return path;
        }
        /// <summary>
        /// 检查是否可以下载远程包
        /// </summary>
        /// <returns></returns>
        public virtual bool CheckCanDonloadPackage()
        {
            // Checks in two steps: ComFunction.InternetGetConnectedState, then a ConnectService
            // call to the platform web service. A null connection id, a null result or any
            // exception yields false.
            try
            {
                int dwConnectState = 0;
                if (!ComFunction.InternetGetConnectedState(ref dwConnectState, 0))
                {
                    return false;
                }
                object connId;
                object objWSResult = ComFunction.BeginInvokeWebService(TBContext.Instance.PrefecturePlatformInfo.webserviceurl,
                    "WebService", "ConnectService", out connId);
                if (connId == null)
                {
                    return false;
                }
                if (objWSResult == null)
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 缓存目录下需要下载的扫描件。
        /// </summary>
        /// <param name="DownLoadPath"></param>
        /// <param name="dzjDV"></param>
        /// <returns></returns>
        public Hashtable GetScanFileNeedDownload(string DownLoadPath, DataView dzjDV)
        {
            // Only <FileID>.pdf in the category folder counts as cached here. Missing ids are
            // collected per category code as a comma-terminated list; for example, ids 7 and 9 of
            // category 11 give {"11": "7,9,"}.
            Hashtable missHt = new Hashtable();
            foreach (DataRowView dr in dzjDV)
            {
                string type = GetScanFileType(dr["ScanFileType"].ToString());
                if (!File.Exists(DownLoadPath + "\\" + type + "\\" + dr["FileID"].ToString() + ".pdf"))
                {
                    string pathStr = "";
                    if (missHt.Contains(type))
                    {
                        pathStr = missHt[type].ToString();
                    }

                    pathStr = pathStr + dr["FileID"].ToString() + ",";
                    missHt[type] = pathStr;
                }
            }
            return missHt;
        }
        /// <summary>
        /// 获取扫描件的类型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public string GetScanFileType(string type)
        {
            // Drops everything from the last underscore, unless it is at position 0. Then, if more
            // than three characters remain, it drops the last two. So "1101_3" becomes "1101" and
            // then "11", "110_x" becomes "110" and stays, and "11201" becomes "112". The results
            // match the codes GetCLBM knows.
            int pos = type.LastIndexOf('_');
            if (pos > 0)
            {
                type = type.Substring(0, pos);
            }
            if (type.Length > 3)
            {
                type = type.Substring(0, type.Length - 2);
            }
            return type;
        }
        /// <summary>
        /// 获取文件的类别名称
        /// </summary>
        /// <param name="CLBM"></param>
        /// <returns></returns>
        public string GetCLBM(string CLBM)
        {
            // Maps codes 10 to 19 and 110 to 112 to built-in names; any other code is returned as
            // its own name. A matching CLBM row in dvScanFile then takes precedence, supplying its
            // CLMC.
            string name = "";
            switch (CLBM)
            {
                case ("10"):
                    {
                        name = "营业执照";
                        break;
                    }
                case ("11"):
                    {
                        name = "资质资格证书"; break;
                    }
                case ("12"):
                    {
                        name = "认证文件"; break;
                    }
                case ("13"):
                    {
                        name = "资格技术文件"; break;
                    }
                case ("14"):
                    {
                        name = "信誉"; break;
                    }
                case ("15"):
                    {
                        name = "委托书"; break;
                    }
                case ("16"):
                    {
                        name = "身份证"; break;
                    }
                case ("17"):
                    {
                        name = "履约信用信息"; break;
                    }
                case ("18"):
                    {
                        name = "社会保险登记证"; break;
                    }
                case ("19"):
                    {
                        name = "劳动合同"; break;
                    }
                case ("110"):
                    {
                        name = "社保缴费凭证"; break;
                    }
                case ("111"):
                    {
                        name = "项目经理"; break;
                    }
                case ("112"):
                    {
                        name = "企业负责人授权书"; break;
                    }
                default:
                    name = CLBM;
                    break;
            }
            if (dvScanFile != null)
            {
                // The filter runs on a copy of the table, so dvScanFile's own RowFilter stays
                // unchanged. Single quotes are doubled to keep the filter expression valid.
                DataView dv = dvScanFile.Table.Copy().DefaultView;
                dv.RowFilter = " CLBM='" + (CLBM ?? "").Replace("'", "''") + "'";
                if (dv.Count > 0)
                {
                    name = dv[0]["CLMC"].ToString();
                }
            }
            return name;
        }
        /// <summary>
        /// 20个一个包
        /// </summary>
        /// <param name="str"></param>
        /// <param name="groupNum"></param>
        /// <returns></returns>
        public virtual List<string> GetScanFileGroup(string[] str, int groupNum = 20)
        {
            // Expects an array split from a comma-terminated list, whose last element is empty, so
            // the loop stops before it. For example, "1,...,45," with groupNum 20 gives groups of
            // ids 1–20, 21–40 and 41–45. An array of length 0 or 1 yields an empty list.
            List<string> l1 = new List<string>();
            string pathStr = "";
            int proNum = 1;
            for (int iPurch = 0; iPurch < str.Length - 1; ++iPurch)
            {
                pathStr = pathStr + str[iPurch] + ",";

                if (proNum % groupNum == 0)
                {
                    l1.Add(pathStr.TrimEnd(','));
                    pathStr = "";
                }
                proNum++;
            }

            if (!string.IsNullOrEmpty(pathStr.TrimEnd(',')))
            {
                l1.Add(pathStr.TrimEnd(','));
            }
            return l1;
        }


        #endregion
        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="Ids"></param>
        /// <param name="Type"></param>
        /// <param name="DownLoadPath"></param>
        public virtual void DownLoadPackage(string Ids, string Type, string DownLoadPath)
        {
            // Fetches one id group from the platform web service. readFileInfoByIdList returns a
            // handle and a total size. The zip is then read in 524,288-byte pieces through a
            // reflected readFileContentByIdList8Mini method into <category>.zip. After the
            // connection is closed, the zip is extracted and its files are moved up into the
            // category folder. A null info result returns without downloading.
            string dianziAddress = TBContext.Instance.PrefecturePlatformInfo.webserviceurl;
            string mPContent;
            object objWSResult;
            string mPath;
            long Length;
            try
            {
                Golobal.Log.Info("调用webservice地址：" + dianziAddress + "，请求参数" + Ids);
                objWSResult = ComFunction.InvokeWebService(dianziAddress,
                    "WebService", "readFileInfoByIdList", new object[] { Ids });
                if (objWSResult == null)
                {
                    return;
                }
            }
            catch (ThreadAbortException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("获取互联网文件服务失败。", ex);
                throw new Exception("不能获取互联网文件服务，请检查网络。");
            }
            // The info result has the form <handle>★<length>. The handle identifies the remote
            // file and the connection to close, and it names the extracted subfolder.
            mPContent = objWSResult.ToString().Split('★')[0];
            Length = long.Parse(objWSResult.ToString().Split('★')[1]);
            mPath = DownLoadPath + "\\" + Type + ".zip";

            int Size = 524288;
            // The size is split into full pieces and a remainder. For example, 1,200,000 bytes
            // give 2 pieces of 524,288 bytes and a last read of 151,424 bytes at offset 1,048,576.
            long GetLength1 = Length / Size;
            long GetLength2 = Length - GetLength1 * Size;
            object objConnID = null;
            MethodInfo webMethod = ComFunction.BeginInvokeWebService(dianziAddress,
                "WebService", "readFileContentByIdList8Mini", out objConnID);

            #region for 循环
            for (long i = 0; i < GetLength1; i++)
            {
                // DoEvents lets the UI process messages between the synchronous web calls.
                System.Windows.Forms.Application.DoEvents();

                Golobal.Log.Info("调用webservice地址：" + dianziAddress + "，获取文件:" + mPContent +
                    "大小：" + Size.ToString() + "从位置:" + (i * Size).ToString());
                byte[] b = webMethod.Invoke(objConnID, new object[] { mPContent, Size, i * Size }) as byte[];
                // Each piece reopens the file with OpenOrCreate and writes at its own offset, so
                // the pieces land in place even though the stream is not kept open.
                FileStream fs1 = new FileStream(mPath, FileMode.OpenOrCreate, FileAccess.Write);
                fs1.Position = i * Size;
                fs1.Write(b, 0, b.Length);
                fs1.Close();
            }
            if (GetLength2 > 0)
            {
                System.Windows.Forms.Application.DoEvents();

                Golobal.Log.Info("调用webservice地址：" + dianziAddress + "，获取文件:" + mPContent +
                   "大小：" + GetLength2.ToString() + "从位置:" + (GetLength1 * Size).ToString());
                byte[] b = webMethod.Invoke(objConnID, new object[] { mPContent, GetLength2, GetLength1 * Size }) as byte[];
                FileStream fs1 = new FileStream(mPath, FileMode.OpenOrCreate, FileAccess.Write);
                fs1.Position = GetLength1 * Size;
                fs1.Write(b, 0, b.Length);
                fs1.Close();
            }
            #endregion
            Golobal.Log.Info("调用webservice地址：" + dianziAddress + "，关闭文件:" + mPContent);
            // CloseConnection is sent with the handle once all pieces have been read.
            ComFunction.InvokeWebService(dianziAddress, "WebService", "CloseConnection", new object[] { mPContent });

            string fileFolder = DownLoadPath + "\\" + Type;
            DirectoryOpi.Exists(fileFolder, true);
            if (!File.Exists(mPath))
            {
                return;
            }
            ZipFile zipFile = new ZipFile();
            zipFile.UnZipFile(mPath, fileFolder, "");
            // The archive is expected to hold a folder named after the handle. Its files are moved
            // straight into the category folder, which is where GetFileCode looks for them.
            string[] fileArr = Directory.GetFiles(fileFolder + "\\" + mPContent);
            foreach (string filepath in fileArr)
            {
                string filename = filepath.Substring(filepath.LastIndexOf('\\') + 1);
                FileOpi.Move(filepath, fileFolder + "\\" + filename);
            }
            Directory.Delete(fileFolder + "\\" + mPContent, true);
            FileOpi.Delete(mPath);
        }
    }
}
