using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.util; // NullValueDictionary: the map type of the served iText 4.1.6 port
using System.Text;
using System.Windows;
using System.Runtime.InteropServices;

using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.security;

using iTextSharp.text.xml;
// using iTextSharp.xmp.impl;  (iText 5 XMP; nothing in this file uses it and the served 4.1.6 port has no such namespace)

using Microsoft.Win32;

using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.Cms;

using WWBCommon;
using QRCodeProvider;

using Ocx4ZALDERA;

namespace PDFCommon
{
    /// <summary>
    /// PDF通用基础库声明类 by itextsharp
    /// </summary>
    public class MyPDFCommon4iText
    {
        #region 读取配置文件方法
        /// <summary>
        /// Win32 INI-file imports; only GetPrivateProfileString is called here, by AddSeal4Ini.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath); 
        /// <summary>
        /// Copies at most nSize-1 characters of the value into the StringBuilder and uses lpDefault
        /// when the section or key is missing.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);
        #endregion

        /// <summary>
        /// 依据证书序列号获得证书
        /// </summary>
        /// <param name="CertSN">证书序列号</param>
        /// <returns>证书</returns>
        public static X509Certificate2 GetCert4SN(string CertSN)
        {
            // A null or empty serial returns null without opening the store.
            if (CertSN != null && "" != CertSN)
            {
                // Spaces are stripped and letters upper-cased on both sides, so an input of "0a
                // 1b" matches a stored serial of "0A1B".
                string SN = CertSN.Replace(" ", "");
                SN = SN.ToUpper();
                // Only the current user's personal store is searched, and the first matching
                // certificate is returned.
                X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadOnly);
                foreach (X509Certificate2 Cert in store.Certificates)
                {
                    string TempSN = Cert.SerialNumber;
                    TempSN = TempSN.Replace(" ", "");
                    TempSN = TempSN.ToUpper();
                    if (0 == TempSN.CompareTo(SN))
                    {
                        // The store is closed on both the match path and the fall-through path.
                        store.Close();
                        return Cert;
                    }
                }
                store.Close();
            }
            return null;
        }


        /// <summary>
        /// 为PDF请求添加图片
        /// </summary>
        /// <param name="cb">PDF请求</param>
        /// <param name="size">图片区</param>
        /// <param name="fn">图片文件名</param>
        /// <returns>成功失败</returns>
        public static bool AddImage(ref PdfContentByte cb, Rectangle size, string fn)
        {
            iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(fn);

            // Places the image's lower-left corner at the rectangle's lower-left and stretches it
            // to the rectangle's width and height, so the aspect ratio is not kept.
            img.SetAbsolutePosition(size.Left, size.Bottom);
            img.ScaleAbsolute(size.Width, size.Height);
            cb.AddImage(img);

            // Always returns true; a bad file or format shows up as an exception from
            // Image.GetInstance instead.
            return true;
        }

