// Written for TorveRex.Bizlogic: MergePdfFiles, which joins the PDFs of a bid (or its preview)
// into one file. Written from the callers in the area parts and 061: the list is
// "<files><file id='0' bname='node name'>pdf path</file>...</files>", each file gets a bookmark of
// its node name, page numbers are stamped when asked, the project's watermark picture is laid
// under every page when given, and the result is "" or the error text the caller shows. The
// variants the callers pick by the PDF viewer in use (IsXSPDF: open types 3, 9 and 38, as 030 tests
// them literally) make the same file here. Uses the served iTextSharp.LGPLv2.Core.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace TorveRex.Bizlogic.Common
{
    public static partial class MergePdfFiles
    {
        /// <summary>Whether the PDF open type is the XS viewer's (3, 9, 38).</summary>
        public static bool IsXSPDF(string pdfOpenType)
        {
            return pdfOpenType == "3" || pdfOpenType == "9" || pdfOpenType == "38";
        }

        /// <summary>Whether the PDF open type is shown by the H5 viewer (PDFShowHelper's H5PdfTypeList).</summary>
        public static bool IsH5PDF(string pdfOpenType)
        {
            return new PDFShowHelper().H5PdfTypeList.Contains(pdfOpenType);
        }

        /// <summary>Open types of the DJ viewer. Its codes are not in the sources: the list starts empty and
        /// an area may fill it.</summary>
        public static List<string> DJPdfTypeList { get; } = new List<string>();

        /// <summary>Whether the PDF open type is the DJ viewer's (DJPdfTypeList).</summary>
        public static bool IsDJPDF(string pdfOpenType)
        {
            return DJPdfTypeList.Contains(pdfOpenType);
        }

        /// <summary>The DJ viewer's variant (019's DJMergeFile merges with its ActiveX); the same file here.</summary>
        public static string MergePDFWidhQZ4DJ(string toFile, string files, bool isFlatten, bool showPageNum = false, string tag = "", string waterPath = "")
        {
            return Merge(toFile, files, showPageNum, waterPath);
        }

        /// <summary>Merges the listed PDFs (flattened: form and signature fields are not carried over).</summary>
        public static string MergePDF(string toFile, string files, bool isFlatten = true, bool showPageNum = false, string tag = "", string waterPath = "")
        {
            return Merge(toFile, files, showPageNum, waterPath);
        }

        public static string MergePdfFilesOverloadXML(string toFile, string files, bool isFlatten, bool showPageNum = false, string tag = "", string waterPath = "")
        {
            return Merge(toFile, files, showPageNum, waterPath);
        }

        public static string MergePDFWidhQZandLog(string toFile, string files, bool isFlatten, bool showPageNum = false, string tag = "", string waterPath = "")
        {
            return Merge(toFile, files, showPageNum, waterPath);
        }

        /// <summary>The (bookmark name, path) pairs of the list, in order.</summary>
        static List<KeyValuePair<string, string>> ReadList(string files)
        {
            string xml = files.TrimStart().StartsWith("<files") ? files : "<files>" + files.Replace("</files>", "") + "</files>";
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            foreach (XmlNode node in doc.SelectNodes("/files/file"))
            {
                XmlAttribute name = node.Attributes["bname"];
                list.Add(new KeyValuePair<string, string>(name == null ? "" : name.Value, node.InnerText.Trim()));
            }
            return list;
        }

        static string Merge(string toFile, string files, bool showPageNum, string waterPath)
        {
            try
            {
                List<KeyValuePair<string, string>> list = ReadList(files);
                if (list.Count == 0)
                {
                    return "没有需要合并的PDF文件";
                }
                foreach (KeyValuePair<string, string> item in list)
                {
                    if (!File.Exists(item.Value))
                    {
                        return "文件【" + item.Key + "】不存在：" + item.Value;
                    }
                }
                string merged = toFile + ".merge";
                List<System.util.INullValueDictionary<string, object>> outlines = new List<System.util.INullValueDictionary<string, object>>();
                int pages = 0;
                using (FileStream fs = new FileStream(merged, FileMode.Create))
                {
                    Document document = new Document();
                    PdfCopy copy = new PdfCopy(document, fs);
                    document.Open();
                    foreach (KeyValuePair<string, string> item in list)
                    {
                        PdfReader reader = new PdfReader(item.Value);
                        if (!string.IsNullOrEmpty(item.Key))
                        {
                            System.util.NullValueDictionary<string, object> mark = new System.util.NullValueDictionary<string, object>();
                            mark["Title"] = item.Key;
                            mark["Action"] = "GoTo";
                            mark["Page"] = (pages + 1) + " Fit";
                            outlines.Add(mark);
                        }
                        for (int i = 1; i <= reader.NumberOfPages; i++)
                        {
                            copy.AddPage(copy.GetImportedPage(reader, i));
                        }
                        pages += reader.NumberOfPages;
                        copy.FreeReader(reader);
                        reader.Close();
                    }
                    copy.Outlines = outlines;
                    document.Close();
                }
                bool water = !string.IsNullOrEmpty(waterPath) && File.Exists(waterPath);
                if (!showPageNum && !water)
                {
                    File.Copy(merged, toFile, true);
                    File.Delete(merged);
                    return "";
                }
                PdfReader stamped = new PdfReader(merged);
                using (FileStream fs = new FileStream(toFile, FileMode.Create))
                {
                    PdfStamper stamper = new PdfStamper(stamped, fs);
                    BaseFont font = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.WINANSI, BaseFont.NOT_EMBEDDED);
                    Image picture = water ? Image.GetInstance(waterPath) : null;
                    for (int i = 1; i <= stamped.NumberOfPages; i++)
                    {
                        Rectangle size = stamped.GetPageSizeWithRotation(i);
                        if (picture != null)
                        {
                            picture.SetAbsolutePosition((size.Width - picture.Width) / 2, (size.Height - picture.Height) / 2);
                            stamper.GetUnderContent(i).AddImage(picture);
                        }
                        if (showPageNum)
                        {
                            PdfContentByte over = stamper.GetOverContent(i);
                            over.BeginText();
                            over.SetFontAndSize(font, 9);
                            over.ShowTextAligned(Element.ALIGN_CENTER, i + " / " + stamped.NumberOfPages, size.Width / 2, 20, 0);
                            over.EndText();
                        }
                    }
                    stamper.Close();
                }
                stamped.Close();
                File.Delete(merged);
                return "";
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("合并PDF出错", ex);
                return "合并PDF文件出错：" + ex.Message;
            }
        }
    }
}
