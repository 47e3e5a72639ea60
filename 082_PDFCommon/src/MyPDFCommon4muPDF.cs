/*
 * Bridges callers that give page positions with a top-left origin, as MuPDF does, to iText, whose
 * page origin is bottom-left. Write paths parse attributes from request XML nodes, flip the Y
 * values against the rotated page height, and hand the result to MyPDFCommon4iText or to a
 * PdfStamper. Read paths walk signatures, annotations and outlines and emit XmlElements with Y
 * flipped back. Bookmark edits load the outline with SimpleBookmark.GetBookmark, change or rebuild
 * it, then assign it to PdfStamper.Outlines, so the stamper must still be open; stamper-based
 * methods return null on success and a MyCommon.MyXmlReturn string on an exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

using System.Security.Cryptography.X509Certificates;

using System.Xml;
using System.util; // INullValueDictionary: the bookmark map type of the served iText 4.1.6 port

using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.security;
using Ocx4ZALDERA;
using WWBCommon; // was ZALTALORCommon: the common library (MyCommon, CStrPair) is WWBCommon
using CStrPair = WWBCommon.CStrPair;


namespace PDFCommon
{
    /// <summary>
    /// Holds only static members and no fields, so calls share nothing but the PdfReader,
    /// PdfStamper and XmlDocument the caller passes in, and the caller owns and closes those.
    /// </summary>
    public class MyPDFCommon4muPDF
    {
        //将PdfReader 文档的坐标转换为 strP1,strP2 组成的新坐标系下的坐标。strP1,strP2的位置均为新坐标系下左上角位置的坐标,在原坐标系下的坐标。
        public static iTextSharp.text.Rectangle MuPdf2iText(iTextSharp.text.pdf.PdfReader r, int PageNO, float LeftTopPosX, float LeftTopPosY, float RightBottomPosX, float RightBottomPosY)
        {
            //in MuPDF left,top is the origin of the pdf document coordinates ,and the origin of the doc

            iTextSharp.text.Rectangle r0 = r.GetPageSizeWithRotation(PageNO);
            // Only Y is flipped: a distance d from the top becomes height - d from the bottom.
            // With a rotated page size of 595 x 842, LeftTop (100, 50) and RightBottom (200, 150)
            // give y1 = 792 and y2 = 692.
            float x1 = LeftTopPosX, y1 = r0.Height - LeftTopPosY;
            float x2 = RightBottomPosX, y2 = r0.Height - RightBottomPosY;

            // Min and Max make the result independent of which corner came first, so swapped
            // corners give the same rectangle; the example ends as llx 100, lly 692, urx 200, ury
            // 792.
            float xLeft = Math.Min(x1, x2), xRight = Math.Max(x1, x2);
            float yBottom = Math.Min(y1, y2), yTop = Math.Max(y1, y2);

            // The rectangle is in the page's iText user space, ready for content-byte drawing or
            // signature placement.
            return new iTextSharp.text.Rectangle(xLeft, yBottom, xRight, yTop);

        }
        /// <summary>
        /// 把iText坐标转换为MuPdf坐标
        /// </summary>
        static iTextSharp.text.Rectangle iText2MuPdf(iTextSharp.text.pdf.PdfReader r, int PageNO, iTextSharp.text.Rectangle llrt)
        {
            //in MuPDF left,top is the origin of the pdf document coordinates ,and the origin of the doc
            iTextSharp.text.Rectangle Mullrt = new iTextSharp.text.Rectangle(llrt);

            // Uses the rotated page size, the same height MuPdf2iText flips against, so a round
            // trip through both methods returns the original Y values.
            iTextSharp.text.Rectangle r0 = r.GetPageSizeWithRotation(PageNO);

            //iText中 左下是原点
            Mullrt.Left = Mullrt.Left;
            Mullrt.Right = Mullrt.Right;

            // Top and Bottom each become distances from the top edge: with height 842, Top 792
            // turns into 50 and Bottom 692 into 150, so the returned Top holds the smaller number.
            // X values are unchanged.
            Mullrt.Top = r0.Height - Mullrt.Top;
            Mullrt.Bottom = r0.Height - Mullrt.Bottom;

            // Returns the copy made above; the rectangle passed in is not modified.
            return Mullrt;
        }

        #region 印章
        /// <summary>
        /// Opens the source file, converts the top-left box to iText space on PageNO, and lets
        /// MyPDFCommon4iText.AddSeal write the sealed result to fnDesPDF. Its integer result and
        /// the destination name, as a Desfn pair, go into the XML answer built from sXml.
        /// </summary>
        public static string AddSeal(string sXml, string fnOriPDF, string fnDesPDF, string fnPNG, string CertSN, int PageNO, float LeftTopPosX, float LeftTopPosY, float RightBottomPosX, float RightBottomPosY, string reason, string location)
        {
            try
            {
                // This reader is handed to MyPDFCommon4iText.AddSeal and is not closed in this
                // method.
                iTextSharp.text.pdf.PdfReader r=new PdfReader(fnOriPDF);
                iTextSharp.text.Rectangle position = MuPdf2iText(r, PageNO, LeftTopPosX, LeftTopPosY, RightBottomPosX, RightBottomPosY);
                int iRet=MyPDFCommon4iText.AddSeal(r, fnDesPDF, fnPNG, CertSN,PageNO, position, reason, location);
                List<CStrPair> lp = new List<CStrPair>();
                lp.Add(new CStrPair("Desfn", fnDesPDF));
                return MyCommon.MyXmlReturn(iRet, "", sXml, lp);
            }
            catch (Exception ex)
            {
                // Any exception, such as an unreadable source file, ends here with its message
                // appended to a fixed prefix; sXml is not passed on this path.
                return MyCommon.MyXmlReturn(2147549183, "加盖印章异常：" + ex.Message);
            }
        }
        /// <summary>
        /// Reads the seal request from attributes of nAddseal and forwards them to the positional
        /// overload. A null node returns null, meaning there is nothing to do. Attribute names are
        /// case sensitive, for example Reason and Location here.
        /// </summary>
        public static string AddSeal(string sXml,string Orifn, string Desfn, XmlNode nAddseal)
        {
            try
            {
                if (nAddseal == null) return null;

                // A missing attribute makes the indexer return null and the .Value access throw,
                // which lands in the catch; the same holds for every attribute read below.
                string fnPNG = nAddseal.Attributes["fnPNG"].Value;
                string CertSN = nAddseal.Attributes["CertSN"].Value;
                // int.Parse and float.Parse use the current culture, so the decimal separator in
                // the XML must match the machine's culture.
                int PageNO = int.Parse(nAddseal.Attributes["PageNO"].Value);
                float LeftTopPosX = float.Parse(nAddseal.Attributes["LeftTopPosX"].Value);
                float LeftTopPosY = float.Parse(nAddseal.Attributes["LeftTopPosY"].Value);
                float RightBottomPosX = float.Parse(nAddseal.Attributes["RightBottomPosX"].Value);
                float RightBottomPosY = float.Parse(nAddseal.Attributes["RightBottomPosY"].Value);
                string reason = nAddseal.Attributes["Reason"].Value;
                string location = nAddseal.Attributes["Location"].Value;
                // Positions are still in top-left form here; the conversion happens inside the
                // overload.
                return AddSeal(sXml,Orifn,Desfn,fnPNG, CertSN, PageNO, LeftTopPosX, LeftTopPosY, RightBottomPosX, RightBottomPosY, reason, location);
            }
            catch (Exception ex)
            {
                // Only parsing failures reach here, because the overload catches its own
                // exceptions.
                return MyCommon.MyXmlReturn(18, "加盖印章异常:" + ex.Message, sXml, null);
            }
        }
        #endregion
        #region 增加图像,矢量等
        /// <summary>
        /// Draws every Image child of nAddImage onto the open stamper, each on its own page and
        /// layer. Returns null both when the node is null and after all images are placed. The
        /// first failing image aborts the rest, but images already drawn stay in the stamper.
        /// </summary>
        public static string AddImage(string sXml,ref iTextSharp.text.pdf.PdfReader r, ref iTextSharp.text.pdf.PdfStamper st, XmlNode nAddImage)
        {
            try
            {
                if (nAddImage == null) return null;
                IEnumerator e = nAddImage.GetEnumerator();
                e.MoveNext();
                // Only direct children named Image are used; other children are ignored.
                XmlNodeList nl = nAddImage.SelectNodes("Image");
                foreach (XmlNode n in nl)
                {
                    string strWhere = n.Attributes["UnderOrOver"].Value;
                    // The match is exact and case sensitive: any value other than Under, such as
                    // under or Over, draws above the page content.
                    bool bUnder = strWhere.Equals("Under");
                    int PageNO = int.Parse(n.Attributes["PageNO"].Value);
                    float LeftTopPosX = float.Parse(n.Attributes["LeftTopPosX"].Value);
                    float LeftTopPosY = float.Parse(n.Attributes["LeftTopPosY"].Value);
                    float RightBottomPosX = float.Parse(n.Attributes["RightBottomPosX"].Value);
                    float RightBottomPosY = float.Parse(n.Attributes["RightBottomPosY"].Value);
                    string fn = n.Attributes["fn"].Value;
                    //左上和右下坐标的x,y值只能定义矩形的边界，并不能决定矩形的方向，实际绘制时由图片的原始方向决定
                    iTextSharp.text.Rectangle llrt = MuPdf2iText(r, PageNO, LeftTopPosX, LeftTopPosY, RightBottomPosX, RightBottomPosY);

                    // Under content is painted before the page's own content and over content
                    // after it, so an Under image can be hidden by opaque page content.
                    PdfContentByte cb = bUnder ? st.GetUnderContent(PageNO) : st.GetOverContent(PageNO);

                    // MyPDFCommon4iText.AddImage receives the rectangle already in iText
                    // coordinates.
                    MyPDFCommon4iText.AddImage(ref cb, llrt, fn);
                }
                return null;
            }
            catch(Exception ex)
            {
                return MyCommon.MyXmlReturn(19, "增加图像异常:" + ex.Message, sXml, null);
            }
        }
        #endregion
        #region 增加二维码
        /// <summary>
        /// Follows the same loop as AddImage, but for TwoDimension children, and the box is fixed.
        /// It starts at the top-left point and spans 40 units right and 40 units down. For example,
        /// LeftTop (100, 50) on an 842-high page gives iText llx 100, lly 752, urx 140, ury 792.
        /// </summary>
        public static string AddTwoDimension(string sXml, ref iTextSharp.text.pdf.PdfReader r, ref iTextSharp.text.pdf.PdfStamper st, XmlNode nAddTW)
        {
            try
            {
                if (nAddTW == null) return null;
                XmlNodeList nl = nAddTW.SelectNodes("TwoDimension");
                foreach (XmlNode n in nl)
                {
                    string strWhere = n.Attributes["UnderOrOver"].Value;
                    bool bUnder = strWhere.Equals("Under");
                    int PageNO = int.Parse(n.Attributes["PageNO"].Value);
                    float LeftTopPosX = float.Parse(n.Attributes["LeftTopPosX"].Value);
                    float LeftTopPosY = float.Parse(n.Attributes["LeftTopPosY"].Value);
                    float RightBottomPosX = float.Parse(n.Attributes["RightBottomPosX"].Value);
                    float RightBottomPosY = float.Parse(n.Attributes["RightBottomPosY"].Value);
                    // TwoDimensionCodeType and data are passed through unchanged;
                    // MyPDFCommon4iText.AddTwoDimension decides which code types it accepts.
                    string type = n.Attributes["TwoDimensionCodeType"].Value;
                    string strData = n.Attributes["data"].Value;
                    iTextSharp.text.Rectangle llrt = MuPdf2iText(r, PageNO, LeftTopPosX, LeftTopPosY, LeftTopPosX + 40, LeftTopPosY + 40);

                    PdfContentByte cb = bUnder ? st.GetUnderContent(PageNO) : st.GetOverContent(PageNO);
                    MyPDFCommon4iText.AddTwoDimension(ref cb, llrt, type, strData);
                }
                return null;
            }
            catch (Exception ex)
            {
                return MyCommon.MyXmlReturn(20, "增加二维码异常:" + ex.Message, sXml, null);
            }
        }
        #endregion
        #region 批注
        /// <summary>
        /// Adds one annotation per TextAnnotate child through MyPDFCommon4iText.AddAnnotate, which
        /// works on the stamper itself rather than on a content layer. Only the top-left point is
        /// read, and the annotation box is the same fixed 40 by 40 square used for codes.
        /// </summary>
        public static string AddAnnotate(string sXml, ref iTextSharp.text.pdf.PdfReader r, ref iTextSharp.text.pdf.PdfStamper st, XmlNode nTextAnnotates)
        {
            try
            {
                if (nTextAnnotates == null) return null;
                XmlNodeList nl = nTextAnnotates.SelectNodes("TextAnnotate");
                foreach (XmlNode n in nl)
                {
                    int PageNO = int.Parse(n.Attributes["PageNO"].Value);
                    float LeftTopPosX = float.Parse(n.Attributes["LeftTopPosX"].Value);
                    float LeftTopPosY = float.Parse(n.Attributes["LeftTopPosY"].Value);
                    string Title = n.Attributes["Title"].Value;
                    string Content = n.Attributes["Content"].Value;
                    iTextSharp.text.Rectangle llrt = MuPdf2iText(r, PageNO, LeftTopPosX, LeftTopPosY, LeftTopPosX + 40, LeftTopPosY + 40);

                    MyPDFCommon4iText.AddAnnotate(ref st, PageNO, llrt, Title, Content);
                }
                return null;
            }
            catch (Exception ex)
            {
                return MyCommon.MyXmlReturn(21, "增加注释异常:" + ex.Message, sXml, null);
            }
        }
        #endregion



        /// <summary>
        /// Builds a SealsInfo element describing every seal in the reader. It covers the AcroForm
        /// signatures first, verified one by one, then the seals that AddJRSeal recorded in the
        /// document Info entry JrSeals. Both kinds produce SealInfo children with a SignatureName,
        /// Position elements in top-left coordinates, a Cert and OtherInfo, so consumers of the XML
        /// can treat them alike. The elements are created with doc, but only the returned root
        /// needs appending by the caller. Exceptions are not caught here.
        /// </summary>
        public static XmlElement GetSealInfo(ref iTextSharp.text.pdf.PdfReader r, ref XmlDocument doc)
        {
            //Create a new element node.
            XmlElement sealsNode = doc.CreateElement("SealsInfo");

            AcroFields af = r.AcroFields;
            // An unsigned document gives an empty list, and the loop adds nothing.
            IList<string> names = af.GetSignatureNames();
            foreach (string name in names)
            {
                XmlElement sealInfo = doc.CreateElement("SealInfo");

                sealInfo.SetAttribute("SignatureName", name);
                // Written as 1 or 0; a signature that covers only an earlier revision of the file
                // reports 0.
                sealInfo.SetAttribute("SignatureCoversWholeDocument", af.SignatureCoversWholeDocument(name) ? "1" : "0");

                float[] fps = af.GetFieldPositions(name); // the 4.1.6 port gives [page, llx, lly, urx, ury] groups
                // Each widget takes five floats, so the test k + 4 < fps.Length visits only
                // complete groups. Ten floats give positions at k = 0 and k = 5, and a trailing
                // partial group is skipped. A signature shown on two pages therefore yields two
                // Position elements.
                for (int k = 0; k + 4 < fps.Length; k += 5)
                {
                    // The anonymous object only groups the page with its rectangle; fps[k] is the
                    // one-based page number.
                    var fp = new { page = (int)fps[k], position = new iTextSharp.text.Rectangle(fps[k + 1], fps[k + 2], fps[k + 3], fps[k + 4]) };
                    XmlElement pos = doc.CreateElement("Position");
                    pos.SetAttribute("Page", fp.page.ToString());
                    iTextSharp.text.Rectangle position = fp.position;
                    // The widget box is flipped to top-left form with iText2MuPdf, matching the
                    // positions callers supply to AddSeal.
                    position = iText2MuPdf(r, fp.page, position);
                    pos.SetAttribute("Left", (position.Left.ToString("0.0000")));
                    pos.SetAttribute("Top", (position.Top.ToString("0.0000")));
                    pos.SetAttribute("Right", (position.Right.ToString("0.0000")));
                    pos.SetAttribute("Bottom", (position.Bottom.ToString("0.0000")));

                    sealInfo.AppendChild(pos);
                }
                // VerifySignature parses the PKCS#7 data. Its certificate and chain are reported
                // as they are, and the verification outcome itself is not written to the XML.
                PdfPkcs7 pk = af.VerifySignature(name);

                XmlElement element1 = doc.CreateElement("Cert");
                // The serial number is written as upper-case hexadecimal, so 255 becomes FF, and
                // the certificate body as Base64 of its DER encoding.
                element1.SetAttribute("SN", pk.SigningCertificate.SerialNumber.ToString(16).ToUpper());
                element1.InnerXml = Convert.ToBase64String(pk.SigningCertificate.GetEncoded());

                sealInfo.AppendChild(element1);

                XmlElement element1_2 = doc.CreateElement("CertChain");
                // A null chain still produces an empty CertChain element, so the element is
                // present for every AcroForm seal.
                if (null != pk.SignCertificateChain)
                {
                    for (int i = 0; i < pk.SignCertificateChain.Length; i++)
                    {
                        XmlElement elementchildi = doc.CreateElement("Cert");
                        elementchildi.SetAttribute("SN", pk.SignCertificateChain[i].SerialNumber.ToString(16).ToUpper());
                        elementchildi.InnerXml = Convert.ToBase64String(pk.SignCertificateChain[i].GetEncoded());
                        element1_2.AppendChild(elementchildi);
                    }
                }
                sealInfo.AppendChild(element1_2);

                XmlElement element2 = doc.CreateElement("OtherInfo");

                element2.SetAttribute("Reason", pk.Reason);
                element2.SetAttribute("Location", pk.Location);
                sealInfo.AppendChild(element2);

                sealsNode.AppendChild(sealInfo);

            }

            // JrSeals is the Info key under which AddJRSeal stores its seal list; documents
            // without it skip this block.
            INullValueDictionary<string, string> info = r.Info;
            string str = null;
            if (info.TryGetValue("JrSeals", out str))
            {
                XmlElement xmlSealsNode = null;
                XmlDocument xmlDoc = new XmlDocument();
                // The stored value goes through MyCrypt.Decrypt with the same key that AddJRSeal
                // passes to MyCrypt.Encrypt. It is then loaded as XML with root JR_XML and child
                // JrSeals.
                str = MyCrypt.Decrypt(str, "{SEAL-INFO-KEY-PLACEHOLDER}");
                xmlDoc.LoadXml(str);
                XmlNode n = xmlDoc.SelectSingleNode("JR_XML");
                xmlSealsNode = n.SelectSingleNode("JrSeals") as XmlElement;

                string SealCount = xmlSealsNode.Attributes["Count"].Value;
                int SealIndex = 0;
                // The attribute names read here must stay in step with those AddJRSeal writes,
                // including the lower-case reason and location.
                XmlNodeList nlJR = xmlSealsNode.SelectNodes("JrSeal");
                foreach (object obj in nlJR)
                {
                    string CertSN = null;
                    string reason = null;
                    string location = null;
                    XmlElement seal = (XmlElement)obj;
                    CertSN = seal.Attributes["CertSN"].Value;
                    int PageBgn = int.Parse(seal.Attributes["PageBgn"].Value);
                    int PageEnd = int.Parse(seal.Attributes["PageEnd"].Value);
                    float LeftTopPosX = float.Parse(seal.Attributes["LeftTopPosX"].Value);
                    float LeftTopPosY = float.Parse(seal.Attributes["LeftTopPosY"].Value);
                    float RightBottomPosX = float.Parse(seal.Attributes["RightBottomPosX"].Value);
                    float RightBottomPosY = float.Parse(seal.Attributes["RightBottomPosY"].Value);
                    reason = seal.Attributes["reason"].Value;
                    location = seal.Attributes["location"].Value;
                    string SignTimeURI = seal.Attributes["SignTimeURI"].Value;
                    string SignTimeValue = seal.Attributes["SignTimeValue"].Value;
                    string SignTimeValueHash = seal.Attributes["SignTimeValueHash"].Value;
                    string SignResult = seal.Attributes["SignResult"].Value;

                    CertSign certSign = new CertSign();
                    // These seals have no form field name, so each gets a synthetic name from its
                    // order in the list: the first is ~JRSeal0, the second ~JRSeal1.
                    string name = "~JRSeal" + SealIndex.ToString();
                    int page;
                    // One SealInfo is emitted per page of the stored range. A seal stored with
                    // PageBgn 2 and PageEnd 4 yields three entries sharing one name, and PageEnd
                    // below PageBgn yields none.
                    for (page = PageBgn; page <= PageEnd; page++)
                    {
                        XmlElement sealInfo = doc.CreateElement("SealInfo");

                        sealInfo.SetAttribute("SignatureName", name);
                        sealInfo.SetAttribute("SignatureCoversWholeDocument", "0");
                        XmlElement pos = doc.CreateElement("Position");
                        pos.SetAttribute("Page", page.ToString());
                        iTextSharp.text.Rectangle position = new Rectangle(LeftTopPosX, LeftTopPosY, RightBottomPosX, RightBottomPosY);
                        // The stored values are already in top-left form, as AddJRSeal saved them,
                        // so they are written without conversion.
                        pos.SetAttribute("Left", (LeftTopPosX.ToString("0.0000")));
                        pos.SetAttribute("Top", (LeftTopPosY.ToString("0.0000")));
                        pos.SetAttribute("Right", (RightBottomPosX.ToString("0.0000")));
                        pos.SetAttribute("Bottom", (RightBottomPosY.ToString("0.0000")));

                        sealInfo.AppendChild(pos);

                        XmlElement element1 = doc.CreateElement("Cert");
                        element1.SetAttribute("SN", CertSN);
                        // The Cert content comes from CertSign.GetCert4SignedStrWMI applied to the
                        // stored SignResult, not from a PKCS#7 object. Unlike AcroForm seals,
                        // these entries have no CertChain element.
                        element1.InnerXml = certSign.GetCert4SignedStrWMI(SignResult);

                        sealInfo.AppendChild(element1);

                        XmlElement element2 = doc.CreateElement("OtherInfo");

                        element2.SetAttribute("Reason", reason);
                        element2.SetAttribute("Location", location);
                        sealInfo.AppendChild(element2);

                        sealsNode.AppendChild(sealInfo);
                    }
                    SealIndex++;
                }

            }
            return sealsNode;
        }
        #region 批注
        /// <summary>
        /// Lists the Text annotations of every page as Annotate elements under a new Annotates
        /// root. For each annotation dictionary the loop collects Rect, Subtype, T, Contents, Open
        /// and P. An element is emitted only when Subtype is /Text, so links, widgets and other
        /// kinds are skipped.
        /// </summary>
        public static XmlElement GetAnnotate(ref iTextSharp.text.pdf.PdfReader r, ref XmlDocument doc)
        {
            //Create a new element node.
            XmlElement Annotates = doc.CreateElement("Annotates");
            // Pages are numbered from 1, as iText numbers them, and the same number goes into each
            // Position's Page attribute.
            for (int iPageIndex = 1; iPageIndex <= r.NumberOfPages; iPageIndex++)
            {
                iTextSharp.text.pdf.PdfDictionary page = r.GetPageN(iPageIndex);
                PdfArray annots = page.GetAsArray(PdfName.Annots);
                if (null == annots) continue;//no annotation

                for (int i = 0; i < annots.Size; i++)
                {
                    // GetAsDict resolves an indirect reference to the annotation dictionary
                    // itself.
                    PdfDictionary annot = annots.GetAsDict(i);
                    PdfString contents = null, title = null;
                    PdfName subtype = null;
                    PdfBoolean open = null;
                    iTextSharp.text.Rectangle rectP = null;
                    string strIndirect = null;

                    foreach (KeyValuePair<PdfName, PdfObject> entry in annot)
                    {
                        if (!entry.Key.IsName())
                            continue;
                        if (PdfName.Rect.Equals(entry.Key))
                        {
                            if (!entry.Value.IsArray()) continue;
                            PdfArray r1 = (PdfArray)entry.Value;
                            // A Rect that is not a four-element array is ignored, and the position
                            // stays unset.
                            if (r1.Size != 4) continue;

                            XmlElement Annotate = doc.CreateElement("Annotate");

                            PdfNumber v1 = (PdfNumber)r1[0];
                            PdfObject v2i1 = r1[1];
                            PdfObject v2i2 = r1[2];
                            PdfObject v2i3 = r1[3];
                            // Rect holds two opposite corners, usually lower-left then
                            // upper-right, in iText space. They are converted like a seal box, so
                            // on an 842-high page a Rect [50 700 70 720] becomes Top 122 and
                            // Bottom 142.
                            float l = ((PdfNumber)r1[0]).FloatValue;
                            float b = ((PdfNumber)r1[1]).FloatValue;
                            float w = ((PdfNumber)r1[2]).FloatValue;
                            float h = ((PdfNumber)r1[3]).FloatValue;
                            iTextSharp.text.Rectangle position = new iTextSharp.text.Rectangle(l, b, w, h);
                            rectP = iText2MuPdf(r, iPageIndex, position);

                        }
                        else if (PdfName.Subtype.Equals(entry.Key))
                        {
                            // These casts expect the values to be stored directly in the
                            // dictionary; any other object type throws an InvalidCastException out
                            // of this method.
                            subtype = (PdfName)entry.Value;
                        }
                        else if (PdfName.T.Equals(entry.Key))
                        {
                            title = (PdfString)entry.Value;
                        }
                        else if (PdfName.Contents.Equals(entry.Key))
                        {
                            contents = (PdfString)entry.Value;
                        }
                        else if (PdfName.Open.Equals(entry.Key))
                        {
                            open = (PdfBoolean)entry.Value;
                        }
                        else if (PdfName.P.Equals(entry.Key))
                        {
                            // P is kept in its string form, which for an indirect reference shows
                            // the page object's number and generation.
                            strIndirect = entry.Value.ToString();
                        }
                    }
                    // Only /Text annotations are reported. Missing T, Contents or Open values are
                    // written as the literal text null, and Open is written as 1 or 0 when
                    // present.
                    if (null != subtype && subtype.Equals(PdfName.Text))
                    {
                        XmlElement Annote = doc.CreateElement("Annotate");
                        Annote.SetAttribute("SubType", "TEXT");
                        Annote.SetAttribute("Title", (null == title) ? "null" : title.ToString());
                        Annote.SetAttribute("Content", (null == contents) ? "null" : contents.ToString());
                        Annote.SetAttribute("OPEN", (null == open) ? "null" : (open.BooleanValue) ? "1" : "0");
                        Annote.SetAttribute("Indirect", strIndirect);//判断Page的Annots中的内容是不是Indirect也是有用的


                        XmlElement pos = doc.CreateElement("Position");
                        pos.SetAttribute("Page", iPageIndex.ToString());
                        pos.SetAttribute("Left", (rectP.Left.ToString("0.0000")));
                        pos.SetAttribute("Top", (rectP.Top.ToString("0.0000")));
                        pos.SetAttribute("Right", (rectP.Right.ToString("0.0000")));
                        pos.SetAttribute("Bottom", (rectP.Bottom.ToString("0.0000")));
                        Annote.AppendChild(pos);

                        Annotates.AppendChild(Annote);

                    }
                }
            }

            return Annotates;

        }
        #endregion
        #region 书签
        //See:http://itextpdf.com/book/pdfbookmarks
        // Bookmarks、MoreInfo、OnOpenPage、PageLabels 这个4个值单独使用，无法增加到pdf

        public static XmlElement GetBookmark(ref iTextSharp.text.pdf.PdfReader r, ref XmlDocument doc)
        {
            //Create a new element node.
            XmlElement Bookmarks = doc.CreateElement("Bookmarks");
            // SimpleBookmark.GetBookmark returns a list of maps, one per top-level outline entry
            // with nested Kids lists, or null when the document has no outline. The recursive
            // overload turns a null list into no children.
            IList<INullValueDictionary<string, Object>> bookmarkList = SimpleBookmark.GetBookmark(r);

            GetBookmark(bookmarkList, ref doc, ref Bookmarks, ref r);

            return Bookmarks;
        }

        /// <summary>
        /// Appends one BookMark element per map to root and recurses into Kids, so the XML mirrors
        /// the outline tree. Each BookMark carries a Title attribute, OriData with every raw key
        /// and string value, and MatureData. MatureData classifies the action as GotoNamed,
        /// GotoPage, URI, GotoUnknown, Unkonwn or Exception. The method always returns true;
        /// failures outside the GotoPage parsing propagate to the caller.
        /// </summary>
        static bool GetBookmark(IList<INullValueDictionary<string, Object>> list, ref XmlDocument doc, ref XmlElement root, ref PdfReader r)
        {
            if (null == list)
                return true;

            foreach (INullValueDictionary<string, Object> map in list)
            {
                XmlElement BookMark = doc.CreateElement("BookMark");

                XmlElement OriData = doc.CreateElement("OriData");
                XmlElement Keys = doc.CreateElement("Keys");
                int iOrder = 0;
                ICollection<string> KeyCol = map.Keys;
                // Keys are numbered in enumeration order as k0, k1 and so on, and values likewise
                // as v0, v1. Values that are not strings, such as the Kids list, are written as
                // empty text.
                OriData.SetAttribute("Count", KeyCol.Count.ToString());
                foreach (string key in KeyCol)
                {
                    Keys.SetAttribute("k" + (iOrder++).ToString(), key.ToString());
                }
                OriData.AppendChild(Keys);
                XmlElement Values = doc.CreateElement("Values");
                iOrder = 0;
                ICollection<Object> values = map.Values;
                foreach (Object value in values)
                {
                    Values.SetAttribute("v" + (iOrder++).ToString(), value is string ? value.ToString() : "");
                }
                OriData.AppendChild(Values);
                BookMark.AppendChild(OriData);


                XmlElement MatureData = doc.CreateElement("MatureData");
                Object Title = null, Page = null, Named = null, Open = null, Action = null;
                // TryGetValue leaves the out variable null for a missing key, so any of these five
                // may be null.
                map.TryGetValue("Title", out Title);
                map.TryGetValue("Page", out Page);
                map.TryGetValue("Named", out Named);
                map.TryGetValue("Open", out Open);
                map.TryGetValue("Action", out Action);
                // A missing Title is written as an empty string, so every BookMark has the
                // attribute.
                if (null != Title)
                    BookMark.SetAttribute("Title", Title.ToString());
                else
                    BookMark.SetAttribute("Title", "");

                #region MatureData: type=GotoNamed,GotoPage,GotoURI，Unkonwn，分析GOTO
                // Action is compared by its text. Anything other than GoTo or URI, including no
                // action at all, ends as Unkonwn with no child element.
                if (Action != null && Action.ToString().Equals("GoTo"))
                {
                    #region GOTO 命名
                    if (Named != null)
                    {
                        //98版本中没有Named属性
                        MatureData.SetAttribute("type", "GotoNamed");
                        XmlElement GoToName = doc.CreateElement("GoToNamed");

                        GoToName.SetAttribute("value", Named.ToString());

                        MatureData.AppendChild(GoToName);
                    }
                    #endregion
                    #region GOTO 页面
                    else if (Page != null)
                    {
                        MatureData.SetAttribute("type", "GotoPage");

                        try
                        {
                            string strGotoPage = Page.ToString();
                            char[] sp1 = { ' ' };
                            // The Page value is a space-separated destination such as 3 XYZ 100
                            // 700 0: page number, fit type, then the fit-specific numbers.
                            string[] Values1 = strGotoPage.Split(sp1);
                            Dictionary<string, string> dPageType = new Dictionary<string, string> { { "XYZ", "自定放大率" }, { "FIT", "默认值" }, { "FITH", "页宽适合窗口" }, { "FITV", "页高适合窗口" }, { "FITR", "适合窗口对角线" }, { "FITB", "版面适合窗口" }, { "FITBH", "版宽适合窗口" }, { "FITBV", "版高适合窗口" } };
                            // The fit type is looked up in the table above. A type not in the
                            // table, or a value with fewer parts than are read, throws; the catch
                            // then marks the entry as type Exception with no GotoPage child.
                            string strGotoPageTypeDesc = dPageType[Values1[1]];
                            XmlElement GoToPage = doc.CreateElement("GotoPage");
                            GoToPage.SetAttribute("Page", Values1[0]);
                            GoToPage.SetAttribute("type", Values1[1]);
                            GoToPage.SetAttribute("typedesc", strGotoPageTypeDesc);
                            if (Values1[1].Equals("XYZ"))
                            {
                                //iText的坐标系统坐标原点在左下，muPDF的坐标系统左上，本库的坐标处理使用的是muPDF的坐标系统

                                iTextSharp.text.Rectangle r0 = r.GetPageSizeWithRotation(int.Parse(Values1[0]));
                                GoToPage.SetAttribute("X", Values1[2]);
                                // Y is flipped to a top-left distance using the integer part of
                                // the page height, so on an 842-high page Y 700 becomes 142.
                                // int.Parse accepts only whole numbers, so a fractional or
                                // non-numeric coordinate throws and the entry becomes type
                                // Exception.
                                GoToPage.SetAttribute("Y", ((int)r0.Height - int.Parse(Values1[3])).ToString());
                                GoToPage.SetAttribute("Z", Values1[4]);
                            }
                            MatureData.AppendChild(GoToPage);
                        }
                        catch (Exception ex)
                        {
                            MatureData.SetAttribute("type", "Exception");
                        }
                    }
                    #endregion
                    else
                        MatureData.SetAttribute("type", "GotoUnknown");
                }
                else if (Action != null && Action.ToString().Equals("URI"))
                {
                    // The URI value is written even when it is empty, so a GotoURI child is
                    // present for every entry of this type.
                    MatureData.SetAttribute("type", "URI");
                    XmlElement GoToURI = doc.CreateElement("GotoURI");

                    Object URI = null;
                    map.TryGetValue("URI", out URI);
                    GoToURI.SetAttribute("value", null == URI ? "" : URI.ToString());
                    MatureData.AppendChild(GoToURI);
                }
                else
                    MatureData.SetAttribute("type", "Unkonwn");
                #endregion

                BookMark.AppendChild(MatureData);

                // The BookMark is attached to root before its Kids are built. Kids is appended to
                // BookMark afterwards, so the final tree is the same.
                root.AppendChild(BookMark);



                #region  Kids
                Object oKids;
                if (map.TryGetValue("Kids", out oKids))
                {
                    XmlElement Kids = doc.CreateElement("Kids");
                    // A Kids value that is not a list of maps becomes null through as, and the
                    // recursive call then adds nothing.
                    GetBookmark(oKids as IList<INullValueDictionary<string, Object>>, ref doc, ref Kids, ref r);

                    BookMark.AppendChild(Kids);
                }
                #endregion
            }

            return true;
        }
        /// <summary>
        /// Walks the BookMark nodes of root and, for each, finds the first outline map whose Title
        /// equals the node's Title. If NeedRemove is anything other than 0, that map is removed
        /// from list. Otherwise the search continues into the map's Kids with the node's first Kids
        /// child. Titles are matched exactly, so when two siblings share a title only the first is
        /// affected. A map without a Title, or a node without NeedRemove, throws.
        /// </summary>
        static bool RemoveBookmarks(ref IList<INullValueDictionary<string, Object>> list, XmlNode root)
        {
            XmlNodeList nl = root.SelectNodes("BookMark");

            foreach (XmlNode n in nl)
            {
                string OriTitle = n.Attributes["Title"].Value;
                bool bNeedRemove = 0 == int.Parse(n.Attributes["NeedRemove"].Value) ? false : true;
                foreach (INullValueDictionary<string, Object> map in list)
                {
                    Object oTitle = null;
                    map.TryGetValue("Title", out oTitle);
                    string strTitle = oTitle.ToString();
                    if (strTitle.Equals(OriTitle))
                    {
                        if (bNeedRemove)
                            list.Remove(map);
                        else
                        {
                            Object oKids;
                            if (map.TryGetValue("Kids", out oKids))
                            {
                                IList<INullValueDictionary<string, Object>> Kids = oKids as IList<INullValueDictionary<string, Object>>;
                                XmlNodeList nKids = n.SelectNodes("Kids");
                                if (nKids.Count > 0)
                                    RemoveBookmarks(ref Kids, nKids[0]);
                            }
                        }
                        // Stopping at the first match keeps the enumeration from continuing over a
                        // list that Remove has just changed, and limits each node to one map.
                        break;
                    }
                }
            }

            return true;

        }
        /// <summary>
        /// Loads the current outline, removes the entries marked in nRemoveBookmark, and assigns
        /// the list to st.Outlines, which replaces the document outline with it.
        /// </summary>
        public static string RemoveBookmarks(string sXml, ref PdfReader r, ref PdfStamper st, XmlNode nRemoveBookmark)
        {
            if (nRemoveBookmark == null) return null;

            try
            {
                IList<INullValueDictionary<string, Object>> bookmarkList = SimpleBookmark.GetBookmark(r);

                RemoveBookmarks(ref bookmarkList, nRemoveBookmark);
                st.Outlines = bookmarkList;
                return null;
            }
            catch (Exception ex)
            {
                return MyCommon.MyXmlReturn(22, "删除书签异常:" + ex.Message, sXml, null);
            }
        }
        /// <summary>
        /// 增加书签
        /// 规则:NeedAdd=="1" 或者 bNeekAddAll始终增加,NeedAdd==0补不增加;Goto---XYZ坐标系与GetBookMark中影藏的格式要兼容;不支持Open属性,一律为true
        /// 
        /// PDF 的书签一般在PDF首页创建,但是在其他页面创建 adobe Reader也能显示书签,使用iText增加书签也是一样
        /// PDF的书签根目录下最好只有一个节点
        /// </summary>
        static bool AddBookmarks(ref IList<INullValueDictionary<string, Object>> list, XmlNode root, ref PdfReader r, bool bNeedAddAll = false)
        {
            // Matches BookMark nodes to outline maps by exact Title, as RemoveBookmarks does. A
            // match is handled when it is flagged by NeedAdd or lies inside a subtree whose
            // ancestor was flagged. For such a match, a map mapNew is built from the node's type:
            // GotoNamed copies the named destination, GotoURI the URI, and GotoPage a page
            // destination string.
            XmlNodeList nl = root.SelectNodes("BookMark");

            foreach (XmlNode n in nl)
            {
                string OriTitle = n.Attributes["Title"].Value;
                string typeLink = n.Attributes["type"].Value;

                string strNeedAdd = n.Attributes["NeedAdd"].Value;
                // NeedAdd must be an integer: 0 means false and any other number means true. A
                // missing or non-numeric value throws and aborts the whole call through the public
                // wrapper's catch.
                bool bNeedAdd = 0 == int.Parse(strNeedAdd) ? false : true;

                foreach (INullValueDictionary<string, Object> mapData in list)
                {
                    Object oTitle = null;
                    mapData.TryGetValue("Title", out oTitle);
                    string strTitle = oTitle.ToString();
                    if (strTitle.Equals(OriTitle))
                    {
                        if (bNeedAdd || bNeedAddAll)
                        {
                            INullValueDictionary<string, Object> mapNew = new NullValueDictionary<string, Object>();
                            mapNew.Add("Title", strTitle);
                            // An unknown type returns false at once, so the remaining BookMark
                            // nodes and their children are not processed; the public wrapper
                            // ignores the return value.
                            if (typeLink.Equals("GotoNamed"))
                            {
                                XmlNode Goto = n.SelectSingleNode("GotoNamed");
                                string strGoto = Goto.Attributes["value"].Value;
                                mapNew.Add("Named", strGoto);
                                mapNew.Add("Action", "GoTo");
                            }
                            else if (typeLink.Equals("GotoURI"))
                            {
                                XmlNode GotoURI = n.SelectSingleNode("GotoURI");
                                string strGotoURI = GotoURI.Attributes["value"].Value;
                                mapNew.Add("Action", "URI");
                                mapNew.Add("URI", strGotoURI);
                            }
                            else if (typeLink.Equals("GotoPage"))
                            {
                                XmlNode Goto = n.SelectSingleNode("GotoPage");
                                string type = Goto.Attributes["type"].Value;
                                int page = int.Parse(Goto.Attributes["Page"].Value);
                                // The destination string starts with the page and fit type, for
                                // example 2 XYZ.
                                string strPage = page.ToString() + " " + type;

                                if (type.Equals("XYZ"))
                                {
                                    iTextSharp.text.Rectangle r0 = r.GetPageSizeWithRotation(page);
                                    int iX = int.Parse(Goto.Attributes["X"].Value);
                                    int iY = int.Parse(Goto.Attributes["Y"].Value);
                                    int iZ = int.Parse(Goto.Attributes["Z"].Value);
                                    // X, Y and Z must be integers. Y is turned back from a
                                    // top-left distance into iText space, the inverse of
                                    // GetBookmark: on an 842-high page, Y 142 gives 700, producing
                                    // 2 XYZ 100 700 0.
                                    strPage = strPage + " " + iX.ToString() + " " + ((int)r0.Height - iY).ToString() + " " + iZ.ToString();

                                }
                                mapNew.Add("Open", "false");
                                mapNew.Add("Page", strPage);
                                mapNew.Add("Action", "GoTo");

                            }
                            else
                                return false;

                        }

                        #region  Kids
                        // Children are visited whether or not this entry was flagged. The flag
                        // passed down is true once this entry or any ancestor was flagged, so
                        // flagging a parent covers its whole subtree.
                        Object oKids;
                        if (mapData.TryGetValue("Kids", out oKids))
                        {
                            IList<INullValueDictionary<string, Object>> Kids = oKids as IList<INullValueDictionary<string, Object>>;
                            XmlNodeList nKids = n.SelectNodes("Kids");
                            if (nKids.Count > 0)
                                AddBookmarks(ref Kids, nKids[0], ref r, bNeedAdd ? true : bNeedAddAll);
                        }
                        #endregion

                        break;

                    }
                }
            }

            return true;

        }


        /// <summary>
        /// A missing outline is replaced by an empty list before the helper runs. The list is then
        /// assigned to st.Outlines whether or not anything changed.
        /// </summary>
        public static string AddBookmarks(string sXml, ref PdfReader r, ref PdfStamper st, XmlNode nAddBookmark)
        {
            if (nAddBookmark == null) return null;
            try
            {
                IList<INullValueDictionary<string, Object>> bookmarkList = SimpleBookmark.GetBookmark(r);
                if (null == bookmarkList) bookmarkList = new List<INullValueDictionary<string, object>>();

                AddBookmarks(ref bookmarkList, nAddBookmark, ref r);
                st.Outlines = bookmarkList;
                return null;
            }
            catch (Exception ex)
            {
                return MyCommon.MyXmlReturn(23, "添加书签异常:" + ex.Message, sXml, null);
            }
        }
        /// <summary>
        /// Rebuilds one outline level from an edit script, taking each B node of root in order and
        /// pairing it with the source list by a running index iSrcIndex. F=A creates a new GoTo
        /// entry without consuming a source entry. F=D consumes the next source entry and leaves it
        /// out, and no F consumes it and keeps it. Kept and new entries get their children from the
        /// node's first K child, processed recursively into a fresh list. The B nodes must
        /// therefore list the existing entries in their original order.
        /// </summary>
        static bool SetBookmarks(ref IList<INullValueDictionary<string, Object>> list, ref List<INullValueDictionary<string, Object>> newList, XmlNode root, ref PdfReader r)
        {
            int iSrcIndex = 0;
            XmlNodeList nl = root.SelectNodes("B");

            foreach (XmlNode n in nl)
            {
                // -999 marks a coordinate that was not given; the fit choice below treats it as
                // negative.
                int x = -999, y = -999, dx = -999, dy = -999, Page = 0;
                bool Open = true;
                string strF = null;
                XmlAttribute attrForPA = n.Attributes["P"];
                // P is the page from the node and serves as the target page when P2 is absent;
                // both are used as they stand, with no offset.
                int iPageA = attrForPA == null ? 0 : int.Parse(attrForPA.Value);
                string strTitle = n.Attributes["T"].Value;
                XmlAttribute attrForF = n.Attributes["F"]; strF = attrForF == null ? null : attrForF.Value;
                if (strF == "A")//Add,原先没有，后来增加的书签
                {
                    // Only the presence of the O attribute matters: any O value gives Open false,
                    // and its absence gives true.
                    XmlAttribute attrForO = n.Attributes["O"]; Open = (attrForO == null) ? true : false;
                    XmlAttribute attrFory = n.Attributes["dy"]; dy = attrFory == null ? -999 : int.Parse(attrFory.Value);
                    XmlAttribute attrForx = n.Attributes["dx"]; dx = attrForx == null ? -999 : int.Parse(attrForx.Value);
                    XmlAttribute attrForY = n.Attributes["x"]; x = attrForY == null ? -999 : int.Parse(attrForY.Value);
                    XmlAttribute attrForX = n.Attributes["y"]; y = attrForX == null ? -999 : int.Parse(attrForX.Value);
                    XmlAttribute attrForPB = n.Attributes["P2"]; Page = attrForPB == null ? iPageA : int.Parse(attrForPB.Value);
                }

                INullValueDictionary<string, Object> mapNew = null;
                IList<INullValueDictionary<string, Object>> Kids = null;
                #region 对父书签ADD Delete使用
                if (strF == "A")
                {
                    // The page chosen above, P2 or else P, is used for the height in the Y flip.
                    Rectangle r0 = r.GetPageSizeWithRotation(Page);
                    mapNew = new NullValueDictionary<string, Object>();
                    string strPage = null;

                    mapNew.Add("Title", strTitle);
                    mapNew.Add("Open", Open ? "true" : "false");
                    // The destination depends on which coordinates are positive. With both
                    // positive it is XYZ with Y flipped, so page 2, x 100, y 200 on an 842-high
                    // page gives 2 XYZ 100 642 0. With only x positive it is FITV when y is
                    // negative and FIT when y is 0. Otherwise it is FITH when x is negative and y
                    // positive, else FIT, so x and y both -999 give FIT.
                    if (x > 0 && y > 0)
                    {
                        //iText的坐标系统坐标原点在左下，muPDF的坐标系统左上，本库的坐标处理使用的是muPDF的坐标系统
                        strPage = Page.ToString() + " XYZ " + x.ToString() + " " + ((int)r0.Height - y).ToString() + " " + "0";
                    }
                    else if (x > 0)
                    {
                        if (y < 0) strPage = Page.ToString() + " FITV"; else strPage = Page.ToString() + " FIT";
                    }
                    else
                    {
                        if (x < 0 && y > 0) strPage = Page.ToString() + " FITH"; else strPage = Page.ToString() + " FIT";
                    }
                    mapNew.Add("Page", strPage);
                    mapNew.Add("Action", "GoTo");
                }
                else if (strF == "D")//Delete
                {
                    // list[iSrcIndex] throws when the script names more existing entries than the
                    // source level has, which ends in the public wrapper's catch.
                    mapNew = list[iSrcIndex];
                    Object oTitle = null; mapNew.TryGetValue("Title", out oTitle);
                    string strNameCur = (string)oTitle;

                    // A title mismatch only shows a message box and then carries on with the
                    // source entry, so the script's order, not its titles, decides which entry is
                    // deleted or kept.
                    if (strNameCur.Trim() != strTitle.Trim())
                        System.Windows.Forms.MessageBox.Show("1书签标题不匹配,请联系软件开发商。\r\n\r\n" + strF);

                    iSrcIndex++;
                }
                else if (null == strF)
                {
                    mapNew = list[iSrcIndex];
                    Object oTitle = null; mapNew.TryGetValue("Title", out oTitle);
                    string strNameCur = (string)oTitle;

                    if (strNameCur.Trim() != strTitle.Trim())
                        System.Windows.Forms.MessageBox.Show("2书签标题不匹配,请联系软件开发商。\r\n\r\n" + strF);
                    Object oKidsCur = null;
                    if (mapNew.TryGetValue("Kids", out oKidsCur))
                        Kids = oKidsCur as IList<INullValueDictionary<string, Object>>;
                    // Kids are detached from the kept entry here and come back only as rebuilt
                    // from the node's K child, so a kept entry whose node has no K child ends with
                    // no children.
                    mapNew.Remove("Kids");
                    iSrcIndex++;


                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("不认识的书签操作标志,请联系软件开发商.\r\n\r\n" + strF);
                }
                #endregion

                #region 处理子节点
                XmlNodeList K = n.SelectNodes("K");
                // Deleted entries skip child processing. For the others, the source children, or
                // an empty list for new entries, are matched against K[0] by the same rules. Kids
                // was already removed from kept entries, so the Add below does not meet an
                // existing key.
                if (strF != "D" && K.Count > 0)
                {
                    if (null == Kids) Kids = new List<INullValueDictionary<string, Object>>();
                    List<INullValueDictionary<string, Object>> newKidsEx = new List<INullValueDictionary<string, object>>();
                    SetBookmarks(ref Kids, ref newKidsEx, K[0], ref r);
                    mapNew.Add("Kids", newKidsEx);
                }

                #endregion
                // newList receives the entries in script order, which becomes the new order of
                // this outline level.
                if (strF != "D")
                    newList.Add(mapNew);

            }

            return true;

        }


        /// <summary>
        /// Builds a fresh top-level list from the script and assigns it, not the source list, to
        /// st.Outlines, so any source entry the script does not consume is dropped.
        /// </summary>
        public static string SetBookmarks(string sXml, ref PdfReader r, ref PdfStamper st, XmlNode nSetBookmark)
        {
            if (nSetBookmark == null) return null;
            try
            {
                IList<INullValueDictionary<string, Object>> bookmarkList = SimpleBookmark.GetBookmark(r);
                if (null == bookmarkList) bookmarkList = new List<INullValueDictionary<string, object>>();

                List<INullValueDictionary<string, Object>> newList = new List<INullValueDictionary<string, object>>();
                SetBookmarks(ref bookmarkList, ref newList, nSetBookmark, ref r);

                st.Outlines = newList;
                return null;
            }
            catch (Exception ex)
            {
                return MyCommon.MyXmlReturn(24, "设置书签异常:" + ex.Message, sXml, null);
            }
        }

        /// <summary>
        /// Applies one edit to the outline tree, searching depth first. Delete removes every entry
        /// titled Name at every level. AddChild inserts Data as the first child of the first entry
        /// titled PrevName, and AddNext inserts Data directly after that entry in its own list.
        /// Returns true for Delete or a made insertion, and false when PrevName is not found or
        /// OPType is unknown.
        /// </summary>
        static bool OperBookmark(ref IList<INullValueDictionary<string, Object>> list, INullValueDictionary<string, Object> Data, string OPType, string Name, string PrevName)
        {
            if (OPType == "Delete")
            {
                int ii = list.Count;
                // Walking backwards keeps unvisited indices valid after a removal: removing index
                // 3 of 5 shifts only the entries from 4 onward, which were already visited.
                for (int i = ii - 1; i >= 0; i--)
                {
                    INullValueDictionary<string, Object> mapCur = list[i];
                    Object oTitle = null; mapCur.TryGetValue("Title", out oTitle);
                    string strNameCur = oTitle.ToString();
                    if (strNameCur == Name)
                    {
                        list.Remove(mapCur);
                    }
                    else
                    {
                        Object oKidsCur = null;
                        if (mapCur.TryGetValue("Kids", out oKidsCur))
                        {
                            IList<INullValueDictionary<string, Object>> Kids = oKidsCur as IList<INullValueDictionary<string, Object>>;
                            OperBookmark(ref Kids, Data, OPType, Name, PrevName);
                            // Remove followed by Add stores the same list object back under Kids;
                            // the recursive call has already changed it in place.
                            mapCur.Remove("Kids");
                            mapCur.Add("Kids", Kids);
                        }
                    }
                }
                return true;
            }
            else if (OPType == "AddChild")
            {
                foreach (INullValueDictionary<string, Object> mapCur in list)
                {

                    Object oTitle = null; mapCur.TryGetValue("Title", out oTitle);
                    string strNameCur = oTitle.ToString();
                    Object oKidsCur = null;
                    IList<INullValueDictionary<string, Object>> Kids = null;
                    if (mapCur.TryGetValue("Kids", out oKidsCur))
                        Kids = oKidsCur as IList<INullValueDictionary<string, Object>>;
                    if (strNameCur == PrevName)
                    {
                        if (null == Kids)
                            Kids = new List<INullValueDictionary<string, object>>();
                        else
                            mapCur.Remove("Kids");
                        // Insert at 0 makes Data the first child; a parent with no children gets a
                        // new list holding just Data.
                        Kids.Insert(0, Data);
                        mapCur.Add("Kids", Kids);
                        // Returning at once also stops the foreach before the changed collections
                        // are enumerated again.
                        return true;
                    }
                    else
                    {
                        if (null != Kids)
                        {
                            bool bRet = OperBookmark(ref Kids, Data, OPType, Name, PrevName);
                            // A false result from a subtree means PrevName was not found there, so
                            // the search moves on to the next sibling.
                            if (bRet) return true;
                        }
                    }
                }
            }
            else if (OPType == "AddNext")
            {
                int i = 0;
                foreach (INullValueDictionary<string, Object> mapCur in list)
                {

                    Object oTitle = null; mapCur.TryGetValue("Title", out oTitle);
                    string strNameCur = oTitle.ToString();
                    if (strNameCur == PrevName)
                    {
                        // i counts the entries visited at this level, so i + 1 is the slot right
                        // after PrevName. The immediate return keeps the enumeration from
                        // continuing over the changed list.
                        list.Insert(i + 1, Data);
                        return true;
                    }
                    else
                    {
                        Object oKidsCur = null;
                        IList<INullValueDictionary<string, Object>> Kids = null;
                        if (mapCur.TryGetValue("Kids", out oKidsCur))
                            Kids = oKidsCur as IList<INullValueDictionary<string, Object>>;
                        if (null != Kids)
                        {
                            bool bRet = OperBookmark(ref Kids, Data, OPType, Name, PrevName);
                            if (bRet) return true;
                        }
                    }
                    i++;
                }

            }
            return false;

        }
        /// <summary>
        /// Turns each Bookmark node into one OperBookmark call, in document order, so later
        /// operations see the results of earlier ones. Note the spelling, which differs from
        /// BookMark in the other edit methods. For operations other than Delete, Data is a new open
        /// GoTo entry titled Name, with a destination built from Page, X and Y by the same rules as
        /// SetBookmarks.
        /// </summary>
        static bool OperBookmarks(ref IList<INullValueDictionary<string, Object>> list, XmlNode root, ref PdfReader r)
        {
            XmlNodeList nl = root.SelectNodes("Bookmark");

            foreach (XmlNode n in nl)
            {
                INullValueDictionary<string, Object> mapNew = null;
                string Name = null, PrevName = null;
                string OPType = n.Attributes["OPType"].Value;
                Name = n.Attributes["Name"].Value;
                if (OPType != "Delete")
                {
                    PrevName = n.Attributes["PrevName"].Value;
                    // Page in the XML is zero-based: Page 0 targets the first page.
                    int Page = 1 + int.Parse(n.Attributes["Page"].Value);
                    int x = int.Parse(n.Attributes["X"].Value);
                    int y = int.Parse(n.Attributes["Y"].Value);

                    Rectangle r0 = r.GetPageSizeWithRotation(Page);
                    mapNew = new NullValueDictionary<string, Object>();
                    mapNew.Add("Title", Name);
                    mapNew.Add("Open", "true");
                    string strPage = null;
                    // With Page 0, X 100 and Y 200 on an 842-high page, the entry points to 1 XYZ
                    // 100 642 0; X 100 with Y -1 gives 1 FITV.
                    if (x > 0 && y > 0)
                    {
                        //iText的坐标系统坐标原点在左下，muPDF的坐标系统左上，本库的坐标处理使用的是muPDF的坐标系统
                        strPage = Page.ToString() + " XYZ " + x.ToString() + " " + ((int)r0.Height - y).ToString() + " " + "0";
                    }
                    else if (x > 0)
                    {
                        if (y < 0) strPage = Page.ToString() + " FITV"; else strPage = Page.ToString() + " FIT";
                    }
                    else
                    {
                        if (x < 0 && y > 0) strPage = Page.ToString() + " FITH"; else strPage = Page.ToString() + " FIT";
                    }
                    mapNew.Add("Page", strPage);
                    mapNew.Add("Action", "GoTo");
                }

                // The result of OperBookmark is ignored, so a PrevName that matches nothing leaves
                // the outline unchanged without an error. For Delete, Data and PrevName stay null.
                OperBookmark(ref list, mapNew, OPType, Name, PrevName);



            }

            return true;

        }

        /// <summary>
        /// Loads the outline, or an empty list when there is none, applies the operations, and
        /// assigns the changed list to st.Outlines.
        /// </summary>
        public static string OperBookmarks(string sXml, ref PdfReader r, ref PdfStamper st, XmlNode nOperBookmark)
        {
            if (nOperBookmark == null) return null;
            try
            {
                IList<INullValueDictionary<string, Object>> bookmarkList = SimpleBookmark.GetBookmark(r);
                if (null == bookmarkList) bookmarkList = new List<INullValueDictionary<string, object>>();
                OperBookmarks(ref bookmarkList, nOperBookmark, ref r);
                st.Outlines = bookmarkList;
                return null;
            }
            catch (Exception ex)
            {
                return MyCommon.MyXmlReturn(25, "操作书签异常:" + ex.Message, sXml, null);
            }
        }
        #endregion

        #region 自定义印章
        /// <summary>
        /// Reads a custom seal request from nAddseal and forwards it to the positional overload,
        /// which works on the file fnPDF directly rather than on an open stamper. The request uses
        /// the capitalised Reason and Location, while the stored seal record uses lower-case names.
        /// </summary>
        public static string AddJRSeal(string sXml, string fnPDF, XmlNode nAddseal)
        {
            try
            {
                if (nAddseal == null) return null;

                string fnPNG = nAddseal.Attributes["fnPNG"].Value;
                string CertSN = nAddseal.Attributes["CertSN"].Value;
                int PageBgn = int.Parse(nAddseal.Attributes["PageBgn"].Value);
                int PageEnd = int.Parse(nAddseal.Attributes["PageEnd"].Value);
                float LeftTopPosX = float.Parse(nAddseal.Attributes["LeftTopPosX"].Value);
                float LeftTopPosY = float.Parse(nAddseal.Attributes["LeftTopPosY"].Value);
                float RightBottomPosX = float.Parse(nAddseal.Attributes["RightBottomPosX"].Value);
                float RightBottomPosY = float.Parse(nAddseal.Attributes["RightBottomPosY"].Value);
                string reason = nAddseal.Attributes["Reason"].Value;
                string location = nAddseal.Attributes["Location"].Value;
                return AddJRSeal(sXml, fnPDF, fnPNG, CertSN, PageBgn, PageEnd, LeftTopPosX, LeftTopPosY, RightBottomPosX, RightBottomPosY, reason, location);
            }
            catch (Exception ex)
            {
                // Only attribute parsing errors reach here; the overload catches its own.
                return MyCommon.MyXmlReturn(26, "加盖自定义印章异常:" + ex.Message, sXml, null);
            }
        }
        /// <summary>
        /// Produces a fingerprint of the page content streams. Each page's content is hashed with
        /// SHA-1 into a 20-byte slot of a buffer sized at the first page, and the buffer is hashed
        /// again. Three pages give a 60-byte buffer whose hash is returned as 28 Base64 characters.
        /// The Info dictionary, where the seal record lives, is not hashed. A document with no
        /// pages leaves the buffer null, and ComputeHash then throws ArgumentNullException.
        /// </summary>
        public static string GetContentStr(PdfReader r)
        {
            SHA1 sha = new SHA1Managed();
            byte[] hash1 = null;
            for (int i = 1; i <= r.NumberOfPages; i++)
            {
                byte[] dummyContent = r.GetPageContent(i);

                byte[] hash2 = sha.ComputeHash(dummyContent); 

                if (hash1 == null)
                    hash1 = new byte[hash2.Length * r.NumberOfPages];

                for (int j = 0; j < hash2.Length; j++)
                {
                    // Page i fills bytes (i - 1) * 20 through i * 20 - 1, so page order affects
                    // the final hash.
                    hash1[j + (i - 1) * hash2.Length] = hash2[j];
                }
            }
            hash1 = sha.ComputeHash(hash1);
            return Convert.ToBase64String(hash1);
        }
        /// <summary>
        /// Stamps a seal image and records a signed seal entry in two passes over temporary files.
        /// Pass one draws fnPNG over each page from PageBgn to PageEnd into temp. Pass two reopens
        /// temp, computes GetContentStr, signs it with the certificate for CertSN, and writes the
        /// seal list through MyCrypt.Encrypt into the Info entry JrSeals of fnPDFDes. Only then is
        /// fnPDF overwritten, so the signature covers content that already includes this seal's
        /// image.
        /// </summary>
        public static string AddJRSeal(string sXml, string fnPDF, string fnPNG, string CertSN, int PageBgn, int PageEnd,
            float LeftTopPosX, float LeftTopPosY, float RightBottomPosX, float RightBottomPosY, string reason, string location)
        {
            try
            {
                string temp = Path.GetTempFileName();
                PdfReader r = new PdfReader(fnPDF);
                // A document whose existing custom seals are judged invalid by VerifyJRSignature
                // is refused before anything is written; every other result, including no seals,
                // lets stamping proceed.
                MyPDFCommon4iText.VerifyJRSignatureResule rr = MyPDFCommon4iText.VerifyJRSignature(ref r);
                if (rr == MyPDFCommon4iText.VerifyJRSignatureResule.JRSealInvalid)
                {
                    return MyCommon.MyXmlReturn(27, "加盖自定义印章失败：PDF文件中已有印章,并且印章无效！不能继续盖章");
                }
                // Path.GetTempFileName has already created temp as an empty file, and
                // FileMode.Create overwrites it.
                PdfStamper stp = new PdfStamper(r, new FileStream(temp, FileMode.Create));
                for (int i = PageBgn; i <= PageEnd; i++)
                {
                    // Each page is converted separately because pages can differ in size and
                    // rotation, so the same top-left box lands at the same visual spot on every
                    // page of the range. PageEnd below PageBgn stamps nothing but still records
                    // the seal.
                    Rectangle position = MuPdf2iText(r, i, LeftTopPosX, LeftTopPosY, RightBottomPosX, RightBottomPosY);

                    // A fresh Image instance is used per page and scaled to fill the box exactly,
                    // so the PNG's aspect ratio is not kept when the box has a different shape.
                    Image image1 = iTextSharp.text.Image.GetInstance(fnPNG);


                    image1.SetAbsolutePosition(position.Left, position.Bottom);
                    image1.ScaleAbsolute(position.Width, position.Height);

                    PdfContentByte cb = stp.GetOverContent(i);
                    cb.AddImage(image1);
                }
                // Closing the stamper completes temp before it is read again.
                stp.Close();
                r.Close();


                string fnPDFDes = Path.GetTempFileName();
                // Reading the stamped temp file means both the content fingerprint and the stored
                // Info start from pages that already carry the seal.
                r = new PdfReader(temp);
                stp = new PdfStamper(r, new FileStream(fnPDFDes, FileMode.Create));


                INullValueDictionary<string, string> info = r.Info;
                // A document without Info gets an empty dictionary, so the JrSeals entry can still
                // be added.
                if (null == info) info = new NullValueDictionary<string, string>();

                string str = null;
                XmlElement xmlSealsNode = null;
                XmlDocument xmlDoc = new XmlDocument();
                #region 读取已有印章信息或新建
                // An existing record is decrypted and its Count raised by one, so 2 becomes 3; a
                // new record starts with Count 1.
                if (info.TryGetValue("JrSeals", out str))
                {
                    str = MyCrypt.Decrypt(str, "{SEAL-INFO-KEY-PLACEHOLDER}");
                    //Load the XML doc
                    xmlDoc.LoadXml(str);
                    XmlNode n = xmlDoc.SelectSingleNode("JR_XML");
                    xmlSealsNode = n.SelectSingleNode("JrSeals") as XmlElement;
                    string SealCount = xmlSealsNode.Attributes["Count"].Value;
                    xmlSealsNode.SetAttribute("Count", (int.Parse(SealCount) + 1).ToString());
                }
                else
                {
                    XmlDeclaration xmldecl;
                    // The declaration names GB18030 as the record's encoding.
                    xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "GB18030", null);
                    xmlDoc.AppendChild(xmldecl);
                    //Create the root element.
                    XmlElement JR_XML = xmlDoc.CreateElement("JR_XML");
                    xmlDoc.AppendChild(JR_XML);
                    xmlSealsNode = xmlDoc.CreateElement("JrSeals");
                    xmlSealsNode.SetAttribute("Count", "1");
                    JR_XML.AppendChild(xmlSealsNode);
                }
                #endregion

                XmlElement newSeal = xmlDoc.CreateElement("JrSeal");
                newSeal.SetAttribute("CertSN", CertSN);
                newSeal.SetAttribute("PageBgn", PageBgn.ToString());
                newSeal.SetAttribute("PageEnd", PageEnd.ToString());
                // The box is stored in the caller's top-left form, which GetSealInfo writes back
                // unchanged. These ToString calls use the current culture, as do the Parse calls
                // that read the values back.
                newSeal.SetAttribute("LeftTopPosX", LeftTopPosX.ToString());
                newSeal.SetAttribute("LeftTopPosY", LeftTopPosY.ToString());
                newSeal.SetAttribute("RightBottomPosX", RightBottomPosX.ToString());
                newSeal.SetAttribute("RightBottomPosY", RightBottomPosY.ToString());
                newSeal.SetAttribute("reason", reason);
                newSeal.SetAttribute("location", location);
                // The time comes from the local clock and is marked LocalTime, with an empty hash
                // for the time value.
                newSeal.SetAttribute("SignTimeURI", "LocalTime");
                string SignTimeValue = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                newSeal.SetAttribute("SignTimeValue", SignTimeValue);
                newSeal.SetAttribute("SignTimeValueHash", "");
                // The fingerprint is computed from r, the stamped copy, and GetContentStr ignores
                // Info. Later changes to the seal list alone therefore leave this value the same,
                // while any change to page content alters it.
                string contentStr = GetContentStr(r);
                // The certificate is found from CertSN by MyPDFCommon4iText.GetCert4SN, and only
                // its raw DER bytes are used.
                X509Certificate2 cert = MyPDFCommon4iText.GetCert4SN(CertSN);
                string certBase64 = Convert.ToBase64String(cert.RawData);
                CertSign certSign = new CertSign();
                // CertSign.SignStrWithMoreInfo signs the content fingerprint with the
                // certificate's Base64 form; GetSealInfo later turns the result into the Cert
                // element.
                string SignResult = certSign.SignStrWithMoreInfo(certBase64, contentStr);
                newSeal.SetAttribute("SignResult", SignResult);
                xmlSealsNode.AppendChild(newSeal);

                StringWriter sw = new StringWriter();
                XmlTextWriter xw = new XmlTextWriter(sw);
                // WriteTo serialises the whole document, declaration included, into the
                // StringWriter. Flushing before reading the builder ensures everything buffered in
                // the XmlTextWriter has reached it.
                xmlDoc.WriteTo(xw);
                xw.Flush();
                String newStr = sw.GetStringBuilder().ToString();
                sw.Close();
                xw.Close();

                MyCrypt crypt = new MyCrypt();

                string ss = MyCrypt.Encrypt(newStr, "{SEAL-INFO-KEY-PLACEHOLDER}");
                // Removing first lets the new value replace an earlier one instead of the Add
                // meeting an existing key.
                info.Remove("JrSeals");
                info.Add("JrSeals", ss);


                // MoreInfo must be set before Close, which writes it into the document Info of
                // fnPDFDes.
                stp.MoreInfo = info;

                stp.Close();
                r.Close();

                FileInfo fi = new FileInfo(fnPDFDes);
                // fnPDF is replaced only when the output has some bytes; otherwise the original
                // stays and the temporary files are left in place. Null is returned either way.
                if (fi.Length > 0)
                {
                    File.Copy(fnPDFDes, fnPDF, true);
                    File.Delete(fnPDFDes);
                    File.Delete(temp);
                }
                return null;
            }
            catch (Exception ex)
            {
                // Failures in either pass end here, and fnPDF stays unchanged unless the copy
                // above had already run.
                return MyCommon.MyXmlReturn(2147549183, "加盖自定义印章异常：" + ex.Message);
            }

        }


        #endregion
    }
}