        /// <summary>
        /// Signs orifn into Desfn with a visible seal. The seal name, page number and corner
        /// coordinates come from xmlSeal attributes, and the seal image, PKCS#12 file and password
        /// come from the INI section whose name entry equals the seal name. Returns the MyXmlReturn
        /// result with code 0 on success, or code 27 with the exception message when any step
        /// throws, including missing attributes or parse errors.
        /// </summary>
        public static string AddSeal4Ini(string sXml,XmlNode xmlSeal,string orifn,string Desfn)
        {
            try
            {
                string SealName = xmlSeal.Attributes["SealName"].Value;

                int PageNO = int.Parse(xmlSeal.Attributes["PageNO"].Value);
                float leftTopPosX = float.Parse(xmlSeal.Attributes["LeftTopPosX"].Value);
                float leftTopPosY = float.Parse(xmlSeal.Attributes["LeftTopPosY"].Value);
                float rightBottomPosX = float.Parse(xmlSeal.Attributes["RightBottomPosX"].Value);
                float rightBottomPosY = float.Parse(xmlSeal.Attributes["RightBottomPosY"].Value);

                string pfxFileName = null;
                string fnPicSeal = null;

                string password = null;

                // One 80-character buffer is reused for every INI lookup, and each call overwrites
                // its contents.
                StringBuilder temp = new StringBuilder(80);
                // The count is read with nSize 8, so at most 7 digits are taken; the default "0"
                // means no seal sections are scanned.
                GetPrivateProfileString("SealInfo", "数量", "0", temp, 8, "c:\\MELRATRA\\config.ini");
                int i= int.Parse(temp.ToString());
                // Sections are named by a prefix plus an index from 0 to count-1; with a count of
                // 3, the sections ending in 0, 1 and 2 are checked in that order, and the first
                // whose name matches SealName wins.
                for(int j=0;j<i;j++)
                {
                    string strHead="印章" + j.ToString();
                    GetPrivateProfileString(strHead, "名称", "", temp, 80, "c:\\MELRATRA\\config.ini");
                    string name=temp.ToString();

                    if(name.Equals(SealName))
                    {
                        GetPrivateProfileString(strHead, "图片", "", temp, 80, "c:\\MELRATRA\\config.ini");
                        // Image and certificate names from the INI are relative and are joined
                        // onto a fixed base directory.
                        fnPicSeal = "c:\\MELRATRA\\" + temp.ToString();
                        GetPrivateProfileString(strHead, "证书", "", temp, 80, "c:\\MELRATRA\\config.ini");
                        pfxFileName = "c:\\MELRATRA\\" + temp.ToString();
                        GetPrivateProfileString(strHead, "证书密码", "", temp, 80, "c:\\MELRATRA\\config.ini");
                        password = temp.ToString();
                        break;
                    }
                                        
                }

                PdfReader r=new PdfReader(orifn);
                // The '\0' version keeps the source PDF's version character, and append=true
                // writes an incremental update, so any signature already in the file keeps
                // covering its original bytes.
                PdfStamper st = PdfStamper.CreateSignature(r, new FileStream(Desfn, FileMode.Create), '\0', null,true);
                // The four corner values from the XML go to MyPDFCommon4muPDF.MuPdf2iText together
                // with the reader and page, which produces the rectangle used for the visible
                // signature.
                Rectangle rect = MyPDFCommon4muPDF.MuPdf2iText(r, PageNO, leftTopPosX, leftTopPosY, rightBottomPosX, rightBottomPosY);
                st.Writer.SetPdfVersion(PdfWriter.PdfVersion17);
                PdfSignatureAppearance appearance = st.SignatureAppearance;
                // A null field name lets iText generate the name of the signature field.
                appearance.SetVisibleSignature(rect, PageNO, null);
                appearance.SignDate = DateTime.Now;
                appearance.Acro6Layers = true;
                appearance.Reason = "金润股份";
                appearance.Contact = "金润股份";
                appearance.Location = "金润股份";

                String alias = null;
                Org.BouncyCastle.Pkcs.Pkcs12Store pk12 = new Org.BouncyCastle.Pkcs.Pkcs12StoreBuilder().Build();
                // If no INI section matched, pfxFileName and password are still null here and
                // loading throws, which the catch below reports as code 27.
                pk12.Load(new FileStream(pfxFileName, FileMode.Open, FileAccess.Read), password.ToCharArray());
                // The loop stops at the first alias that holds a private key; that alias supplies
                // both the key and the certificate chain.
                foreach (Object item in pk12.Aliases)
                {
                    alias = (String)item;
                    if (pk12.IsKeyEntry(alias)) break;
                }
                Org.BouncyCastle.Crypto.AsymmetricKeyParameter pk = pk12.GetKey(alias).Key;
                Org.BouncyCastle.Pkcs.X509CertificateEntry[] ce = pk12.GetCertificateChain(alias);
                // The BouncyCastle certificate entries are unwrapped into plain certificates in
                // the same chain order.
                Org.BouncyCastle.X509.X509Certificate[] chain = new Org.BouncyCastle.X509.X509Certificate[ce.Length];
                for (int k = 0; k < ce.Length; ++k)
                {
                    chain[k] = ce[k].Certificate;
                }

                // Layer 2 of the signature appearance gets the seal picture; layer coordinates
                // start at the rectangle's lower-left, so position (0,0) and scaling to rect.Width
                // by rect.Height fill the whole signature box.
                PdfTemplate no = st.SignatureAppearance.GetLayer(2);
                Image stamp = Image.GetInstance(fnPicSeal);
                stamp.ScaleAbsolute(rect.Width, rect.Height);
                stamp.SetAbsolutePosition(0, 0);
                no.AddImage(stamp);

                // SHA-256 with the PKCS#12 private key; SignDetached gets no CRL, OCSP or
                // timestamp client, and an estimated size of 0 lets iText reserve the space for
                // the CMS signature itself.
                IExternalSignature pks = new PrivateKeySignature(pk, "SHA-256");
                MakeSignature.SignDetached(appearance, pks, chain, null, null, null, 0, CryptoStandard.Cms);

                st.Close();

                // Code 0 with an empty message signals success to the caller.
                return MyCommon.MyXmlReturn(0,"",sXml,null);
            }
            catch(Exception e)
            {
                return MyCommon.MyXmlReturn(27, "根据配置文件加盖印章出现异常:" + e.Message, sXml, null);
            }
        }

        /// <summary>
        /// 为PDF请求添加条形码、二维码
        /// </summary>
        /// <param name="cb">PDF请求</param>
        /// <param name="size">图片区</param>
        /// <param name="TwoDimensionCodeType">条形码、二维码类型</param>
        /// <param name="data">待转换数据</param>
        /// <returns>成功失败</returns>
        public static bool AddTwoDimension(ref PdfContentByte cb, Rectangle size, string TwoDimensionCodeType, string data)
        {
            QRCodeProvider.QRCodeImg out_QRCode = new QRCodeProvider.QRCodeImg();
            // GetTempFileName creates an empty file to claim a unique name; the file is deleted so
            // the code generator writes a fresh file at that path.
            string tempfn = System.IO.Path.GetTempFileName();
            File.Delete(tempfn);

            Boolean ret = out_QRCode.CreateTwoDimensionalCodeImg(TwoDimensionCodeType, data, tempfn);
            // When the generator fails, false is returned at once and nothing is drawn.
            if (false == ret)
                return ret;

            ret = AddImage(ref cb, size, tempfn);

            // The temporary image is removed only after AddImage has loaded it into the page
            // content.
            File.Delete(tempfn);

            return ret;
        }

