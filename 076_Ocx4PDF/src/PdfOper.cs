/*
 * Runs PDF operations requested through XML strings passed in by COM callers and answers each call
 * with an XML reply built by MyCommon.MyXmlReturn. Every entry point parses the request with
 * MyCommon.CheckXmlParam and then asks VerifyOper which named operation nodes are present and
 * switched on. GetInfo serves read-style requests. QR image creation and decoding return at once,
 * FTP and HTTP transfers move the file named by the PDF node, and otherwise one PdfReader collects
 * seal, annotation, signature and bookmark details into a single reply. SetInfo either runs one
 * stand-alone seal operation and returns, or copies Orifn to Desfn through a PdfStamper while a
 * fixed chain of helpers edits it, and then applies AddJRSeal to the finished file. Any exception
 * in either method becomes an error reply with code 0x80042003 and the exception message.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Net;
using System.Net.Mail;

using System.Runtime.InteropServices;
using QRCodeProvider;

using WWBCommon;
using PDFCommon;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Ocx4PDF
{
    /// <summary>
    /// Registers the class for COM under this ProgId. ClassInterfaceType.None means no class
    /// interface is generated, so late-bound callers see only the members declared in IPDFOper.
    /// </summary>
    [ProgId("Ocx4PDF.PdfOper")]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("AEA5591E-DEA2-4268-BF50-D02BBA979649")]
    public class PDFOper : ActiveXControl, IPDFOper
    {
        #region aboutPDF

        /// <summary>  /// 比较操作节点  /// </summary>  /// <param name="nData"></param>  /// <param name="sOperName"></param>  /// <returns></returns>
        private XmlNode VerifyOper(ref XmlNode nData, string sOperName)
        {
            // A request node with no data yields null. Otherwise the child named sOperName is
            // returned only when exactly one exists and its IsNeed attribute is "1". A matching
            // node without IsNeed throws a NullReferenceException, which the caller's catch turns
            // into an error reply.
            if (null == nData)
                return null;
            XmlNodeList nOpers = nData.SelectNodes(sOperName);
            if (nOpers.Count == 0)
                return null;
            if (nOpers.Count == 1)
            {
                XmlNode n = nOpers.Item(0);
                if (n.Attributes["IsNeed"].Value.Equals("1"))
                    return n;
                else
                    return null;
            }
            // Duplicate operation nodes are rejected by throwing, so each operation can be
            // requested at most once per call.
            if (nOpers.Count >= 2) throw new Exception("发现多个操作节点:" + sOperName);
            return null;
        }
        ///  获取信息
        public string GetInfo(string sXml)
        {
            XmlDocument dXml = null;
            XmlNode nData = null;
            try
            {
                #region get info

                XmlNode nPDF = null;
                string sPDFFileName;
                List<XmlNode> nOpInfos = new List<XmlNode>();

                // A non-null result from CheckXmlParam is already a complete reply and goes back
                // unchanged. On success it fills dXml with the parsed request and nData with the
                // node that holds the operations.
                string sCChk = MyCommon.CheckXmlParam(sXml, "GetInfo", out dXml, out nData);
                if (sCChk != null) return sCChk;

                #region 先判断操作

                // Both QR operations are checked before the PDF node is read, so such requests
                // need no PDF node or fn attribute. Each of them ends the call.
                nPDF = VerifyOper(ref nData, "GetPng4TwoDimensionCode");
                if (nPDF != null)
                {
                    string sMemStr = nPDF.Attributes["data"].Value;
                    string sTwoDimensionCodeType = nPDF.Attributes["TwoDimensionCodeType"].Value;
                    string sPngfn = nPDF.Attributes["fnPNG"].Value;

                    QRCodeImg q = new QRCodeImg();
                    bool bOk = q.CreateTwoDimensionalCodeImg(sTwoDimensionCodeType, sMemStr, sPngfn);

                    // The PNG is reloaded from fnPNG to learn its pixel size, whatever bOk
                    // reports.
                    iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(sPngfn);
                    List<CStrPair> pInfos = new List<CStrPair>();
                    // Pixels are turned into points by assuming 300 dpi (px / 300 * 72). For
                    // example, 600 px gives 144. Only the height is tested for clamping, and a
                    // clamp makes both sides equal: 90 px gives 21.6, which becomes 30 by 30, and
                    // 1000 px gives 240, which becomes 200 by 200. An unclamped width keeps its
                    // own value.
                    double dHeight = 1.0 * img.Height / 300 * 72;
                    double dWidth = 1.0 * img.Width / 300 * 72;
                    if (dHeight < 30)
                    {
                        dHeight = 30;
                        dWidth = 30;
                    }
                    else
                    {
                        if (dHeight > 200)
                        {
                            dHeight = 200;
                            dWidth = 200;
                        }
                    }
                    pInfos.Add(new CStrPair("TDHeight", dHeight.ToString("0.0000")));
                    pInfos.Add(new CStrPair("TDWidth", dWidth.ToString("0.0000")));

                    // 0 means the image was created and 1 means it was not. The reply echoes the
                    // request and appends TDHeight and TDWidth as four-decimal strings, such as
                    // "144.0000".
                    return MyCommon.MyXmlReturn(bOk ? 0 : 1, "", sXml, pInfos);

                }

                nPDF = VerifyOper(ref nData, "GetData4TwoDimensionCodePng");
                if (nPDF != null)
                {
                    string sMemStr = null;
                    string sTwoDimensionCodeType = null;

                    string sPngfn = nPDF.Attributes["fnPNG"].Value;
                    QRCodeImg q = new QRCodeImg();
                    // The decoder fills the code type and text from the PNG in fnPNG. Both are
                    // returned as attributes, even when bOk is false.
                    bool bOk = q.GetDataFromTowDimensionalCodeImg(out sTwoDimensionCodeType, out sMemStr, sPngfn);
                    List<CStrPair> pInfos = new List<CStrPair>();
                    pInfos.Add(new CStrPair("data", sMemStr));
                    pInfos.Add(new CStrPair("TwoDimensionCodeType", sTwoDimensionCodeType));

                    return MyCommon.MyXmlReturn(bOk ? 0 : 1, "", sXml, pInfos);

                }

                // Every operation from here on needs a PDF node with an fn attribute. If either is
                // missing, a NullReferenceException lands in the catch below.
                nPDF = nData.SelectSingleNode("PDF");
                sPDFFileName = nPDF.Attributes["fn"].Value;

                #region 需要逻辑判断的操作

                List<XmlNode> nRetInfos = new List<XmlNode>();

                nPDF = VerifyOper(ref nData, "FtpUpload");
                if (nPDF != null)
                {
                    string sFtpPathName = nPDF.Attributes["FtpPathName"].Value;
                    string sFtpUser = nPDF.Attributes["FtpUser"].Value;
                    string sFtpPwd = nPDF.Attributes["FtpPwd"].Value;
                    Uri uri = new Uri(sFtpPathName);
                    string sFullPath = uri.AbsoluteUri;
                    string[] sSegs = uri.Segments;
                    string sFtpFileName = sSegs[sSegs.Length - 1];
                    string sFtpdir = sFullPath.Substring(0, sFullPath.Length - sFtpFileName.Length);
                    MyFtp myftp = new MyFtp(sFtpdir, sFtpUser, sFtpPwd);
                    // The remote file is deleted first so the upload replaces it. The local file
                    // named by fn is then sent, and failure is reported as -1.
                    myftp.DeleteFileName(sFtpFileName);
                    bool bOk = myftp.upload(sPDFFileName, sFtpFileName);
                    return MyCommon.MyXmlReturn(ref dXml, bOk ? 0 : -1, "", null, nRetInfos);
                }
                nPDF = VerifyOper(ref nData, "FtpDownLoad");
                if (nPDF != null)
                {
                    string sFtpPathName = nPDF.Attributes["FtpPathName"].Value;
                    string sFtpUser = nPDF.Attributes["FtpUser"].Value;
                    string sFtpPwd = nPDF.Attributes["FtpPwd"].Value;
                    Uri uri = new Uri(sFtpPathName);
                    string sFullPath = uri.AbsoluteUri;
                    string[] sSegs = uri.Segments;
                    string sFtpFileName = sSegs[sSegs.Length - 1];
                    string sFtpdir = sFullPath.Substring(0, sFullPath.Length - sFtpFileName.Length);
                    MyFtp myftp = new MyFtp(sFtpdir, sFtpUser, sFtpPwd);
                    // The same URL split is used for downloads. DownLoad receives the local name
                    // from fn and the remote file name, and a false result becomes -1.
                    bool bOk = myftp.DownLoad(sPDFFileName, sFtpFileName);
                    return MyCommon.MyXmlReturn(bOk ? 0 : -1, "", sXml, null);
                }
                nPDF = VerifyOper(ref nData, "HTTPDownLoad");
                if (nPDF != null)
                {
                    string sURL = nPDF.Attributes["url"].Value;

                    // Fetches the URL with the process's default credentials and streams the body
                    // in 2 KB chunks into the file named by fn, which is created or overwritten. A
                    // Read that returns 0 marks the end of the body.
                    HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(sURL);
                    req.Credentials = CredentialCache.DefaultCredentials;
                    using (WebResponse res = req.GetResponse())
                    using (Stream resStream = res.GetResponseStream())
                    using (FileStream fs = new FileStream(sPDFFileName, FileMode.Create))
                    {
                    byte[] bin = new byte[2048];
                    while (true)
                    {
                        int iSize = resStream.Read(bin, 0, bin.Length);
                        if (iSize < 1)
                            break;
                        fs.Write(bin, 0, iSize);
                    }
                    fs.Close();
                    }
                    // Success is reported whenever no exception occurred. HTTP errors raised by
                    // GetResponse reach the catch instead.
                    return MyCommon.MyXmlReturn(0, "", sXml, null);
                }

                #endregion

                #region Orign

                // All four info queries share this one reader. Their results are appended in a
                // fixed order: seals, text annotations, signature check, bookmarks. When none is
                // requested, the reply carries no extra elements.
                PdfReader reader = new PdfReader(sPDFFileName);

                if (VerifyOper(ref nData, "SealsInfo") != null)
                {
                    XmlElement realnpagesdetail = MyPDFCommon4muPDF.GetSealInfo(ref reader, ref dXml);
                    nOpInfos.Add(realnpagesdetail);
                }
                if (VerifyOper(ref nData, "TextAnnotatesInfo") != null)
                {
                    XmlElement textannotesdetail = MyPDFCommon4muPDF.GetAnnotate(ref reader, ref dXml);
                    nOpInfos.Add(textannotesdetail);
                }
                nPDF = VerifyOper(ref nData, "VerifySignature");
                if (nPDF != null)
                {
                    // Unlike the other queries, signature verification also receives its operation
                    // node, so it can read parameters from it.
                    XmlElement xmlDigestDoc = MyPDFCommon4iText.VerifySignature(ref reader, ref dXml, ref nPDF);
                    nOpInfos.Add(xmlDigestDoc);
                }
                if (VerifyOper(ref nData, "BookmarksInfo") != null)
                {
                    XmlElement docbookmarksdetail = MyPDFCommon4muPDF.GetBookmark(ref reader, ref dXml);
                    nOpInfos.Add(docbookmarksdetail);
                }

                reader.Close();

                #endregion

                #endregion

                #endregion

                // The overload taking dXml is used because the collected elements were created
                // against that document.
                return MyCommon.MyXmlReturn(ref dXml, 0, "", null, nOpInfos);
            }
            catch (Exception e)
            {
                // Covers every failure above, including missing attributes, bad URLs, and files
                // that are unreadable or locked.
                return MyCommon.MyXmlReturn(0x80042003, e.Message);
            }
        }
        ///  对文档设置信息  ///  @param sXml  @return
        public string SetInfo(string sXml)
        {
            XmlDocument dXml = null;
            XmlNode nData = null;
            try
            {
                string sCChk = MyCommon.CheckXmlParam(sXml, "SetInfo", out dXml, out nData);
                if (sCChk != null) return sCChk;

                #region init setvirable

                PdfStamper ps = null;
                PdfReader reader = null;
                PdfWriter writer;

                XmlNode nPDF;
                nPDF = nData.SelectSingleNode("PDF");
                // Orifn is the input PDF and Desfn is the output. Both attributes must exist.
                string sOrifn = nPDF.Attributes["Orifn"].Value;
                string sDesfn = nPDF.Attributes["Desfn"].Value;

                if ((sDesfn == null) || (sDesfn.Equals("")))
                {
                    // GetTempFileName creates an empty file, which is deleted at once so that only
                    // a unique path is kept for the output.
                    sDesfn = Path.GetTempFileName();
                    File.Delete(sDesfn);
                }

                #endregion

                #region 单独操作

                XmlNode nOper;

                #region 盖章（通过银联印章信息）
                // AddSeal and AddSeal4Ini are exclusive shortcuts. The first one switched on
                // produces the whole reply, and the stamper chain and AddJRSeal below are skipped.
                nOper = VerifyOper(ref nData, "AddSeal");
                if (nOper != null)
                    return MyPDFCommon4muPDF.AddSeal(sXml, sOrifn, sDesfn, nOper);
                #endregion

                #region 盖章（通过ini解析）
                nOper = VerifyOper(ref nData, "AddSeal4Ini");
                if (nOper != null)
                    return MyPDFCommon4iText.AddSeal4Ini(sXml, nOper, sOrifn, sDesfn);
                #endregion


                #endregion

                #region 联合操作

                #region Reader stamper

                // bClosed records whether ps.Close ran. If a helper returns early or throws, the
                // finally block closes the output stream and the reader directly.
                FileStream fsDes = null;
                bool bClosed = false;
                try
                {
                reader = new PdfReader(sOrifn);
                fsDes = new FileStream(sDesfn, FileMode.Create);
                ps = new PdfStamper(reader, fsDes);


                #endregion

                // The stamper's writer is handed to SetSecurity, while the other helpers receive
                // the stamper itself.
                writer = ps.Writer;

                #region 增加安全设置

                // Every helper in this chain receives the result of VerifyOper, which is null when
                // its operation is absent or IsNeed is not "1". A null return means continue. A
                // non-null return is an error reply that ends SetInfo, and the finally block then
                // releases the files.
                sCChk = MyPDFCommon4iText.SetSecurity(sXml, ref writer, VerifyOper(ref nData, "SetSecurity"));
                if (sCChk != null) return sCChk;

                #endregion

                #region 文档信息设置

                sCChk = MyPDFCommon4iText.SetDocInfo(sXml, ref ps, VerifyOper(ref nData, "SetDocumentInfo"));
                if (sCChk != null) return sCChk;

                #endregion

                #region 文档平滑处理

                sCChk = MyPDFCommon4iText.SetShading(sXml, ref reader, ref ps, VerifyOper(ref nData, "SetShading"));
                if (sCChk != null) return sCChk;

                #endregion

                #region 文本水印处理

                sCChk = MyPDFCommon4iText.SetWatermarks(sXml, ref reader, ref ps, VerifyOper(ref nData, "SetWatermarks"));
                if (sCChk != null) return sCChk;
                #endregion

                #region 设置页眉
                sCChk = MyPDFCommon4iText.SetPageHeaders(sXml, ref reader, ref ps, VerifyOper(ref nData, "SetPageHeads"));
                if (sCChk != null) return sCChk;
                #endregion

                #region 设置页脚
                sCChk = MyPDFCommon4iText.SetPageFooters(sXml, ref reader, ref ps, VerifyOper(ref nData, "SetPageFooters"));
                if (sCChk != null) return sCChk;
                #endregion

                #region 添加文字批注
                sCChk = (sCChk = MyPDFCommon4muPDF.AddAnnotate(sXml, ref reader, ref ps, VerifyOper(ref nData, "TextAnnotates")));
                if (sCChk != null) return sCChk;
                #endregion

                #region 清除批注
                // CleanAnnotes works on the reader alone, without the stamper. It runs after
                // AddAnnotate in this fixed order.
                sCChk = MyPDFCommon4iText.CleanAnnotes(ref reader, VerifyOper(ref nData, "ClearAnnots"));
                if (sCChk != null) return sCChk;
                #endregion

                #region 添加二维码

                sCChk = (sCChk = MyPDFCommon4muPDF.AddTwoDimension(sXml, ref reader, ref ps, VerifyOper(ref nData, "AddTwoDimensionCode")));
                if (sCChk != null) return sCChk;

                #endregion

                #region 添加图片
                sCChk = (sCChk = MyPDFCommon4muPDF.AddImage(sXml, ref reader, ref ps, VerifyOper(ref nData, "AddImage")));
                if (sCChk != null) return sCChk;
                #endregion

                #region 添加文档书签

                sCChk = MyPDFCommon4muPDF.AddBookmarks(sXml, ref reader, ref ps, VerifyOper(ref nData, "AddBookmarks"));
                if (sCChk != null) return sCChk;
                #endregion

                #region 删除文档书签

                sCChk = MyPDFCommon4muPDF.RemoveBookmarks(sXml, ref reader, ref ps, VerifyOper(ref nData, "RemoveBookMarks"));
                if (sCChk != null) return sCChk;
                #endregion

                #region 设置文档流书签

                sCChk = MyPDFCommon4muPDF.SetBookmarks(sXml, ref reader, ref ps, VerifyOper(ref nData, "SetBookmarks"));
                if (sCChk != null) return sCChk;
                #endregion

                #region 操作文档流书签

                sCChk = MyPDFCommon4muPDF.OperBookmarks(sXml, ref reader, ref ps, VerifyOper(ref nData, "OperBookmarks"));
                if (sCChk != null) return sCChk;
                #endregion


                // Closing the stamper writes out Desfn. AddJRSeal below needs that complete file,
                // so it must come after this point.
                ps.Close();
                bClosed = true;
                }
                finally
                {
                    if (!bClosed)
                    {
                        if (fsDes != null) fsDes.Close();
                        if (reader != null) reader.Close();
                    }
                }
                #endregion

                #region 单独操作

                #region 添加JR格式自验证印模,应该在最后，因为会修改源文件

                // Runs on the finished Desfn outside the stamper, and is skipped when the node is
                // null or not switched on.
                sCChk = MyPDFCommon4muPDF.AddJRSeal(sXml, sDesfn, VerifyOper(ref nData, "AddJRSeal"));
                if (sCChk != null) return sCChk;

                #endregion

                #endregion

                // On success the request is echoed back with code 0 and no extra information.
                return MyCommon.MyXmlReturn(0, "", sXml, null);
            }
            catch (Exception e)
            {
                return MyCommon.MyXmlReturn(0x80042003, e.Message);
            }
        }
        ///  获取密钥信息(只对JR类型的PDF进行操作)  ///  @param sXml  @return
        public string GetKeyInfo(string sXml)
        {
            // Always returns null, with no XML reply.
            return null;
        }

        #endregion

    }

    /// <summary>
    /// The DispId values fix the dispatch numbers that late-bound COM clients use for GetInfo (1),
    /// SetInfo (2) and GetKeyInfo (3). Renumbering them breaks callers bound to those IDs.
    /// </summary>
    [Guid("688C5997-6A95-4E9E-A163-EE8B6AD1FB22")]
    public interface IPDFOper
    {
        ///  获取信息
        [DispId(1)]
        string GetInfo(string sXml);
        ///  对文档设置信息  ///  @param sXml  @return
        [DispId(2)]
        string SetInfo(string sXml);
        ///  获取密钥信息(只对JR类型的PDF进行操作)  ///  @param sXml  @return
        [DispId(3)]
        string GetKeyInfo(string sXml);

    }
   
}
