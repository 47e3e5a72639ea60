extern alias sign;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Xunit;
using TrustSign = sign::alnedor.Business.OcxTrustSignPDF;
using SignFunction = sign::alnedor.Business.SignFunction;
using SignQRCodeVo = alnedor.Business.Vo.QRCodeVo;
using SignUserInfoVo = alnedor.Business.Vo.UserInfoVo;
using SignImageVo = alnedor.Business.Vo.SignImageVo;
using SignEncryptService;

namespace SignUtility.Tests
{
    /// <summary>App_SignUtility's scan-sign path through OcxTrustSignPDF's own handlers: a click on the page places
    /// the seal, the hash goes to the service, and its signature value lands in the PDF.</summary>
    public class SignPdfTests
    {
        /// <summary>The viewer, clicked as a user would.</summary>
        private class ClickedViewer : AxPDFViewerLib.AxAxPDFViewer
        {
            public void ClickAt(int x, int y) { OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
        }

        internal static string MadePdf(int pages)
        {
            string path = Path.Combine(Path.GetTempPath(), "sign-pdf-" + Guid.NewGuid().ToString("N") + ".pdf");
            using (FileStream fs = File.Create(path))
            {
                Document doc = new Document(PageSize.A4);
                PdfWriter.GetInstance(doc, fs);
                doc.Open();
                for (int i = 1; i <= pages; i++)
                {
                    doc.Add(new Paragraph("page " + i));
                    doc.NewPage();
                }
                doc.Close();
            }
            return path;
        }

        private static bool HoldsImage(PdfDictionary d, int depth)
        {
            if (d == null || depth > 6) return false;
            if (PdfName.Image.Equals(d.GetAsName(PdfName.Subtype))) return true;
            PdfDictionary xobjects = d.GetAsDict(PdfName.Resources)?.GetAsDict(PdfName.Xobject);
            return xobjects != null && xobjects.Keys.Any(k => HoldsImage(PdfReader.GetPdfObject(xobjects.Get(k)) as PdfDictionary, depth + 1));
        }

        private static bool PageHoldsImage(PdfReader reader, int page)
        {
            PdfDictionary dic = reader.GetPageN(page);
            PdfArray annots = dic.GetAsArray(PdfName.Annots);
            return HoldsImage(dic, 0) || (annots != null && annots.ArrayList.Select(a => (PdfDictionary)PdfReader.GetPdfObject(a))
                .Any(a => HoldsImage((PdfDictionary)PdfReader.GetPdfObject(a.GetAsDict(PdfName.Ap).Get(PdfName.N)), 0)));
        }

        /// <summary>Opens a made 3-page PDF in OcxTrustSignPDF as FormMain does after a scan login, against the stand-in
        /// service, lets act work on it (the viewer is 600x800), and returns whether the window was told to leave the
        /// signing state.</summary>
        private static bool Signing(string pdf, Action<TrustSign, ClickedViewer, SignEncryptServer> act)
        {
            bool exited = false;
            using (SignEncryptServer server = new SignEncryptServer(18790))
            {
                server.Start();
                XDisplay.RunUi(() =>
                {
                    using (ClickedViewer viewer = new ClickedViewer { Size = new Size(600, 800) })
                    {
                        TrustSign ocx = new TrustSign(viewer);
                        ocx.OnExitSign += (s, e) => exited = true;
                        ocx.LoadUserInfo(server.Prefix.TrimEnd('/'), "P0000000001", new SignQRCodeVo { tid = "T1", pid = "P1" },
                            new SignUserInfoVo { accessToken = "t", personalTransactionCode = SignEncryptServer.PersonalCode, algorithmType = "RSA", pubCert = server.CertBase64 }, "");
                        Assert.True(ocx.AxOpenLocalPdf(pdf, out string err), err);
                        Assert.True(ocx.GetSealImageListInfo(out List<SignImageVo> seals, out err), err);
                        Assert.True(ocx.LocateSelectedSignImage(seals.Single(), out err), err);
                        act(ocx, viewer, server);
                    }
                });
            }
            return exited;
        }