        /// <summary>
        /// 为PDF添加印章(PNG)
        /// </summary>
        /// <param name="r">原PDF文件</param>
        /// <param name="fnDesPDF">印章后保存的PDF文件</param>
        /// <param name="fnPNG">印章文件</param>
        /// <param name="CertSN">证书序列号</param>
        /// <param name="PageNO">页号</param>
        /// <param name="rt">印章区</param>
        /// <param name="reason">原因</param>
        /// <param name="location">位置</param>
        /// <returns>成功失败</returns>
        public static int AddSeal(PdfReader r, 
                                  string fnDesPDF,
                                  string fnPNG,
                                  string CertSN,
                                  int PageNO,
                                  Rectangle rt,
                                  string reason,
                                  string location)
        {
            // Returns -1 when no certificate in the user store has this serial; every other
            // failure surfaces as an exception, and success returns 0.
            X509Certificate2 xcert = GetCert4SN(CertSN);
            if (null == xcert)
                return -1;
            X509CertificateParser cp = new X509CertificateParser();
            // The certificate is converted to BouncyCastle form because the iText signature
            // classes take BouncyCastle certificates.
            Org.BouncyCastle.X509.X509Certificate cert = cp.ReadCertificate(xcert.RawData);

            iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(fnPNG);
            // The image is scaled to the signature box here; its position is set later relative to
            // the appearance layer.
            img.ScaleAbsolute(rt.Width, rt.Height);

            // Incremental (append) mode, so signatures already in r keep their byte ranges valid.
            PdfStamper stp = PdfStamper.CreateSignature(r, new FileStream(fnDesPDF, FileMode.Create), '\0', null,true);

            stp.Writer.SetPdfVersion(PdfWriter.PdfVersion17);
            PdfSignatureAppearance sap = stp.SignatureAppearance;
            sap.SetVisibleSignature(rt, PageNO, null);
            sap.SignDate = DateTime.Now;
            // Only the certificate is given, with the SelfSigned filter; the signature bytes are
            // produced separately by SignMsg and inserted at Close.
            sap.SetCrypto(null, new Org.BouncyCastle.X509.X509Certificate[] { cert }, null, PdfSignatureAppearance.SelfSigned); // 4.1.6 port: the certificate is set with SetCrypto
            sap.Reason = reason;
            sap.Location = location;
            sap.Acro6Layers = true;

            // The signature dictionary is built by hand with the adbe.pkcs7.sha1 subfilter, which
            // matches the SHA-1 digest computed below and the attached CMS that SignMsg returns.
            PdfSignature dic = new PdfSignature(PdfName.AdobePpkms, PdfName.AdbePkcs7Sha1);
            dic.Date = new PdfDate(sap.SignDate);
            // The signer name stored in the signature dictionary is the CN field of the
            // certificate's subject.
            dic.Name = CertificateInfo.GetSubjectFields(cert).GetField("CN");
            dic.Reason = sap.Reason;
            dic.Location = sap.Location;

            sap.CryptoDictionary = dic;

            PdfTemplate no = sap.GetLayer(2);
            img.SetAbsolutePosition(0, 0);
            no.AddImage(img);

            // Number of bytes reserved for the CMS blob; the gap in the file holds this many bytes
            // in hex.
            int contentEstimated = 4000;

            NullValueDictionary<PdfName, int> exc = new NullValueDictionary<PdfName, int>();
            // Each byte takes two hex characters, and the two angle brackets add 2, so 4000 bytes
            // reserve 4000*2+2 = 8002 characters for /Contents.
            exc[PdfName.Contents] = contentEstimated * 2 + 2;
            // PreClose writes the whole document with a placeholder for /Contents and exposes
            // RangeStream, which covers every byte except that placeholder.
            sap.PreClose(exc);

            // The range stream is hashed in 8192-byte chunks, and a final zero-length block
            // completes the SHA-1 digest.
            HashAlgorithm sha1 = new SHA1CryptoServiceProvider();
            Stream s = sap.RangeStream;
            int read = 0;
            byte[] buff = new byte[8192];
            while ((read = s.Read(buff, 0, 8192)) > 0)
            {
                sha1.TransformBlock(buff, 0, read, buff, 0);
            }
            sha1.TransformFinalBlock(buff, 0, 0);
            // Called with detached=false, so the CMS carries the digest itself as its signed
            // content.
            byte[] pk = SignMsg(sha1.Hash, xcert, false);

            // The signature is copied into a zero-filled buffer of exactly contentEstimated bytes
            // so the hex string fills the reserved gap exactly; a CMS longer than 4000 bytes makes
            // Array.Copy throw.
            byte[] outc = new byte[contentEstimated];

            PdfDictionary dic2 = new PdfDictionary();

            Array.Copy(pk, 0, outc, 0, pk.Length);

            dic2.Put(PdfName.Contents, new PdfString(outc).SetHexWriting(true));
            // Close writes the hex /Contents into the placeholder left by PreClose and finishes
            // the output file.
            sap.Close(dic2);

            r.Close();

            stp.Close();

            return 0;
        }

