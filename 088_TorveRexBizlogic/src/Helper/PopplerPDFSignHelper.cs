/*
 * Supports a PDF signing screen: it turns base64 signature images into PNGs with near-white pixels
 * cleared and sized to fit, maps a point clicked in the viewer to PDF page coordinates, and builds
 * the technical-bid catalog either as a WinForms tree or as a viewer JSON tree. Both tree builders
 * query the project database held in TBContext.Instance, copy each attached PDF into a working
 * folder under the template path, and point the tree at that copy. SetTechJson also returns a flat
 * list of those copies in the order they were found, and SignFileSort later uses that order to
 * sort the signed results. Conversion between pixels and points, at 72 points per inch, links
 * image size to page placement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using TorveRex.Bizlogic.EntityPro;
using static TorveRex.Bizlogic.EntityPro.PopplerPDFSignEntity;
using System.Windows.Forms;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using System.Data;
using System.Drawing.Imaging;

namespace TorveRex.Bizlogic.Helper
{
    /// <summary>
    /// Holds no state of its own; database access, template paths and the CA context all come from
    /// TBContext.Instance. The two tree builders are virtual instance methods, and all other
    /// members are static.
    /// </summary>
    public class PopplerPDFSignHelper
    {
        /// <summary>
        /// Win32 entry points for a window's device context and its device capabilities;
        /// SetLastError lets the Win32 error code be read after a failed call.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetDC", SetLastError = true)]
        private static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps", SetLastError = true)]
        private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        /// <summary>
        /// 图片电子化
        /// </summary>
        /// <param name="Base64StringImg"></param>
        /// <returns></returns>
        public static string Vector(string Base64StringImg)
        {
            try
            {
                // Decodes the base64 payload into a bitmap; invalid base64 or invalid image data
                // throws here and lands in the catch, which returns an empty string.
                System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(new System.IO.MemoryStream(Convert.FromBase64String(Base64StringImg)));//初始化
                // Cloning into 32bpp ARGB gives every source format an alpha channel and makes
                // SetPixel usable, since GDI+ rejects SetPixel on indexed pixel formats.
                System.Drawing.Bitmap img = bitmap.Clone(new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height), PixelFormat.Format32bppArgb);
                // Rows are the outer loop and columns the inner one; GetPixel and SetPixel take
                // (x, y), so j is the column and i the row.
                for (int i = 0; i < img.Height; ++i)
                {
                    for (int j = 0; j < img.Width; ++j)
                    {
                        System.Drawing.Color pix = img.GetPixel(j, i);//获取像素
                        // Opacity is cut to 90 percent with integer math: A=255 gives 2295/10 =
                        // 229, and A=10 gives 9.
                        int alpha = pix.A * 9 / 10;//透明度
                        System.Drawing.Color newColor;//新颜色
                        // The test below clears pixels whose Euclidean RGB distance to white is at
                        // most 25: (250,250,250) lies about 8.7 away and becomes transparent,
                        // while (240,240,240) lies about 26 away and is kept with reduced alpha.
                        var color = System.Drawing.Color.White;
                        //与白色的颜色距离
                        if (Math.Sqrt(Math.Pow(pix.R - color.R, 2) + Math.Pow(pix.G - color.G, 2) + Math.Pow(pix.B - color.B, 2)) <= 25)
                        {
                            newColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
                        }
                        else
                        {
                            // Pixels that are not background keep their RGB values and only lose
                            // opacity, so the ink keeps its colour but becomes slightly
                            // see-through.
                            newColor = System.Drawing.Color.FromArgb(alpha, pix.R, pix.G, pix.B);
                        }
                        img.SetPixel(j, i, newColor);
                    }
                }

                System.IO.MemoryStream FMemoryStream = new System.IO.MemoryStream();
                // PNG keeps the alpha channel written above, which a format such as JPEG would
                // drop.
                img.Save(FMemoryStream, ImageFormat.Png);
                Byte[] Result = new Byte[FMemoryStream.Length];
                // Save leaves the stream positioned at its end, so the stream is rewound before
                // the bytes are read back.
                FMemoryStream.Position = 0;
                FMemoryStream.Read(Result, 0, (int)FMemoryStream.Length);
                FMemoryStream.Close();
                return Convert.ToBase64String(Result);
            }
            catch (Exception ex)
            {
                ex.ToString();
                // Any failure yields an empty string instead of an exception, so callers have to
                // test for an empty result before using it.
                return "";
            }
        }

        /// <summary>
        /// 查找节点
        /// </summary>
        /// <param name="root">要查找的父级节点</param>
        /// <param name="value">要查找匹配的tag属性</param>
        /// <returns>节点id</returns>
        public static TreeNode FindNode(TreeNode root, string value)
        {

            // Searches depth-first in pre-order: a node is tested before its children, and the
            // first match in that order wins. A null root ends that branch.
            if (root == null)
            {
                return null;
            }
            // Matching is by substring, not equality, so a value of "12" also matches the tags
            // "112" and "120". An empty value matches the first node that has any non-null tag,
            // and a null value makes Contains throw.
            if (root.Tag != null && root.Tag.ToString().Contains(value))
            {
                return root;
            }

            TreeNode node = null;
            //遍历当前节点的所有字节点
            foreach (TreeNode n in root.Nodes)
            {
                //递归查找
                node = PopplerPDFSignHelper.FindNode(n, value);
                // Stops at the first child subtree that yields a match; if none does, node stays
                // null.
                if (node != null)
                    break;
            }
            return node;
        }



        /// <summary>
        /// 数据加载至treeview 技术标
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="FileCatalog">节点编码</param>
        public virtual void SetTechNode(TreeNode parentNode, string FileCatalog)
        {
            // Working folder that receives a copy of every attached PDF shown in the tree.
            string tempath = TBContext.Instance.TemplatePath + ConstDefine.TemplatePage;
            DirectoryOpi.Exists(tempath, true);
            DataView dv = null;
            //技术标
            dv = TBContext.Instance.ProjectFileInfo.ExecuteDataView(ConstDefine.SearchFileCatalog, null);
            dv.RowFilter = ConstDefine.RowFilterTechRoot;
            TreeNode root_Tech = new TreeNode();
            // Reads the first row that passes the root filter; if no row matches, the DataView
            // indexer throws.
            root_Tech.Text = Convert.ToString(dv[0][ConstDefine.fFileCatalog]);
            root_Tech.Tag = Convert.ToString(dv[0][ConstDefine.fId] );
            dv.RowFilter = ConstDefine.RowFilterTechSection;
            foreach (DataRowView drv in dv)
            {
                // HavePFDChild runs a count query for every section row. When PDF sections exist,
                // only the section whose finterId equals AutoFileCatalog is shown; otherwise every
                // section passes.
                if (HavePFDChild())
                {
                    if (Convert.ToString(drv[ConstDefine.finterId]) != ConstDefine.AutoFileCatalog)//只加载pdf分标段
                    {
                        continue;
                    }
                }
                TreeNode node = new TreeNode();
                node.Text = Convert.ToString(drv[ConstDefine.fFileCatalog]);
                node.Tag = Convert.ToString(drv[ConstDefine.fId]);
                // Child catalog points are looked up by the section's finterId, not by its fId,
                // which is only stored in the Tag.
                foreach (DataRowView drv_point in TBContext.Instance.ProjectFileInfo.ExecuteDataView(ConstDefine.getChildCatlogByPid, new { pid = Convert.ToString(drv[ConstDefine.finterId]) }))
                {
                    TreeNode node_point = new TreeNode();
                    node_point.Text = Convert.ToString(drv_point[ConstDefine.fFileCatalog]);
                    node_point.Tag = Convert.ToString(drv_point[ConstDefine.fId]);
                    DataView dv_point = TBContext.Instance.ProjectFileInfo.ExecuteDataView(ConstDefine.searchPFDFile, new { fileCatalog = Convert.ToString(drv_point[ConstDefine.fFileCatalog]) });
                    // A point with no operator ID and no PDF rows is drawn red and gets no file
                    // children; in every other case its file rows are scanned.
                    if (String.IsNullOrEmpty(drv_point[ConstDefine.fOperatorID].ToString()) && dv_point.Count == 0)
                    {
                        node_point.ForeColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        foreach (DataRowView operatrueDrv in dv_point)
                        {
                            // A file node is made only for rows whose sign status equals
                            // AttachFileStatus, and only if the attached source file exists on
                            // disk.
                            if (operatrueDrv[ConstDefine.fSIGNSTATUS].ToString() == ConstDefine.AttachFileStatus)
                            {
                                // The source is the stored attachment named by operator ID; the
                                // copy gets the same ID plus the PDF extension inside the working
                                // folder.
                                string tempORG = TBContext.Instance.TemplatePath + ConstDefine.TemplateAttachPath + Convert.ToString(operatrueDrv[ConstDefine.fOperatorID]);
                                string tempHISTROT = tempath + ConstDefine.lineSplit + Convert.ToString(operatrueDrv[ConstDefine.fOperatorID]) + ConstDefine.pdfType;
                                if (System.IO.File.Exists(tempORG))
                                {
                                    // File.Copy without overwrite throws when the target exists,
                                    // so any earlier copy is deleted first; as a result the copy
                                    // is refreshed each time the tree is built.
                                    if (System.IO.File.Exists(tempHISTROT))
                                    {
                                        System.IO.File.Delete(tempHISTROT);
                                    }
                                    System.IO.File.Copy(tempORG, tempHISTROT);
                                    TreeNode node_file = new TreeNode();
                                    node_file.Text = Convert.ToString(operatrueDrv[ConstDefine.fFileName]);

                                    // The tag joins the copy's path and the caller's catalog code
                                    // with '+', so a handler reading it has to split the two apart
                                    // again.
                                    node_file.Tag = tempHISTROT + "+" + FileCatalog;
                                    // Only file nodes get this Name, which sets them apart from
                                    // catalog and section nodes, whose Name stays empty.
                                    node_file.Name = ConstDefine.NotClick;

                                    // ImageIndex 0 marks a signed file and 1 an unsigned one; the
                                    // ImageList attached to the TreeView has to hold the icons in
                                    // that order.
                                    if (operatrueDrv[ConstDefine.fISSIGN].ToString() == ConstDefine.AttachFileStatus)//已签章
                                    {
                                        node_file.ImageIndex = 0;
                                    }
                                    else
                                    {
                                        node_file.ImageIndex = 1;//未签章
                                    }
                                    node_point.Nodes.Add(node_file);
                                }

                            }
                        }
                    }
                    node.Nodes.Add(node_point);

                }
                root_Tech.Nodes.Add(node);
            }
            // The finished subtree is attached last, so parentNode is left untouched if any query
            // or copy above throws.
            parentNode.Nodes.Add(root_Tech);
        }
        /// <summary>
        /// 数据加载至json 技术标
        /// </summary>
        /// <param name="Name">节点名称</param>
        /// <param name="FileCatalog">节点编码</param>
        /// <param name="listTech">技术标文件列表</param>
        public virtual PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild SetTechJson(string Name, string FileCatalog, out List<PDFAndCatalog> listTech)
        {
            // Collects one PDFAndCatalog per copied file, in the order the files are met;
            // SignFileSort later sorts signed results by that order.
            listTech = new List<PDFAndCatalog>();
            string tempath = TBContext.Instance.TemplatePath + ConstDefine.TemplatePage;
            DirectoryOpi.Exists(tempath, true);
            DataView dv = null;
            //技术标
            dv = TBContext.Instance.ProjectFileInfo.ExecuteDataView(ConstDefine.SearchFileCatalog, null);
            dv.RowFilter = ConstDefine.RowFilterTechRoot;
            // The JSON root carries the tech root's catalog name and an empty url. Folder nodes
            // get an empty url, while file nodes carry the path of the copy.
            PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild root_Tech = new PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild();
            root_Tech.name = Convert.ToString(dv[0][ConstDefine.fFileCatalog]);
            root_Tech.url = "";
            dv.RowFilter = ConstDefine.RowFilterTechSection;
            List<PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild> ListChild_1 = new List<PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild>();
            foreach (DataRowView drv in dv)
            {
                // When PDF sections exist, only the AutoFileCatalog section is emitted, three
                // levels deep (section, point, file); every other section is skipped by the
                // continue below.
                if (HavePFDChild())
                {
                    if (Convert.ToString(drv[ConstDefine.finterId]) == ConstDefine.AutoFileCatalog)//表示当前是pdf分标段
                    {
                        PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild node_Parent = new PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild();
                        node_Parent.name = Convert.ToString(drv[ConstDefine.fFileCatalog]);
                        node_Parent.url = "";
                        List<PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild> ListChild_2 = new List<PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild>();
                        foreach (DataRowView drv_point in TBContext.Instance.ProjectFileInfo.ExecuteDataView(ConstDefine.getChildCatlogByPid, new { pid = Convert.ToString(drv[ConstDefine.finterId]) }))
                        {
                            PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild node_point = new PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild();
                            node_point.name = Convert.ToString(drv_point[ConstDefine.fFileCatalog]);
                            node_point.url = "";
                            DataView dv_point = TBContext.Instance.ProjectFileInfo.ExecuteDataView(ConstDefine.searchPFDFile, new { fileCatalog = Convert.ToString(drv_point[ConstDefine.fFileCatalog]) });
                            List<PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild> ListChild_3 = new List<PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild>();
                            // This is the inverse of the red-node test in SetTechNode: points with
                            // no operator ID and no PDF rows still appear, but with an empty
                            // children list.
                            if (!(String.IsNullOrEmpty(drv_point[ConstDefine.fOperatorID].ToString()) && dv_point.Count == 0))
                            {
                                foreach (DataRowView operatrueDrv in dv_point)
                                {
                                    if (operatrueDrv[ConstDefine.fSIGNSTATUS].ToString() == ConstDefine.AttachFileStatus)
                                    {
                                        string tempORG = TBContext.Instance.TemplatePath + ConstDefine.TemplateAttachPath + Convert.ToString(operatrueDrv[ConstDefine.fOperatorID]);
                                        string tempHISTROT = tempath + ConstDefine.lineSplit + Convert.ToString(operatrueDrv[ConstDefine.fOperatorID]) + ConstDefine.pdfType;
                                        if (System.IO.File.Exists(tempORG))
                                        {
                                            if (System.IO.File.Exists(tempHISTROT))
                                            {
                                                System.IO.File.Delete(tempHISTROT);
                                            }
                                            System.IO.File.Copy(tempORG, tempHISTROT);
                                            // The copy is checked again after copying, so that
                                            // only files actually present in the working folder
                                            // reach the viewer and the flat list.
                                            if (System.IO.File.Exists(tempHISTROT))
                                            {
                                                PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild node_file = new PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild();
                                                node_file.name = Convert.ToString(operatrueDrv[ConstDefine.fFileName]);
                                                node_file.url = tempHISTROT;
                                                // signstatus is reduced to one of two constants, so
                                                // any value other than AttachFileStatus counts as
                                                // unsigned.
                                                node_file.signstatus = Convert.ToString(operatrueDrv[ConstDefine.fISSIGN]) == ConstDefine.AttachFileStatus ? ConstDefine.AttachFileStatus : ConstDefine.AttachFileNotStatus;

                                                PDFAndCatalog pdfAndCatalog = new PDFAndCatalog();
                                                // Every entry gets the same FileCatalog and
                                                // FileCatalogName from the arguments; only filePath
                                                // and RealName differ from file to file.
                                                pdfAndCatalog.FileCatalog = FileCatalog;
                                                pdfAndCatalog.filePath = tempHISTROT;
                                                pdfAndCatalog.IsTech = true;
                                                // In both branches RealName is the name of the
                                                // working copy the viewer signs. SignFileSort
                                                // matches signed files against this value.
                                                pdfAndCatalog.RealName = System.IO.Path.GetFileName(tempHISTROT);
                                                pdfAndCatalog.FileCatalogName = Name;
                                                listTech.Add(pdfAndCatalog);

                                                ListChild_3.Add(node_file);
                                            }
                                        }
                                    }
                                }
                            }
                            // Children lists are always created, even when empty, so the JSON
                            // shows an empty list rather than null for points without files.
                            node_point.children = new List<PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild>();
                            node_point.children.AddRange(ListChild_3);
                            ListChild_2.Add(node_point);
                        }
                        node_Parent.children = new List<PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild>();
                        node_Parent.children.AddRange(ListChild_2);
                        ListChild_1.Add(node_Parent);
                        // The root's children are rebuilt from ListChild_1 on each pass, so after
                        // the loop the root holds every section added. If no section row passes,
                        // root_Tech.children stays unset.
                        root_Tech.children = new List<PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild>();
                        root_Tech.children.AddRange(ListChild_1);
                    }
                    continue;
                }
                // When no PDF sections exist, each section lists its files directly, two levels
                // deep; the files are looked up by the section's catalog name instead of through
                // child points.
                PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild node_Parent_1 = new PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild();
                node_Parent_1.name = Convert.ToString(drv[ConstDefine.fFileCatalog]);
                node_Parent_1.url = "";
                DataView dv_file = TBContext.Instance.ProjectFileInfo.ExecuteDataView(ConstDefine.searchPFDFile, new { fileCatalog = Convert.ToString(drv[ConstDefine.fFileCatalog]) });//获取标段下的文件
                List<PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild> ListChild_4 = new List<PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild>();
                foreach (DataRowView drv_file in dv_file)
                {
                    // Applies the same status filter, copy step and node building as the point
                    // loop above.
                    if (drv_file[ConstDefine.fSIGNSTATUS].ToString() == ConstDefine.AttachFileStatus)
                    {
                        string tempORG = TBContext.Instance.TemplatePath + ConstDefine.TemplateAttachPath + Convert.ToString(drv_file[ConstDefine.fOperatorID]);
                        string tempHISTROT = tempath + ConstDefine.lineSplit + Convert.ToString(drv_file[ConstDefine.fOperatorID]) + ConstDefine.pdfType;
                        if (System.IO.File.Exists(tempORG))
                        {
                            if (System.IO.File.Exists(tempHISTROT))
                            {
                                System.IO.File.Delete(tempHISTROT);
                            }
                            System.IO.File.Copy(tempORG, tempHISTROT);
                            if (System.IO.File.Exists(tempHISTROT))
                            {
                                PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild node_file = new PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild();
                                node_file.name = Convert.ToString(drv_file[ConstDefine.fFileName]);
                                node_file.url = tempHISTROT;
                                node_file.signstatus = Convert.ToString(drv_file[ConstDefine.fISSIGN]) == ConstDefine.AttachFileStatus ? ConstDefine.AttachFileStatus : ConstDefine.AttachFileNotStatus;

                                PDFAndCatalog pdfAndCatalog = new PDFAndCatalog();
                                pdfAndCatalog.FileCatalog = FileCatalog;
                                pdfAndCatalog.filePath = tempHISTROT;
                                pdfAndCatalog.IsTech = true;
                                pdfAndCatalog.RealName = System.IO.Path.GetFileName(tempHISTROT);
                                pdfAndCatalog.FileCatalogName = Name;
                                listTech.Add(pdfAndCatalog);

                                ListChild_4.Add(node_file);
                            }
                        }
                    }
                }
                node_Parent_1.children = new List<PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild>();
                node_Parent_1.children.AddRange(ListChild_4);
                ListChild_1.Add(node_Parent_1);
                // The same rebuild as in the PDF-section branch, so the root always reflects every
                // section processed so far.
                root_Tech.children = new List<PopplerPDFSignEntity.EpPdfViewerClass.EpPdfViewerClassChild>();
                root_Tech.children.AddRange(ListChild_1);
            }

            return root_Tech;
        }

        /// <summary>
        /// 是否具备pdf分标段catlog
        /// </summary>
        /// <returns></returns>
        private static bool HavePFDChild()
        {
            // Returns true when the count query yields a positive number; each call runs the query
            // again, so the result follows the current database contents.
            return TBContext.Instance.ProjectFileInfo.ExecuteToInt(ConstDefine.CountHavePDFflle, null) > 0;
        }
        /// <summary>
        /// 像素转换至点单位
        /// </summary>
        /// <param name="pixels">像素</param>
        /// <param name="dpi">DPI（每英寸包含像素数）</param>
        /// <returns>点</returns>
        public static float ConvertPixelsToPoints(float pixels, float dpi)
        {
            // A point is 1/72 inch, so 96 pixels at 96 dpi give 96/96*72 = 72 points. A dpi of 0
            // yields infinity or NaN rather than an exception, because this is float division.
            return (pixels / dpi) * 72;
        }
        /// <summary>
        /// 点单位转换至像素单位
        /// </summary>
        /// <param name="points">点</param>
        /// <param name="dpi">DPI（每英寸包含像素数）</param>
        /// <returns>像素</returns>
        public static float ConvertPointsToPixels(float points, float dpi)
        {
            // Inverse of ConvertPixelsToPoints: 72 points at 96 dpi give 72*96/72 = 96 pixels.
            return (points * dpi) / 72;
        }


        /// <summary>
        /// 在笔迹签章中使用 x,y 为前台坐标轴X,Y转换至JS，图片的中心点在像素分辨率单位为准
        /// </summary>
        /// <param name="x">在前台图片显示的伪坐标点</param>
        /// <param name="y">在前台图片显示的伪坐标点</param>
        /// <param name="page">page</param>
        /// <param name="reader">itext电子文档流</param>
        /// <param name="SignImgBaseString">签章Base64Str</param>
        /// <param name="exX">真实坐标</param>
        /// <param name="exY">真实坐标</param>
        public static void XYExchange_JS(float x, float y, int page, iTextSharp.text.pdf.PdfReader reader, string SignImgBaseString, out float exX, out float exY)
        {
            try
            {
                // Only the image's pixel size is used, and it is converted as if the image were
                // shown at 96 dpi.
                System.Drawing.Bitmap bp = new System.Drawing.Bitmap(new System.IO.MemoryStream(Convert.FromBase64String(SignImgBaseString)));
                int PicWidth = bp.Width;
                int PicHeight = bp.Height;
                float signWidth = PopplerPDFSignHelper.ConvertPixelsToPoints(PicWidth, 96f);//图片宽度转换至itextsharp image对象点分辨率时的大小
                float signHeight = PopplerPDFSignHelper.ConvertPixelsToPoints(PicHeight, 96f);//图片高度转换至itextsharp image对象点分辨率时的大小
                // The rotated size swaps width and height for pages turned 90 or 270 degrees, so y
                // is flipped against the height as the page is displayed.
                iTextSharp.text.Rectangle pagesize = reader.GetPageSizeWithRotation(page);//获取页面分辨率
                float pdfWidth = pagesize.Width;
                float pdfHeight = pagesize.Height;
                //y值从页面底部起算
                exX = x;
                // PDF y runs up from the bottom edge while the viewer's y runs down, which is why
                // y is flipped against the page height.
                exY = pdfHeight - y;//为了让图片处于伪坐标点的中心，这里计算了图片的偏移宽度和高度
                // The shift is 2/3 of the image size, not half. Worked case: a 192x96 px image is
                // 144x72 pt; on a page 842 pt high, x=300 and y=100 give exX = 300-72-24 = 204 and
                // exY = 742-36-12 = 694.
                exX = exX - (signWidth / 2) - (signWidth / 6);//x 偏移量
                exY = exY - (signHeight / 2) - (signHeight / 6);// y
            }
            catch
            {
                // A value of -999 on both axes signals that an exception occurred, for example
                // from undecodable image data; callers have to check for it before placing the
                // stamp.
                exX = -999;
                exY = -999;
            }
        }

        /// <summary>
        /// 判断签章是否需要缩小
        /// </summary>
        /// <param name="OriginaleBaseString"></param>
        /// <param name="BaseWidth"></param>
        /// <returns></returns>
        public static bool IsNeedResizeImage(string OriginaleBaseString, float BaseWidth, out float scale)
        {
            scale = 1f;
            // A limit of zero or less means no limit, so the result is no resize and a scale of 1.
            if (BaseWidth <= 0)
            {
                return false;
            }
            // Unlike Vector, this method does not catch decoding errors, so they reach the caller.
            System.Drawing.Bitmap bp = new System.Drawing.Bitmap(new System.IO.MemoryStream(Convert.FromBase64String(OriginaleBaseString)));
            // Only the width is compared, and the returned scale is applied to both sides by
            // ImgScaleDown. Example: a BaseWidth of 150 and an image 600 px wide give a scale of
            // 0.25, while an image exactly as wide as BaseWidth is left alone.
            if (BaseWidth < bp.Width)
            {
                scale = BaseWidth / bp.Width;
                return true;
            }
            scale = 1;
            return false;
        }

        /// <summary>
        /// Redraws the image at scale times its size with bicubic filtering and returns it as a
        /// base64 PNG; the scale produced by IsNeedResizeImage can be passed in directly.
        /// </summary>
        public static string ImgScaleDown(string OriginaleBaseString, float scale)
        {

            System.Drawing.Bitmap orgImg = new System.Drawing.Bitmap(new System.IO.MemoryStream(Convert.FromBase64String(OriginaleBaseString)));
            //初始化各变量
            int dWidth, dHeight; //需要缩小的宽和高 按比例缩小
            // Sizes are truncated, so 601 px at 0.25 becomes 150 px. A scale that truncates a side
            // to 0 makes the Bitmap constructor throw. The new bitmap defaults to 32bpp ARGB, so
            // transparency set by Vector survives the redraw.
            dWidth = (int)(orgImg.Width * scale);
            dHeight = (int)(orgImg.Height * scale);

            //初始化画布
            System.Drawing.Bitmap destImg = new System.Drawing.Bitmap(dWidth, dHeight);
            //初始化Graphics

            using (var graph = System.Drawing.Graphics.FromImage(destImg))
            {

                //设置画布内插值法模式
                graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;//平滑
                //设置画布平滑处理模式
                graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;//高质量
                //重新绘制图像
                graph.DrawImage(orgImg, new System.Drawing.Rectangle(0, 0, dWidth, dHeight));
            }

            System.IO.MemoryStream FMemoryStream = new System.IO.MemoryStream();
            destImg.Save(FMemoryStream, ImageFormat.Png);
            Byte[] Result = new Byte[FMemoryStream.Length];
            FMemoryStream.Position = 0;
            FMemoryStream.Read(Result, 0, (int)FMemoryStream.Length);
            FMemoryStream.Close();
            return Convert.ToBase64String(Result);

        }
        /// <summary>
        /// 验证USBKEY口令
        /// </summary>
        /// <param name="pwd"></param>
        /// <returns></returns>   
        public static bool CheckUserPin(string pwd)
        {
            // Only a return value of exactly 1 from the CA context counts as a correct PIN; every
            // other return code gives false.
            if (TBContext.Instance.CAContext.CheckUserPin(pwd) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 文件排序
        /// </summary>
        /// <param name="list"></param>
        /// <param name="ListPDFAndCatalogs"></param>
        /// <returns></returns>
        public static List<EpPdfSignCompleteInfo> SignFileSort(List<EpPdfSignCompleteInfo> list, List<PDFAndCatalog> ListPDFAndCatalogs)
        {
            // Maps each file name, without extension, to its position in ListPDFAndCatalogs; two
            // entries with the same name make ToDictionary throw.
            var sortListPDFAndCatalogs = ListPDFAndCatalogs.Select((item, index) => new { Name = System.IO.Path.GetFileNameWithoutExtension(item.RealName), Order = index }).ToDictionary(x => x.Name, x => x.Order);
            // Signed results are matched by the file name of their pdf path, without extension.
            // Unmatched results get int.MaxValue and go last, and because OrderBy is stable they
            // keep their relative order. Example: catalog [a, b] and results [b, x, a] give [a, b,
            // x].
            return list.OrderBy(item => { int order; return sortListPDFAndCatalogs.TryGetValue(System.IO.Path.GetFileNameWithoutExtension(item.pdf), out order) ? order : int.MaxValue; }).ToList();
        }
    }
}
