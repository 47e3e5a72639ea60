/*
 * Lets a user pick a PDF, preview it, optionally watermark it, and render chosen pages to PNG, JPG
 * or BMP files, either one file per page or stacked vertically into one output image. Each chosen
 * PDF is first copied into a new GUID-named folder under TBContext.FileTmpPath. TempFilePath and
 * FileName name that copy, and the preview, the watermark handlers and btnRun_Click all read it
 * from these shared fields. A watermarked copy lives under TempFilePath_water, and btnRun_Click
 * switches to it when the custom-watermark radio is checked. Pages are rendered by
 * ConvertPDF2Image or ConvertAllPDF2Images, and SortByPageNumber and CombineImages build the
 * merged image.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using O2S.Components.PDFRender4NET;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.IService;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.Component;
using AlvorioWinLib.Common;
using Alvorio.ZTBIntelligentEvaluation.Common;
using TorveRex.Bizlogic.Helper;
using System.Drawing.Drawing2D;
using static TorveRex.Bizlogic.Golobal;

namespace TorveRex.Pro.ProForm
{
    public partial class frmConvertPDF2Pics : BaseForm
    {
        #region PDF转图片
        /// <summary>
        /// Folder of the working PDF copy, built as FileTmpPath + "\" + GUID + "\", so it always
        /// ends with a separator and code appends FileName or image names to it directly. In
        /// single-image mode the page images are also written here before they are merged.
        /// </summary>
        private string TempFilePath;
        /// <summary>
        /// Folder of the watermarked PDF copy, also ending in a separator. It is empty until
        /// watermark settings produce a copy, and it is reset to empty whenever a new PDF is
        /// chosen.
        /// </summary>
        private string TempFilePath_water;
        /// <summary>
        /// Name with extension of the chosen PDF; every temp copy keeps this name inside its own
        /// folder.
        /// </summary>
        private string FileName;
        /// <summary>
        /// Output folder from the folder dialog; btnRun_Click refuses to run while it is null or
        /// empty.
        /// </summary>
        private string OutfilePath;
        /// <summary>
        /// 水印详细
        /// </summary>
        private WatermarkEntity watermarkset;
        public frmConvertPDF2Pics()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Fills both dropdowns; GetImageFormat and GetImageSize later read back the selected text
        /// of these lists.
        /// </summary>
        public override void ShowLoad()
        {
            this.InitDDL_OutputFormat();
            this.InitDDL_OutPutSize();
        }
        protected void InitDDL_OutputFormat()
        {
            // These strings are compared literally in GetImageFormat, so the list and that switch
            // must change together.
            List<string> arrlist = new List<string>
            {
                 "PNG",
                "JPG",
                "BMP"
            };
            this.ddlOutputFormat.InitByList3(arrlist);
            // PNG is preselected.
            this.ddlOutputFormat.SelectedIndex = 0;
        }
        protected void InitDDL_OutPutSize()
        {
            // Each text must match a case in GetImageSize exactly, or the render size falls back
            // to Definition.One.
            List<string> arrlist = new List<string>
            {
                "清晰:大小比较小,图片显示模糊",
                "高清:大小中等,图片显示较清晰",
                "超高清:大小较大,图片显示最清晰"               
            };
            this.ddlOutPutSize.InitByList3(arrlist);
            // Index 1 preselects the middle entry, which GetImageSize maps to Definition.Two.
            this.ddlOutPutSize.SelectedIndex = 1;
        }

        /// <summary>
        /// Validates the chosen PDF, copies it into a new temp folder and shows that copy in the
        /// preview; a rejected file leaves the previous copy and preview in place.
        /// </summary>
        private void selectFileInput_SelectFileClick(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.FileOk += new System.ComponentModel.CancelEventHandler(ComFunction.FileDialog_FileOk);
                dlg.Multiselect = true;
                dlg.Filter = "PDF文件(*.pdf)|*.pdf";
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The name without extension is passed through two ComFunction helpers, and
                    // the file is rejected when either returns something different from the name
                    // itself.
                    var newname1 = Path.GetFileNameWithoutExtension(dlg.FileName);
                    FileName = Path.GetFileName(dlg.FileName);
                    if (!newname1.Equals(ComFunction.ReplaceFileName(newname1)))
                    {
                        MsgBox.ShowInformation("文件：" + FileName + " 名称中不能包含如下字符：~/ : *?\"<>| % ");
                        return;
                    }

                    if (!newname1.Equals(ComFunction.ReplaceAndSubFileName(newname1, 50)))
                    {
                        MsgBox.ShowInformation("文件：" + FileName + " 名称中不能包含如下字符：~/ : *?\"<>| % 长度不超过50，已自动去除");
                        return;
                    }

                    // Password-protected PDFs are refused here, before anything is copied.
                    if (ComFunction.CheckPDFHasPassword(dlg.FileName))
                    {
                        MsgBox.ShowInformation("PDF有密码，请重新选择没有密码的PDF文件");
                        return;
                    }
                    this.selectFileInput.Text = dlg.FileName;
                    // A new GUID folder for every selection keeps copies of different PDFs from
                    // overwriting each other, and it lets File.Copy run without an overwrite flag.
                    this.TempFilePath = this.TBContext.FileTmpPath + "\\" +  System.Guid.NewGuid().ToString() + "\\";
                    DirectoryOpi.Exists(TempFilePath, true);
                    try
                    {
                        File.Copy(dlg.FileName, TempFilePath + FileName);
                        // The preview is closed before it opens the copy, never the user's
                        // original file.
                        this.basePdf1.CloseFile();
                        this.basePdf1.ShowFile(TempFilePath + FileName, false);
                        // Clearing TempFilePath_water drops any watermarked copy made for the
                        // previous PDF, and the radio group returns to no watermark.
                        TempFilePath_water = "";
                        radioNoWatermark.Checked = true;
                    }
                    catch (Exception ex)
                    {
                        MsgBox.ShowInformation("文件：" + FileName + " 打开失败，该文件过大，请确认文件没有乱码再转换");
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Stretches the image onto a 200 x 200 white canvas without keeping its aspect ratio: a
        /// 400 x 100 image becomes 200 x 200. It disposes the source, so callers must not use it
        /// afterwards. It returns null on any exception.
        /// </summary>
        public Image ZoomPicture(Image SourceImage)
        {
            int width = 200;
            int height = 200;
            try
            {
                string fileExtension = SourceImage.RawFormat.ToString();
                Bitmap TargetImage = new Bitmap(width, height);  //目标图片矩形
                Graphics graphics = Graphics.FromImage(TargetImage);
                graphics.Clear(Color.White);  // 清除整个绘图面，并以白色背景色填充
                graphics.DrawImage(SourceImage, 0, 0, width, height);
                SourceImage.Dispose();  
                return TargetImage;
            }
            catch (Exception ex)
            {

            }
            return null;
        }

        /// <summary>
        /// Renders pages startPageNum..endPageNum of an open PDF into imageOutputPath, which must
        /// already end with a separator because file names are appended to it directly. The caller
        /// keeps ownership of pdfFile and must dispose it.
        /// </summary>
        public void ConvertPDF2Image(PDFFile pdfFile, string imageOutputPath, string imageName, int startPageNum, int endPageNum, ImageFormat imageFormat, Definition definition,ref bool ConvertResult)
        {
            if (!Directory.Exists(imageOutputPath))
            {
                Directory.CreateDirectory(imageOutputPath);
            }
            // Out-of-range input is normalised. On a 12-page PDF, start 0 and end 0 become 1..12,
            // end 20 becomes 12, and start 9 with end 4 is swapped to 4..9.
            if (startPageNum <= 0)
            {
                startPageNum = 1;
            }

            if (endPageNum > pdfFile.PageCount || endPageNum <= 0)
            {
                endPageNum = pdfFile.PageCount;
            }

            if (startPageNum > endPageNum)
            {
                int tempPageNum = startPageNum;
                startPageNum = endPageNum;
                endPageNum = tempPageNum;
            }
            // The flag is set to true on every call and turned false for any page of this call
            // that fails.
            ConvertResult = true;
            for (var i = startPageNum; i <= endPageNum; i++)
            {
                Image sourceImage = null;
                Bitmap colour = null;
                Bitmap target = null;
                Graphics graphics = null;
                try
                {
                    // Page indexes are zero-based, so page i is index i - 1. The resolution
                    // argument is 56 times the Definition value: One gives 56, Two gives 112 and
                    // Six gives 336.
                    sourceImage = pdfFile.GetPageImage(i - 1, 56 * (int)definition);

                     // Despite its name, max holds the shorter side. When that side is over 1080
                     // both sides are halved: a 1700 x 2200 render is saved as 850 x 1100, while
                     // 1000 x 1400 stays as it is.
                     var max = sourceImage.Width > sourceImage.Height ? sourceImage.Height : sourceImage.Width;
                     var physicsheight =   max > 1080 ? sourceImage.Height / 2 : sourceImage.Height;
                     var physicswidth = max > 1080 ? sourceImage.Width / 2 : sourceImage.Width;
                     target = new Bitmap(physicswidth, physicsheight);
                     // colour keeps a reference to the scaled bitmap, so finally still disposes it
                     // after target is replaced by the greyscale copy.
                     colour = target;
                     graphics = Graphics.FromImage(target);
                    graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    graphics.DrawImage(sourceImage,
                        new Rectangle(0, 0, physicswidth, physicsheight),
                        new Rectangle(0, 0, sourceImage.Width, sourceImage.Height),
                        GraphicsUnit.Pixel);

                    // Greyscale output is a separate bitmap of the same size.
                    if (radioBW.Checked)
                    {
                        target = BWPic(target, physicswidth, physicsheight);
                    }


                    // BWPic returns null on failure; throwing sends that page to the catch, which
                    // logs it and clears ConvertResult.
                    if (target == null)
                    {
                        throw new Exception();
                    }
                    // The name is the prefix, the page number and ImageFormat.ToString(). With
                    // prefix "PNG" and page 3 this gives "PNG3.Png", and with "JPG" it gives
                    // "JPG3.Jpeg". GetPageNumber and the explorer paths depend on this pattern.
                    target.Save(imageOutputPath + imageName + i + "." + imageFormat.ToString(), imageFormat);
                }
                catch (Exception ex)
                {
                    // One bad page is logged and skipped, and the loop goes on with the next page.
                    Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("生成图片失败，异常页码：第" + i + "页 " + "出错信息:" + ex.Message + Environment.NewLine + ex.StackTrace);
                    ConvertResult = false;
                }
                finally
                {
                    // Disposal runs for successful and failed pages alike, so a long PDF does not
                    // hold rendered bitmaps in memory.
                    if (graphics != null) graphics.Dispose();
                    if (colour != null) colour.Dispose();
                    if (target != null) target.Dispose();
                    if (sourceImage != null) sourceImage.Dispose();
                }
            }
        }

        //灰度化
        public Bitmap BWPic(Bitmap mybm,int width,int height)
        {
            try
            {
                // Callers pass the source's own width and height; larger values make GetPixel
                // throw, and the method then returns null.
                Bitmap bmap = new Bitmap(width, height);
                for (int i = 0; i < width; i++)
                {
                    for (int j = 0; j < height; j++)
                    {
                        int gray;
                        Color getcolor = mybm.GetPixel(i, j);
                        // Grey is the plain average of the channels: (200, 100, 60) becomes (120,
                        // 120, 120). FromArgb with three values makes each pixel fully opaque.
                        gray = (getcolor.R + getcolor.G + getcolor.B) / 3;
                        bmap.SetPixel(i, j, Color.FromArgb(gray, gray, gray));
                    }
                }
                return bmap;
            }
            catch (Exception ex)
            {
                TorveRex.Bizlogic.Golobal.Log.Error("转换为灰度图出错:" + ex.Message);
                // Null tells the caller that conversion failed; the error is already logged.
                return null;
            }
        }

        /// <summary>
        /// Renders every page of the PDF at pdfInputPath into imageOutputPath and reports progress
        /// through TBContext. It opens and disposes its own PDFFile.
        /// </summary>
        public bool ConvertAllPDF2Images(string pdfInputPath, string imageOutputPath, string imageName, ImageFormat imageFormat, Definition definition)
        {
            PDFFile pdfFile = PDFFile.Open(pdfInputPath);
            if (!Directory.Exists(imageOutputPath))
            {
                Directory.CreateDirectory(imageOutputPath);
            }

            // A separator is appended because image names are concatenated onto this path.
            imageOutputPath = imageOutputPath + "\\";
            var startPageNum = 1;
            var endPageNum = pdfFile.PageCount;

            // Progress step per page in percent: with 4 pages j is 25, and page i reports i * 25,
            // reaching 100 on the last page.
            decimal j = (decimal)(1 * 1.0 / endPageNum * 100);
            this.TBContext.FireInitProcessBar("开始转换", 0, 100, TorveRex.Bizlogic.ProcessEventArgs.SowType.ShowSmallState, true, "");
            for (var i = startPageNum; i <= endPageNum; i++)
            {
                Image sourceImage = null;
                Bitmap colour = null;
                Bitmap target = null;
                Graphics graphics = null;
                try{
                    // The same rendering, halving and greyscale steps as ConvertPDF2Image.
                    sourceImage = pdfFile.GetPageImage(i - 1, 56 * (int)definition);
                    var max = sourceImage.Width > sourceImage.Height ? sourceImage.Height : sourceImage.Width;
                    var physicsheight = max > 1080 ? sourceImage.Height / 2 : sourceImage.Height;
                    var physicswidth = max > 1080 ? sourceImage.Width / 2 : sourceImage.Width;
                    target = new Bitmap(physicswidth, physicsheight);
                    colour = target;
                    graphics = Graphics.FromImage(target);  
                    graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    graphics.DrawImage(sourceImage,
                        new Rectangle(0, 0, physicswidth, physicsheight),
                        new Rectangle(0, 0, sourceImage.Width, sourceImage.Height),
                        GraphicsUnit.Pixel);
                    if (radioBW.Checked)
                    {
                        target = BWPic(target, physicswidth, physicsheight);
                    }

                    // There is no null check here, so a null result from BWPic makes Save throw,
                    // and the catch below logs it like any other page failure.
                    target.Save(imageOutputPath + imageName + i + "." + imageFormat.ToString(), imageFormat);

                }catch(Exception ex)
                {
                    // Failures are only logged; no flag is kept, so callers cannot tell from the
                    // return value which pages are missing.
                    Alvorio.ZTBIntelligentEvaluation.Common.Log.Write2LogFiles("生成图片失败，异常页码：第" + i + "页 "+ "出错信息:" + ex.Message + Environment.NewLine + ex.StackTrace );
                }
                finally
                {
                    if (graphics != null) graphics.Dispose();
                    if (colour != null) colour.Dispose();
                    if (target != null) target.Dispose();
                    if (sourceImage != null) sourceImage.Dispose();
                }

                // Progress is reported after every page, including failed ones.
                this.TBContext.FireDoProcess("生成" + endPageNum + "张图片引擎中，第" + i + "张", (decimal)i * j, "",-1);
            }
            this.TBContext.FireProcessEnd();
            // In single-image mode the caller still has to merge the pages and shows its own
            // message, so the message and explorer step are skipped here.
            if (!radioSinglePage.Checked)
            {
                MsgBox.ShowOK("已完成");
                // Explorer opens with the last page's file selected, for example "PNG12.Png" for a
                // 12-page PDF.
                ComFunction.CallAppExRun("explorer.exe", "/select," + imageOutputPath + imageName + endPageNum + "." + imageFormat.ToString(), true);
            }
            // The method returns true whenever it gets this far, even if some pages failed.
            pdfFile.Dispose();
            return true;
        }

        private void txtOutPath_SelectFileClick(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves the previous output folder unchanged.
            FolderBrowserDialog outpath = new FolderBrowserDialog();
            outpath.Description = "请选择输出路径";
            if (outpath.ShowDialog() != DialogResult.OK)
                return;
            OutfilePath = outpath.SelectedPath;
            this.txtOutPath.Text = OutfilePath;
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            // A PDF must have been copied into a temp folder before anything can run.
            if (string.IsNullOrEmpty(FileName) || string.IsNullOrEmpty(TempFilePath))
            {
                MsgBox.ShowInformation("请先选择需要转换的PDF文件");
                return;
            }

            if (string.IsNullOrEmpty(OutfilePath))
            {
                MsgBox.ShowInformation("请选择图片输出路径");
                return;
            }

            // When custom watermark is checked, the watermarked folder replaces TempFilePath, and
            // the field keeps that value after this click.
            if (radioCustomWatermark.Checked)
            {
                TempFilePath = TempFilePath_water;
            }
            // The selected format text, such as "PNG", becomes the file prefix and, lowercased,
            // the merged file's extension, as in "output.png".
            var name = Convert.ToString(this.ddlOutputFormat.SelectedValue);
            if (radioOutputAll.Checked)
            {
                if (radioPageByPage.Checked)
                {
                    // Page-by-page output of all pages is written straight into the output folder.
                    ConvertAllPDF2Images(Path.Combine(TempFilePath, FileName), OutfilePath, name, GetImageFormat(), GetImageSize());
                    return;
                }
                else if (radioSinglePage.Checked)
                {
                    //先将每一页的图片输出到临时文件夹中
                    ConvertAllPDF2Images(Path.Combine(TempFilePath, FileName), TempFilePath, name, GetImageFormat(), GetImageSize());
                    //获取临时文件中所有的图片文件
                    DirectoryInfo dir = new DirectoryInfo(TempFilePath);
                    // The pattern comes from ImageFormat.ToString(), for example "*.Png", so the
                    // PDF copy in the same folder is not matched.
                    FileInfo[] filesArray = dir.GetFiles("*." + GetImageFormat().ToString(), SearchOption.TopDirectoryOnly);
                    // Sorting is needed because the file system listing is not in numeric order,
                    // and "PNG10" must follow "PNG9".
                    SortByPageNumber(filesArray, name);
                    //纵向合并图片 并输出在目标文件夹中生成单张图片
                    if (CombineImages(filesArray, OutfilePath + "/" + "output" + "." + name.ToLower(), ImageMergeOrientation.Vertical))
                    {
                        MsgBox.ShowOK("已完成");
                        ComFunction.CallAppExRun("explorer.exe", "/select," + OutfilePath + "/" + "output" + "." + name.ToLower(), true);
                    }
                }
            }
            else if (radioOutputCustom.Checked)
            {
                if (radioPageByPage.Checked)
                {
                    if (string.IsNullOrEmpty(txtYM.Text))
                    {
                        MsgBox.ShowError("请输入需要转换的页数");
                        return;
                    }

                    // For "1-3,10,11" this gives the ranges 1→3, 10→10 and 11→11, keyed by the
                    // start page.
                    Dictionary<string, string> arrlist = GetSelectPage(txtYM.Text);
                    if (arrlist.Count == 0)
                    {
                        MsgBox.ShowError("输入页数格式不正确，要与pdf页数保持一致");
                        return;
                    }
                    var output = "";
                    // One PDFFile is opened for all ranges and disposed after the loop.
                    PDFFile file = PDFFile.Open(Path.Combine(TempFilePath, FileName));
                    foreach (KeyValuePair<string, string> item in arrlist)
                    {
                        // Every range is checked before any page is rendered: the start must not
                        // exceed the end, and neither may be 0. So "5-2" and "0" are refused, and
                        // so is an end past the page count.
                        if (int.Parse(item.Key) > int.Parse(item.Value) || int.Parse(item.Key) == 0 || int.Parse(item.Value) == 0)
                        {
                            MsgBox.ShowError("输入页数格式不正确，例如：1-3，10，11，14");
                            return;
                        }
                        if (int.Parse(item.Value) > file.PageCount)
                        {
                            MsgBox.ShowError("输入页数格式不正确，要与pdf页总量保持一致");
                            return;
                        }
                    }
                    var result = true;
                    // Each range writes its pages into the output folder; ConvertPDF2Image's
                    // separator rule is met by the appended backslash.
                    foreach (KeyValuePair<string, string> item in arrlist)
                    {
                        // After the loop, output holds the end page of the last range enumerated,
                        // and that page's file is the one selected in explorer.
                        output = item.Value;
                        ConvertPDF2Image(file, OutfilePath+"\\", name, int.Parse(item.Key), int.Parse(item.Value), GetImageFormat(), GetImageSize(),ref result);
                    }
                    file.Dispose();
                    if (result)
                    {
                        MsgBox.ShowOK("已完成");
                        // The path is rebuilt with the same pattern ConvertPDF2Image uses, for
                        // example "PNG11.Png".
                        ComFunction.CallAppExRun("explorer.exe", "/select," + OutfilePath + "\\" + name + output + "." + GetImageFormat().ToString(), true);
                    }
                    else
                    {
                        var Message = "生成图片失败，请重试";
                        // A greyscale render at the highest definition gets the page-size message
                        // instead of the generic one.
                        if (radioBW.Checked && GetImageSize() == Definition.Six)
                        {
                            Message = "PDF页面过大，请重新选择清晰度再转换";
                        }
                        MsgBox.ShowInformation(Message);
                    }
                }
                else if (radioSinglePage.Checked)
                {
                    if (string.IsNullOrEmpty(txtYM.Text))
                    {
                        MsgBox.ShowError("请输入需要转换的页数");
                        return;
                    }
                    // There is no empty check here. Input such as "," yields no ranges, no pages
                    // are rendered, and the later merge of zero files fails, which shows the
                    // failure message.
                    Dictionary<string, string> arrlist = GetSelectPage(txtYM.Text);
                    
                    PDFFile file = PDFFile.Open(Path.Combine(TempFilePath, FileName));
                    foreach (KeyValuePair<string, string> item in arrlist)
                    {
                        if (int.Parse(item.Key) > int.Parse(item.Value) || int.Parse(item.Key) == 0 || int.Parse(item.Value) == 0)
                        {
                            MsgBox.ShowError("输入页数格式不正确，例如：1-3，10，11，14");
                            // The PDF is disposed before each early return in this branch.
                            file.Dispose();
                            return;
                        }
                        if (int.Parse(item.Value) > file.PageCount)
                        {
                            MsgBox.ShowError("输入页数格式不正确，要与pdf页总量保持一致");
                            file.Dispose();
                            return;
                        }
                    }
                    // Page images left in the temp folder by an earlier run are removed first.
                    foreach (FileInfo oldImage in new DirectoryInfo(TempFilePath).GetFiles("*." + GetImageFormat().ToString(), SearchOption.TopDirectoryOnly))
                    {
                        oldImage.Delete();
                    }
                    var result = true;
                    foreach (KeyValuePair<string, string> item in arrlist)
                    {
                        var output = item.Value;
                        // In this mode the pages go to the temp folder, which ends with a
                        // separator, and are merged from there afterwards.
                        ConvertPDF2Image(file, TempFilePath, name, int.Parse(item.Key), int.Parse(item.Value), GetImageFormat(), GetImageSize(), ref result);
                    }
                    file.Dispose();

                    //获取临时文件中所有的图片文件
                    DirectoryInfo dir = new DirectoryInfo(TempFilePath);
                    // Only page images in the temp folder match; the old images were deleted
                    // above, so the merge contains exactly the pages of this run.
                    FileInfo[] filesArray = dir.GetFiles("*." + GetImageFormat().ToString(), SearchOption.TopDirectoryOnly);
                    SortByPageNumber(filesArray, name);
                    //纵向合并图片 并输出在目标文件夹中生成单张图片
                    if (   CombineImages(filesArray, OutfilePath + "/" + "output" + "." + name.ToLower(), ImageMergeOrientation.Vertical) && result)
                    {
                        // Success needs both a successful merge and every page of the last
                        // ConvertPDF2Image call rendered.
                        MsgBox.ShowOK("已完成");
                        ComFunction.CallAppExRun("explorer.exe", "/select," + OutfilePath + "/" + "output" + "." + name.ToLower(), true);
                        return;
                    }
                    // Reached when the merge fails or a page failed; CombineImages has already
                    // shown its own error when the merge failed.
                    var Message = "生成图片失败，请重试";
                    if (radioBW.Checked && GetImageSize() == Definition.Six)
                    {
                        Message = "PDF页面过大，请重新选择清晰度再转换";
                    }
                    MsgBox.ShowInformation(Message);
                }
            }
        }

        /// <summary>
        /// 按页码顺序排列图片文件
        /// </summary>
        private void SortByPageNumber(FileInfo[] files, string imageName)
        {
            // Files whose names do not end in a page number sort to the end, because GetPageNumber
            // gives them int.MaxValue.
            Array.Sort(files, (x, y) => GetPageNumber(x, imageName).CompareTo(GetPageNumber(y, imageName)));
        }

        /// <summary>
        /// Strips the extension and the prefix length and parses the rest: "PNG12.Png" with prefix
        /// "PNG" gives 12. Only the prefix length is compared, not its text.
        /// </summary>
        private int GetPageNumber(FileInfo file, string imageName)
        {
            int page;
            var shortName = Path.GetFileNameWithoutExtension(file.Name);
            if (shortName.Length > imageName.Length && int.TryParse(shortName.Substring(imageName.Length), out page))
            {
                return page;
            }
            // Names that are too short or not numeric after the prefix get the highest value.
            return int.MaxValue;
        }

        /// <summary>
        /// Parses page input such as "1-3,10,11" into start→end pairs, with both kept as strings;
        /// single pages map to themselves. Empty input returns an empty dictionary.
        /// </summary>
        public Dictionary<string, string> GetSelectPage(string inputVal)
        {
            Dictionary<string, string> arrlist = new Dictionary<string, string>();
            string[] inputValarr;
            string start = "", end = "";
            if (!string.IsNullOrEmpty(inputVal))
            {
                if (inputVal.Contains(","))
                {
                    inputValarr = inputVal.Split(',');
                    foreach (string item in inputValarr)
                    {
                        if (item.Contains("-"))
                        {
                            // Only the first two parts count: "2-5-7" becomes 2→5, and "3-" gives
                            // an empty end, so the item is skipped.
                            start = item.Split('-')[0];
                            end = item.Split('-')[1];
                        }
                        else
                        {
                            start = item;
                            end = item;
                        }

                        // Empty items, as in "1,,3", are skipped.
                        if (!string.IsNullOrEmpty(start) && !string.IsNullOrEmpty(end))
                        {
                            // The start page is the dictionary key. A repeated start, as in
                            // "3,3-5", keeps the range with the later end page.
                            if (!arrlist.ContainsKey(start) || int.Parse(end) > int.Parse(arrlist[start]))
                            {
                                arrlist[start] = end;
                            }
                        }
                    }
                }
                else
                {
                    if (inputVal.Contains("-"))
                    {
                        start = inputVal.Split('-')[0];
                        end = inputVal.Split('-')[1];
                    }
                    else
                    {
                        start = inputVal;
                        end = inputVal;
                    }

                    if (!string.IsNullOrEmpty(start) && !string.IsNullOrEmpty(end))
                    {
                        // Without a comma there is exactly one item, so Add cannot meet a
                        // duplicate key.
                        arrlist.Add(start, end);
                    }
                }
            }
            return arrlist;
        }

        /// <summary>
        /// Unknown or missing selections fall back to PNG.
        /// </summary>
        private ImageFormat GetImageFormat()
        {
            switch (Convert.ToString(this.ddlOutputFormat.SelectedValue))
            {
                case "PNG":
                    return ImageFormat.Png;
                case "JPG":
                    return ImageFormat.Jpeg;
                case "BMP":
                    return ImageFormat.Bmp;
                default:
                    return ImageFormat.Png;
            }
        }
        /// <summary>
        /// The three texts map to 56, 112 and 336 as the resolution argument, once multiplied by 56
        /// in the converters; any other text falls back to One.
        /// </summary>
        private Definition GetImageSize()
        {
            switch (Convert.ToString(this.ddlOutPutSize.SelectedValue))
            {
                case "清晰:大小比较小,图片显示模糊":
                    return Definition.One;
                case "高清:大小中等,图片显示较清晰":
                    return Definition.Two;
                case "超高清:大小较大,图片显示最清晰":
                    return Definition.Six;
                default:
                    return Definition.One;
            }
        }

        /// <summary>
        /// 清晰度
        /// </summary>
        public enum Definition
        {
            /// <summary>
            /// Each value is multiplied by 56 when a page is rendered; GetImageSize only ever
            /// returns One, Two or Six.
            /// </summary>
            One = 1,
            Two = 2,
            Three = 3,
            Four = 4,
            Five = 5,
            Six = 6,
            Seven = 7,
            Eight = 8,
            Nine = 9,
            Ten = 12
        }

        /// <summary>
        /// 图片合并方向
        /// </summary>
        private enum ImageMergeOrientation { Horizontal, Vertical };


        /// <summary>
        /// 横向或纵向合并图片
        /// </summary>
        /// <param name="files">图片数组</param>
        /// <param name="toPath">合并后生成的图片文件存储路径</param>
        /// <param name="mergeType">合并方式</param>
        /// <returns>是否合并成功</returns>
        private bool CombineImages(FileInfo[] files, string toPath, ImageMergeOrientation mergeType = ImageMergeOrientation.Vertical)
        {
            // Stacks the image files in array order onto one canvas and saves it to toPath in the
            // selected format. Errors are reported here with a message box, and the method returns
            // false.
            string returnPath = toPath;
            //光是像素，实际大小根据分辨率和像素来，图片像素高宽
            int origWidth = 0;
            int origHeight = 0;

            try
            {
                // The first pass only measures: the width is the widest image and the height is
                // the sum of all heights.
                foreach (var file in files)
                {
                    Image im = Image.FromFile(file.FullName);
                    if (im.Width > origWidth)
                    {
                        origWidth = im.Width;
                    }
                    origHeight += im.Height;
                    im.Dispose();
                }

                // Pages of 800 x 1100 and 850 x 1100 give an 850 x 2200 canvas. An empty array
                // gives 0 x 0, which Bitmap rejects, so the catch returns false.
                Bitmap bitMap = new Bitmap(origWidth, origHeight);
                Graphics g = Graphics.FromImage(bitMap);
                // The fill colour shows beside any image narrower than the widest one.
                g.Clear(Color.FromKnownColor(KnownColor.AppWorkspace));

                int tempWidth = origWidth, tempHeight = origHeight, i = 0;

                foreach (var file in files)
                {
                    Image img = Image.FromFile(file.FullName);
                    // The first image sits at the origin; its height becomes the offset for the
                    // next image.
                    if (i == 0)
                    {
                        g.DrawImage(img, new Point(0, 0));
                        i++;
                        tempWidth = img.Width;
                        tempHeight = img.Height;
                    }
                    else
                    {
                        switch (mergeType)
                        {
                            case ImageMergeOrientation.Horizontal:
                                g.DrawImage(img, new Point(tempWidth, 0));
                                tempWidth += img.Width;
                                break;
                            case ImageMergeOrientation.Vertical:
                                // Each further image is drawn at the running height and then adds
                                // its own height, so images stack without gaps.
                                g.DrawImage(img, new Point(0, tempHeight));
                                tempHeight += img.Height;
                                break;
                            default:
                                throw new ArgumentOutOfRangeException("请选择你的图片合并方式：横向合并或纵向合并。");
                        }
                    }
                    img.Dispose();
                }
                g.Dispose();
                // The format follows the dropdown, matching the extension the callers put in
                // toPath.
                bitMap.Save(returnPath, this.GetImageFormat());
                bitMap.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                // A collection is forced so the memory from a failed large merge is released
                // before the user retries.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                MsgBox.ShowError("生成图片失败，转换为图片文件过大如内存不足等情况，请重试");
                return false;
            }
        }

        /// <summary>
        /// Shows the page input and its example hint only for the custom page range option.
        /// </summary>
        private void radioOutputCustom_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioOutputCustom.Checked)
            {
                // Old input is cleared every time the field appears.
                this.txtYM.Text = "";
                this.txtYM.Visible = true;
                this.txtTS.Visible = true;
            }
            else
            {
                this.txtYM.Visible = false;
                this.txtTS.Visible = false;
            }
        }

        private void txtYM_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, backspace (8), '-' and ',' are accepted while typing, which is the
            // alphabet GetSelectPage parses.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '-' && e.KeyChar != ',')
            {
                e.Handled = true;
            }
        }

        private void radioCustomWatermark_CheckedChanged(object sender, EventArgs e)
        {
            // Switches the preview to the watermarked copy, building it from the saved
            // watermarkset when none exists yet. Without saved settings, it falls back to the
            // plain copy.
            if (radioCustomWatermark.Checked)
            {
                basePdf1.CloseFile();
                var watertxt = TempFilePath + FileName;
                if (string.IsNullOrEmpty(this.TempFilePath_water))
                {
                    if (watermarkset != null)
                    {
                        TempFilePath_water = this.TBContext.FileTmpPath + "\\" + System.Guid.NewGuid().ToString() + "\\";
                        var waterTarget = TempFilePath_water + FileName;
                        // The new GUID folder is prepared before WatermarkHelper writes the
                        // watermarked PDF into it.
                        DirectoryOpi.TruncateDirPath(TempFilePath_water, true);
                        // A text watermark uses the text, colour, size, rotation and opacity
                        // settings; any other type is treated as an image watermark.
                        if (watermarkset.WaterType == "文本水印")
                        {
                            WatermarkHelper.InsertTxtWatermark(watertxt, waterTarget, watermarkset.WaterText, watermarkset.ColorFillInt, watermarkset.FontSize, watermarkset.Rotation, watermarkset.Opacity);
                        }
                        else
                        {
                            WatermarkHelper.InsertImageWatermark(watertxt, waterTarget, watermarkset.WaterImagePath, watermarkset.Rotation, watermarkset.Opacity);
                        }
                    }
                }
                // The watermarked file is previewed only when it really exists; otherwise the
                // plain copy at watertxt stays in view.
                if (File.Exists(TempFilePath_water + FileName) && !string.IsNullOrEmpty(TempFilePath_water))
                {
                    watertxt = TempFilePath_water + FileName;
                }
                basePdf1.ShowFile(watertxt, false);
                // The settings link is shown only while custom watermark is selected.
                this.linkSetWater.Visible = true;
            }
            else
            {
                this.linkSetWater.Visible = false;
            }
        }

        /// <summary>
        /// Lets the user pick a watermark image. When custom watermark is on, it builds a merged
        /// PDF from that image and makes a fresh copy the new working file and preview.
        /// </summary>
        private void selectFileWater_SelectFileClick(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.FileOk += new System.ComponentModel.CancelEventHandler(ComFunction.FileDialog_FileOk);
                dlg.Multiselect = true;
                dlg.Filter = "JPG|*.jpg|PNG|*.png|Bmp|*.bmp";
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    var newname1 = Path.GetFileNameWithoutExtension(dlg.FileName);
                    var waterFileName = Path.GetFileName(dlg.FileName);
                    if (!newname1.Equals(ComFunction.ReplaceFileName(newname1)))
                    {
                        MsgBox.ShowInformation("文件：" + waterFileName + " 名称中不能包含如下字符：~/ : *?\"<>| % ");
                        return;
                    }

                    if (!newname1.Equals(ComFunction.ReplaceAndSubFileName(newname1, 50)))
                    {
                        MsgBox.ShowInformation("文件：" + waterFileName + " 名称中不能包含如下字符：~/ : *?\"<>| % 长度不超过50，已自动去除");
                        return;
                    }
                    this.selectFileWater.Text = dlg.FileName;
                    var pdf = this.selectFileInput.Text;
                    // A PDF must be chosen first, because the image is merged into it.
                    if (string.IsNullOrEmpty(pdf))
                    {
                        MsgBox.ShowInformation("请先选择PDF文件");
                        return;
                    }
                    if (this.radioCustomWatermark.Checked)
                    {
                        if (string.IsNullOrEmpty(selectFileWater.Text))
                        {
                            MsgBox.ShowError("请选择水印");
                        }
                        if (File.Exists(pdf))
                        {
                            TempFilePath = this.TBContext.FileTmpPath + "\\" +  System.Guid.NewGuid().ToString() + "\\";
                            DirectoryOpi.Exists(TempFilePath, true);
                            // The image is scaled to 200 x 200 before merging; it is saved as
                            // tempShuiyin.png in its own GUID folder.
                            Image img = ZoomPicture(Image.FromFile(selectFileWater.Text));//必须进行转换，否则后面使用的不是改变的大小
                            img.Save(TempFilePath + "tempShuiyin.png");
                            img.Dispose();//添加用完资源就立马释放
                            // MergeWithWater returns the path of the merged PDF, and that path
                            // replaces pdf for the copy below.
                            pdf = this.TBContext.ProjectFileInfo.MergeWithWater(pdf, TempFilePath + "tempShuiyin.png", this.TBContext, true) ;
                        }
                    }
                    // TempFilePath moves to yet another GUID folder holding either the original or
                    // the merged PDF, so later conversions use this copy.
                    TempFilePath = this.TBContext.FileTmpPath + "\\" +  System.Guid.NewGuid().ToString() + "\\";
                    DirectoryOpi.Exists(TempFilePath, true);
                    File.Copy(pdf, TempFilePath + FileName);
                    this.basePdf1.CloseFile();
                    this.basePdf1.ShowFile(TempFilePath + FileName, false);
                }
            }
        }

        private void radioNoWatermark_CheckedChanged(object sender, EventArgs e)
        {
            // Returns the preview to the working copy in TempFilePath; it does nothing before a
            // PDF has been chosen.
            if (this.radioNoWatermark.Checked)
            {
                if (this.selectFileInput.Text == "")
                {
                    return;
                }
                basePdf1.CloseFile();
                this.basePdf1.ShowFile(TempFilePath + FileName, false);
            }
        }

        /// <summary>
        /// Opens the watermark settings dialog on the original PDF. On OK it stores the settings,
        /// previews the file at the dialog's target path and selects custom watermark.
        /// </summary>
        private void LinkSetWater_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(selectFileInput.Text))
            {
                MsgBox.ShowInformation("请先选择PDF文件");
                return;
            }
            //临时pdf文件，方便删除
            var TempFilePath = this.TBContext.FileTmpPath + "\\" +  System.Guid.NewGuid().ToString() + "\\";
            // The TempFilePath used here is a local variable, so the field still points at the
            // working copy; only TempFilePath_water is changed, and only on OK.
            var path = TempFilePath + FileName;

            using (PDFComponent.frmWatermarkSet form = new PDFComponent.frmWatermarkSet())
            {
                form.TBContext = this.TBContext;
                form.PdfPath = selectFileInput.Text;
                form.TargetPath = path;
                form.BringToFront();
                if (watermarkset != null)
                {
                    // Earlier settings are passed in, so the dialog opens with them.
                    form.watermarkset = watermarkset;
                }
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    watermarkset = form.watermarkset;
                    //显示出效果
                    TempFilePath_water = Path.GetDirectoryName(path) + "\\";
                    // The preview shows the target path, which the dialog is given as its output
                    // file.
                    this.basePdf1.CloseFile();
                    this.basePdf1.ShowFile(path, false);
                    // The handler is detached while the radio is checked, so
                    // radioCustomWatermark_CheckedChanged does not close and reload the preview
                    // just set.
                    radioCustomWatermark.CheckedChanged -= radioCustomWatermark_CheckedChanged;
                    radioCustomWatermark.Checked = true;
                    radioCustomWatermark.CheckedChanged += radioCustomWatermark_CheckedChanged;
                }
            }
        }
        #endregion
    }
}