        /// <summary>
        /// Builds a CMS SignedData over msg with the private key of signerCert through .NET, then
        /// re-encodes it through BouncyCastle keeping only the first signer, and returns the DER
        /// bytes. The certificate must have an accessible private key, and silent=false in
        /// ComputeSignature allows Windows to prompt the user, for example for a PIN.
        /// </summary>
        private static byte[] SignMsg(byte[] msg, 
                               X509Certificate2 signerCert, 
                               bool detached)
        {
            //创建并使用用签名证书的私匙创建做一次签名，决定这个数字签名的内容，计算机名
            ContentInfo contentInfo = new ContentInfo(msg);
            // With detached=false the message bytes are embedded in the encoded SignedData.
            SignedCms signedCms = new SignedCms(contentInfo, detached);
            CmsSigner cmsSigner = new CmsSigner(signerCert);

            // Only the signing certificate is included, not its issuing chain.
            cmsSigner.IncludeOption = X509IncludeOption.EndCertOnly;
            signedCms.ComputeSignature(cmsSigner, false);
            byte[] signature = signedCms.Encode();
            CmsSignedData signedData = new CmsSignedData(signature);

            SignerInformationStore signers = signedData.GetSignerInfos();
            byte[] contents = null;
            SignerInformation signer = null;

            // Only the first signer is taken; a single CmsSigner produces exactly one.
            foreach (SignerInformation temp in signers.GetSigners())
            {
                signer = temp;
                break;
            }

            contents = signer.GetSignature();

            // this adds a signer to the SignerStore (can be more than one) 
            List<SignerInformation> signerStore = new List<SignerInformation>();
            signerStore.Add(signer);
            // this replaces signer list
            signedData = CmsSignedData.ReplaceSigners(signedData, new SignerInformationStore(signerStore));

            signature = signedData.GetEncoded();

            return signature;
        }

        /// <summary>
        /// 在页面垂直方向画文字
        /// </summary>
        /// <param name="cb">PDF请求</param>
        /// <param name="size">文字区</param>
        /// <param name="text">文字</param>
        /// <returns>成功失败</returns>
        public static bool AddDiagonalText(ref PdfContentByte cb, Rectangle size, string text)
        {
            // Everything up to EndText is written inside a single text object.
            cb.BeginText();

            // The font is looked up next to the running executable first, then in the Windows
            // Fonts folder; if neither file exists an exception is thrown.
            string fn = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
            fn = Path.GetDirectoryName(fn) + "\\MSYH.TTF";

            if (!File.Exists(fn))
            {
                fn = Environment.GetEnvironmentVariable("windir") + "\\Fonts\\MSYH.TTF";
                if (!File.Exists(fn))
                    throw new Exception("在Exe路径下和系统字符路径下都没有发现微软雅黑字体(MSYH.TTF");
            }

            // IDENTITY_H encodes the text as Unicode glyph IDs so CJK text renders; the third
            // argument, false, leaves the font unembedded.
            BaseFont font = BaseFont.CreateFont(fn,
                        BaseFont.IDENTITY_H, false);

            // The font size scales with the page diagonal: an A4 page of 595x842 has a diagonal of
            // about 1031, giving 48 pt, and a page twice as large gives 96 pt.
            double d=Math.Sqrt(size.Width * size.Width + size.Height * size.Height);
            cb.SetFontAndSize(font,(int)(48.0*d/1031.0));
            cb.SetTextMatrix(100, 400);

            // The text is filled in half-transparent red, and the graphics state below sets both
            // fill and stroke opacity to 0.6.
            BaseColor color2 = new BaseColor(1f, 0f, 0f, 0.5f);
            cb.SetColorFill(color2);

            PdfGState state = new PdfGState();
            state.FillOpacity = 0.6f;
            state.StrokeOpacity = 0.6f;
            cb.SetGState(state);

            // The rotation is the angle of the page diagonal in degrees; for A4 portrait
            // atan2(842, 595) is about 54.8°, and the text is centred on the page middle.
            float a=(float)(Math.Atan2((double)(float)size.Height, (double)(float)size.Width) * 180.0 / Math.PI);
            cb.ShowTextAligned(Element.ALIGN_CENTER, text, size.Width / 2, size.Height / 2, a);

            cb.EndText();

            return true;
        }

        /// <summary>
        /// 在页面中央贴图片
        /// </summary>
        /// <param name="cb">PDF请求</param>
        /// <param name="size">图片区</param>
        /// <param name="fnPNG">图片文件名</param>
        /// <returns>成功失败</returns>
        public static bool AddCenterPicture(ref PdfContentByte cb, Rectangle size, string fnPNG)
        {
            iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(fnPNG);

            // The image keeps its natural size and is centred; for example, a 200x100 image on a
            // 595x842 page is placed at (197.5, 371).
            img.SetAbsolutePosition(size.Width / 2 - img.Width / 2, size.Height / 2 - img.Height / 2);
            cb.AddImage(img);

            return true;
        }