        [Fact]
        public void ClickOnPageTwoSignsItWithTheSealAndTheServicesSignatureValue()
        {
            string pdf = MadePdf(3);
            string cert = null;
            bool exited = Signing(pdf, (ocx, viewer, server) =>
            {
                cert = server.CertBase64;
                viewer.GoToPage(2);
                viewer.ClickAt(300, 390);   // the middle of the A4 sheet shown in 600x800
                Assert.Equal(1, viewer.GetSignatureCount());
            });
            Assert.True(exited);

            byte[] bytes = File.ReadAllBytes(pdf);
            PdfReader reader = new PdfReader(bytes);
            string name = reader.AcroFields.GetSignatureNames().Single();
            float[] pos = reader.AcroFields.GetFieldPositions(name);
            Assert.Equal(2, (int)pos[0]);
            Assert.InRange((pos[1] + pos[3]) / 2, 292f, 303f);
            Assert.InRange((pos[2] + pos[4]) / 2, 415f, 427f);
            Assert.True(PageHoldsImage(reader, 2));
            Assert.False(PageHoldsImage(reader, 1));

            // The value is the service's SHA256withRSA signature of the SHA-1 hash of the signed bytes.
            PdfDictionary sig = reader.AcroFields.GetSignatureDictionary(name);
            int[] range = sig.GetAsArray(PdfName.Byterange).ArrayList.Select(o => ((PdfNumber)o).IntValue).ToArray();
            byte[] hash = SHA1.Create().ComputeHash(bytes.Take(range[1]).Concat(bytes.Skip(range[2]).Take(range[3])).ToArray());
            byte[] der = sig.GetAsString(PdfName.Contents).GetOriginalBytes();
            int lengthBytes = der[1] > 0x80 ? der[1] - 0x80 : 0;
            int length = lengthBytes == 0 ? der[1] : der.Skip(2).Take(lengthBytes).Aggregate(0, (n, b) => n * 256 + b);
            byte[] value = der.Skip(2 + lengthBytes).Take(length).ToArray();
            RSA rsa = new X509Certificate2(Convert.FromBase64String(cert)).GetRSAPublicKey();
            Assert.True(rsa.VerifyData(hash, value, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
            Assert.Contains("<SignatureStatus>有效</SignatureStatus>", File.ReadAllText(Path.ChangeExtension(pdf, ".xml")));
        }

        [Fact]
        public void CrossPageSealPutsAPieceOnEveryPageUnderOneSignature()
        {
            string pdf = MadePdf(3);
            Signing(pdf, (ocx, viewer, server) =>
            {
                ocx.signFunction = new SignFunction { signFunctionNo = 2, crossType = 1 };   // right edge, first to last page
                viewer.ClickAt(300, 390);
            });

            PdfReader reader = new PdfReader(pdf);
            Assert.Single(reader.AcroFields.GetSignatureNames());
            Assert.True(PageHoldsImage(reader, 1) && PageHoldsImage(reader, 2) && PageHoldsImage(reader, 3));
            Assert.Contains("<SignPattern>骑缝签:右骑缝;(page:1-3,", File.ReadAllText(Path.ChangeExtension(pdf, ".xml")));
        }

        [Fact]
        public void BatchSigningSealsEveryPageAtTheClickedPoint()
        {
            string pdf = MadePdf(3);
            Signing(pdf, (ocx, viewer, server) =>
            {
                ocx.signFunction = new SignFunction { signFunctionNo = 1 };
                viewer.ClickAt(300, 390);
            });

            PdfReader reader = new PdfReader(pdf);
            Assert.Single(reader.AcroFields.GetSignatureNames());
            Assert.True(PageHoldsImage(reader, 1) && PageHoldsImage(reader, 2) && PageHoldsImage(reader, 3));
            Assert.Contains("<SignPattern>批量签;(page:1-3,", File.ReadAllText(Path.ChangeExtension(pdf, ".xml")));
        }

        [Fact]
        public void KeywordSigningSealsWhereTheKeywordStands()
        {
            string pdf = MadePdf(3);
            Signing(pdf, (ocx, viewer, server) =>
            {
                ocx.signFunction = new SignFunction { signFunctionNo = 3, pdfSignKeyWord = "page 2" };
                Assert.True(ocx.LocateSelectedSignImage(ocx.currentSignImage, out string err), err);
            });

            PdfReader reader = new PdfReader(pdf);
            float[] pos = reader.AcroFields.GetFieldPositions(reader.AcroFields.GetSignatureNames().Single());
            Assert.Equal(2, (int)pos[0]);
            Assert.InRange((pos[1] + pos[3]) / 2, 30f, 45f);     // Paragraph text starts at the 36pt margin
            Assert.Contains("<SignPattern>关键字:page 2;(page:2,", File.ReadAllText(Path.ChangeExtension(pdf, ".xml")));
        }

        [Fact]
        public void RemovingTheLastSignatureRestoresTheFileAndDropsItsRecord()
        {
            string pdf = MadePdf(3);
            byte[] before = File.ReadAllBytes(pdf);
            Signing(pdf, (ocx, viewer, server) =>
            {
                viewer.ClickAt(300, 390);
                Assert.True(ocx.AxGetLastSignCertSN(out string sn, out string err), err);
                Assert.Equal(server.CertSn, sn);   // the serial the remove scan asks the phone about
                string desc = "";
                Assert.True(ocx.AxRemoveLastSignature(ref desc), desc);
                ocx.GenerateFileSignatureXml("RemoveSign", "", -1);
                Assert.Equal(0, viewer.GetSignatureCount());
            });

            Assert.Equal(before, File.ReadAllBytes(pdf));
            Assert.DoesNotContain("<SignInfo>", File.ReadAllText(Path.ChangeExtension(pdf, ".xml")));
        }
    }
}