        /// <summary>
        /// 在制定区域横向打印文字
        /// </summary>
        /// <param name="cb">PDF请求</param>
        /// <param name="size">图片区</param>
        /// <param name="text">待打印文字</param>
        /// <returns>成功失败</returns>
        public static bool AddHorizontalText(ref PdfContentByte cb, Rectangle size, string text,float YPos)
        {
            // Unlike AddDiagonalText there is no fallback font path: MSYH.TTF must sit next to the
            // executable or CreateFont throws.
            cb.BeginText();

            string fn = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
            fn = Path.GetDirectoryName(fn) + "\\MSYH.TTF";

            BaseFont font = BaseFont.CreateFont(fn,
                        BaseFont.IDENTITY_H, false);

            double d = Math.Sqrt(size.Width * size.Width + size.Height * size.Height);
            // A fixed 24 pt size, drawn in half-transparent blue at 0.6 opacity, unrotated and
            // centred horizontally.
            cb.SetFontAndSize(font, 24f);
            cb.SetTextMatrix(100, 400);

            BaseColor color2 = new BaseColor(0f, 0f, 1f, 0.5f);
            cb.SetColorFill(color2);

            PdfGState state = new PdfGState();
            state.FillOpacity = 0.6f;
            state.StrokeOpacity = 0.6f;
            cb.SetGState(state);

            float a = 0;
            // YPos is the baseline height from the page bottom; headers pass height-30 and footers
            // pass 10.
            cb.ShowTextAligned(Element.ALIGN_CENTER, text, size.Width / 2, YPos, a);

            cb.EndText();

            return true;
        }

        /// <summary>
        /// 设置PDF安全性
        /// </summary>
        /// <param name="w">PDFStamp</param>
        /// <param name="xmlSecu">xml格式加密说明</param>
        /// <returns>成功失败</returns>
        public static string SetSecurity(string sXml,ref PdfWriter w, XmlNode xmlSecu)
        {
            // A null node means no security is requested, and null is returned without touching
            // the writer.
            if (null == xmlSecu)
                return null;

            try
            {
                long kind=long.Parse(xmlSecu.Attributes["Kind"].Value);
                long permissions=long.Parse(xmlSecu.Attributes["permissions"].Value);
                // Kind 2 is password protection, 3 is certificate encryption and 0 is none; any
                // other kind returns code 11, and exceptions return code 12.
                if (2 == kind)
                {//用户安全口令
                    string user = xmlSecu.SelectSingleNode("Kind2").Attributes["User"].Value;
                    string owner = xmlSecu.SelectSingleNode("Kind2").Attributes["Owner"].Value;
                    // Both passwords are turned into bytes with the system's default ANSI code
                    // page; AES-128 is used, the metadata is left unencrypted, and the permission
                    // bits are cast to int.
                    w.SetEncryption(System.Text.Encoding.Default.GetBytes(user), System.Text.Encoding.Default.GetBytes(owner), (int)permissions, PdfWriter.ENCRYPTION_AES_128 | PdfWriter.DO_NOT_ENCRYPT_METADATA);
                }
                else if (3 == kind)
                {//用户证书
                    int[] permission = { (int)permissions };

                    XmlNode node = xmlSecu.SelectSingleNode("Kind3");

                    // For each index i from 0 to Count-1, attribute fn{i} names a certificate
                    // file; when it is empty, Cert{i} holds base64 DER instead, so a Count of 2
                    // reads fn0/Cert0 and fn1/Cert1.
                    long count = long.Parse(node.Attributes["Count"].Value);

                    Org.BouncyCastle.X509.X509Certificate[] certs = new Org.BouncyCastle.X509.X509Certificate[count];

                    X509CertificateParser cp = new X509CertificateParser();

                    for (int i = 0; i < count; i++)
                    {
                        string fn = node.Attributes["fn" + i.ToString()].Value;
                        if (null == fn || fn.Equals(""))
                        {
                            string CERT = node.Attributes["Cert" + i.ToString()].Value;
                            byte[] raw = System.Convert.FromBase64String(CERT);
                            certs[i] = cp.ReadCertificate(raw);
                        }
                        else
                        {
                            certs[i] = cp.ReadCertificate(System.IO.File.ReadAllBytes(fn));
                        }
                    }

                    // Every recipient certificate gets the same permission set.
                    w.SetEncryption(certs, permission, PdfWriter.ENCRYPTION_AES_128 | PdfWriter.DO_NOT_ENCRYPT_METADATA);
                }
                else if (0 == kind)
                {//没有安全设置
                    ;
                }
                else
                    return MyCommon.MyXmlReturn(11, "不认识的加密方式:"+kind.ToString(), sXml, null);
                
                return null;
            }
            catch(Exception e)
            {
                return MyCommon.MyXmlReturn(12, "设置文档安全性出现异常:"+e.Message, sXml, null);
            }
        }

        /// <summary>
        /// 设置PDF文档属性
        /// </summary>
        /// <param name="st">PDFStamp</param>
        /// <param name="nSetDI">用户设置的文档属性</param>
        /// <returns>成功失败</returns>
        public static string SetDocInfo(string sXml,ref PdfStamper st, XmlNode nSetDI)
        {
            if (null == nSetDI)
                return null;
            try
            {
                // The info map is created when the stamper has none, so the entries below can be
                // added.
                if (null == st.MoreInfo)
                    st.MoreInfo = new NullValueDictionary<string, string>();
                // Each MoreInfo child adds one name/value pair to the document info dictionary;
                // any exception returns code 13.
                XmlNodeList nodeList = nSetDI.SelectNodes("MoreInfo");
                for (int i = 0; i < nodeList.Count; i++)
                {
                    XmlNode node = nodeList.Item(i);
                    st.MoreInfo.Add(node.Attributes["name"].Value, node.Attributes["value"].Value);
                }
                return null;
            }
            catch (Exception e)
            {
                return MyCommon.MyXmlReturn(13, "设置文档属性出现异常:" + e.Message, sXml, null);
            }

        }

        /// <summary>
        /// 设置PDF底纹
        /// </summary>
        /// <param name="r">PDFReader</param>
        /// <param name="st">PDFStamper</param>
        /// <param name="nShading">用户设定的底纹</param>
        /// <returns>成功失败</returns>
        public static string SetShading(string sXml,ref PdfReader r,ref PdfStamper st, XmlNode nShading)
        {
            if (null == nShading)
                return null;
            try
            {
                string kind = nShading.Attributes["Kind"].Value;
                // Kind 1 draws diagonal text and kind 2 draws a centred picture, both under each
                // page's existing content; any other kind returns code 100.
                if (kind.Equals("1"))
                {
                    string str = nShading.SelectSingleNode("Kind1").Attributes["str"].Value;

                    // iText page numbers start at 1, so the loop runs from 1 to NumberOfPages
                    // inclusive.
                    for (int i = 1; i <= r.NumberOfPages; i++)
                    {
                        Rectangle pageRect = r.GetPageSizeWithRotation(i);
                        PdfContentByte content = st.GetUnderContent(i);

                        AddDiagonalText(ref content, pageRect, str);
                    }
                }
                else if (kind.Equals("2"))
                {
                    string fnPNG = nShading.SelectSingleNode("Kind2").Attributes["fnPNG"].Value;

                    for (int i = 1; i <= r.NumberOfPages; i++)
                    {
                        Rectangle pageRect = r.GetPageSizeWithRotation(i);
                        PdfContentByte content = st.GetUnderContent(i);

                        AddCenterPicture(ref content, pageRect, fnPNG);
                    }
                }
                else
                    return MyCommon.MyXmlReturn(100, "不支持的底纹类型", sXml, null);

                return null;
            }
            catch (Exception e)
            {
                return MyCommon.MyXmlReturn(14, "设置底纹出现异常:" + e.Message, sXml, null);
            }
        }

        /// <summary>
        /// 设置PDF水印
        /// </summary>
        /// <param name="r">PDFReader</param>
        /// <param name="st">PDFStamp</param>
        /// <param name="nWaterMakrs">用户设定的水印</param>
        /// <returns>成功失败</returns>
        public static string SetWatermarks(string sXml,ref PdfReader r, ref PdfStamper st, XmlNode nWaterMarks)
        {
            if (null == nWaterMarks)
                return null;
            try
            {
                string kind = nWaterMarks.Attributes["Kind"].Value;
                // Same kinds as SetShading, except that the kind 2 picture goes on the
                // over-content layer and so sits above the page content.
                if (kind.Equals("1"))
                {
                    string str = nWaterMarks.SelectSingleNode("Kind1").Attributes["str"].Value;

                    for (int i = 1; i <= r.NumberOfPages; i++)
                    {
                        Rectangle pageRect = r.GetPageSizeWithRotation(i);
                        PdfContentByte content = st.GetUnderContent(i);

                        AddDiagonalText(ref content, pageRect, str);
                    }
                }
                else if (kind.Equals("2"))
                {
                    string fnPNG = nWaterMarks.SelectSingleNode("Kind2").Attributes["fnPNG"].Value;

                    for (int i = 1; i <= r.NumberOfPages; i++)
                    {
                        Rectangle pageRect = r.GetPageSizeWithRotation(i);
                        PdfContentByte content = st.GetOverContent(i);

                        AddCenterPicture(ref content, pageRect, fnPNG);
                    }
                }
                else
                    return MyCommon.MyXmlReturn(100, "不支持的水印类型", sXml, null);

                return null;
            }
            catch (Exception e)
            {
                return MyCommon.MyXmlReturn(15, "设置水印出现异常:" + e.Message, sXml, null);
            }
        }
        /// <summary>
        /// 设置PDF页眉
        /// </summary>
        /// <param name="r">PDFReader</param>
        /// <param name="st">PDFStamp</param>
        /// <param name="nWaterMakrs">用户设定的页眉</param>
        /// <returns>成功失败</returns>
        public static string SetPageHeaders(string sXml, ref PdfReader r, ref PdfStamper st, XmlNode nHeads)
        {
            if (null == nHeads)
                return null;
            try
            {
                // The header baseline is 30 units below the top edge of each page, for example 812
                // on an 842-high A4 page.
                string str= nHeads.Attributes["str"].Value;
                for (int i = 1; i <= r.NumberOfPages; i++)
                {
                    Rectangle pageRect = r.GetPageSizeWithRotation(i);
                    PdfContentByte content = st.GetOverContent(i);

                    AddHorizontalText(ref content, pageRect, str, pageRect.Height - 30);
                }
                return null;
            }
            catch (Exception e)
            {
                return MyCommon.MyXmlReturn(16, "设置页眉出现异常:" + e.Message, sXml, null);
            }
        }
        /// <summary>
        /// 设置PDF页脚
        /// </summary>
        /// <param name="r">PDFReader</param>
        /// <param name="st">PDFStamper</param>
        /// <param name="nWaterMakrs">用户设定的页脚</param>
        /// <returns>成功失败</returns>
        public static string SetPageFooters(string sXml, ref PdfReader r, ref PdfStamper st, XmlNode nFooters)
        {
            if (null == nFooters)
                return null;
            try
            {
                // Footers are drawn at a fixed baseline 10 units above the bottom edge of each
                // page.
                string str = nFooters.Attributes["str"].Value;
                for (int i = 1; i <= r.NumberOfPages; i++)
                {
                    Rectangle pageRect = r.GetPageSizeWithRotation(i);
                    PdfContentByte content = st.GetOverContent(i);

                    AddHorizontalText(ref content, pageRect, str, 10);
                }
                return null;
            }
            catch (Exception e)
            {
                return MyCommon.MyXmlReturn(17, "设置页脚出现异常:" + e.Message, sXml, null);
            }
        }

        /// <summary>
        /// 为PDF添加批注
        /// </summary>
        /// <param name="st">PDFStamper</param>
        /// <param name="PageNO">添加批注页号</param>
        /// <param name="rt">批注区域</param>
        /// <param name="Title">标题</param>
        /// <param name="Content">正文</param>
        public static void AddAnnotate(ref PdfStamper st, int PageNO, Rectangle rt, string Title, string Content)
        {
            // Creates a text annotation that starts open, uses the "Comment" icon and is coloured
            // yellow below.
            PdfAnnotation annot = PdfAnnotation.CreateText(st.Writer, rt, Title, Content, true, "Comment");
            annot.Color = new iTextSharp.text.BaseColor(255, 255, 0);
            st.AddAnnotation(annot, PageNO);
        }

        /// <summary>
        /// 清除PDF批注
        /// </summary>
        /// <param name="r">PDFReader</param>
        /// <param name="nCleanAnnotes">用户设定的清除批注</param>
        /// <returns>成功失败</returns>
        public static string CleanAnnotes(ref PdfReader r, XmlNode nCleanAnnotes)
        {
            // Only the presence of the node matters; its attributes are not read.
            if (null == nCleanAnnotes)
                return null;
            try
            {
                //清除批注
                for (int i = 1; i <= r.NumberOfPages; i++)
                {
                    // Removing /Annots from each page dictionary in the reader drops every
                    // annotation on that page from any output written from this reader afterwards.
                    PdfDictionary p = r.GetPageN(i);
                    p.Remove(PdfName.Annots);
                }
                return null;
            }
            catch (Exception e)
            {
                // Unlike the other Set* methods, this error return passes no source XML and uses
                // code 0x8000FFFF.
                return MyCommon.MyXmlReturn(0x8000FFFF, "清楚批注异常：" + e.Message);
            }

        }

        /// <summary>
        /// 鉴定一个PDFSig
        /// </summary>
        /// <param name="r">PDFReader</param>
        /// <param name="n">签名名称</param>
        /// <returns>鉴定结果</returns>
        public static bool VerifySignature(ref PdfReader r, string SigName)
        {
            AcroFields af = r.AcroFields;
            // AcroFields builds the PKCS#7 object for the named signature field, and Verify checks
            // it against the signed byte ranges.
            PdfPkcs7 pk=af.VerifySignature(SigName);

            return pk.Verify();
        }

        /// <summary>
        /// 鉴定金润数据签名的有效性
        /// </summary>
        public enum VerifyJRSignatureResule
        {
            /// <summary>
            /// Outcome of the JrSeals check: no entry or no seal elements, last seal valid, or last
            /// seal invalid.
            /// </summary>
            NoJRSeal = 0,
            JRSealValid = 1,
            JRSealInvalid = 2
        }
        public static VerifyJRSignatureResule VerifyJRSignature(ref PdfReader r)
        {
            // A document without a "JrSeals" info entry is reported as having no seal.
            IDictionary<string, string> meta = r.Info;
            string value = null;
            if (!meta.TryGetValue("JrSeals", out value))
                return VerifyJRSignatureResule.NoJRSeal;

            XmlElement tempxe = null;
            XmlDocument doc = new XmlDocument();
            // The info value is passed through MyCrypt.Decrypt before parsing; the XML must have a
            // JR_XML root with a JrSeals child that holds JrSeal elements.
            value = MyCrypt.Decrypt(value, "{00000000-0000-0000-0000-000000000000}");
            doc.LoadXml(value);

            XmlNode x1 = doc.SelectSingleNode("JR_XML");
            tempxe = x1.SelectSingleNode("JrSeals") as XmlElement;

            string sCount = tempxe.Attributes["Count"].Value;
            XmlNodeList sigList = tempxe.SelectNodes("JrSeal");
            int iCount = sigList.Count;
            if (iCount <= 0)
                return VerifyJRSignatureResule.NoJRSeal;

            // Only the last JrSeal element is checked.
            XmlNode xmlNodeSig = sigList.Item(iCount - 1);

            XmlElement es = (XmlElement)xmlNodeSig;
            // The string from MyPDFCommon4muPDF.GetContentStr and the SignResult attribute go to
            // CertSign.VerifySignedStrWMI, and its boolean result decides valid or invalid.
            string sContent = MyPDFCommon4muPDF.GetContentStr(r);

            string sSR = es.Attributes["SignResult"].Value;
            CertSign cs = new CertSign();
            Boolean bValid = cs.VerifySignedStrWMI(sSR, sContent);
            if (bValid)
            {
                return VerifyJRSignatureResule.JRSealValid;
            }
            else
                return VerifyJRSignatureResule.JRSealInvalid;
        }
        /// <summary>
        /// Wraps the JrSeals result as a Seals element with SealCount 1 and one Sig0 child named
        /// JRSeals whose value is 1 or 0; returns null when there is no such seal, so the caller
        /// can check ordinary signatures instead.
        /// </summary>
        public static XmlElement VerifyJRSignature(ref PdfReader r, ref XmlDocument doc)
        {
            VerifyJRSignatureResule myVerifyJRSignatureResule = VerifyJRSignature(ref r);
            if (myVerifyJRSignatureResule== VerifyJRSignatureResule.NoJRSeal)
                return null;

            XmlElement xe = doc.CreateElement("Seals");
            xe.SetAttribute("SealCount", "1");
            XmlElement xe0=doc.CreateElement("Sig0");
            xe0.SetAttribute("name", "JRSeals");

            if(myVerifyJRSignatureResule== VerifyJRSignatureResule.JRSealValid)
                xe0.SetAttribute("value", "1");
            else if (myVerifyJRSignatureResule == VerifyJRSignatureResule.JRSealInvalid)
                xe0.SetAttribute("value", "0");

            xe.AppendChild(xe0);

            return xe;
        }

        /// <summary>
        /// 鉴定签名的有效性
        /// </summary>
        /// <param name="r">PDF阅读对象</param>
        /// <param name="doc">XML文档对象</param>
        /// <param name="XmlNode nVerifySig">待鉴定的签名</param>
        /// <returns>XML文档的片断</returns>
        public static XmlElement VerifySignature(ref PdfReader r, ref XmlDocument doc, ref XmlNode nVerifySig)
        {
            // When a JrSeals entry exists, its result is returned alone and the AcroForm
            // signatures are not checked.
            XmlElement xeJR=VerifyJRSignature(ref r, ref doc);
            if (null != xeJR)
            {
                return xeJR;
            }


            if (null == nVerifySig)
                return null;

            XmlElement xe = doc.CreateElement("Seals");
            try
            {
                // A Count of -1 checks every signature field in the document; otherwise attributes
                // Sig0 to Sig{Count-1} name the fields to check.
                int iCount = int.Parse(nVerifySig.Attributes["Count"].Value);
                IList<string> names=null;
                if (-1 == iCount)
                {
                    AcroFields af = r.AcroFields;
                    names = af.GetSignatureNames();
                }
                else
                {
                    names = new List<string>();
                    for (var i = 0; i < iCount; i++)
                    {
                        string spos = "Sig" + i.ToString();
                        string name = nVerifySig.Attributes[spos].Value;
                        names.Add(name);
                    }
                }
                for (int i = 0; i < names.Count; i++)
                {
                    string name = names[i];

                    // Output children are numbered by their position in the list; each carries the
                    // field name and value 1 or 0, and SealCount is set to the number checked.
                    XmlElement xes = doc.CreateElement("Sig" + i.ToString());
                    xes.SetAttribute("name", name);
                    bool b = VerifySignature(ref r, name);
                    xes.SetAttribute("value", b ? "1" : "0");

                    xe.AppendChild(xes);
                }
                xe.SetAttribute("SealCount", names.Count.ToString());
            }
            catch (Exception e)
            {
                // Any failure is rethrown as a new Exception whose message starts with the
                // verification error text followed by the original message.
                throw new Exception("验证文档签名时出现异常:" + e.Message);
            }
            return xe;
        }
    }
}
