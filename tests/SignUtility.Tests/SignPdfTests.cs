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

        private static string MadePdf(int pages)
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

        [Fact]
        public void ClickOnPageTwoSignsItWithTheSealAndTheServicesSignatureValue()
        {
            int p = 18790;
            string pdf = MadePdf(3);
            string cert;
            using (SignEncryptServer server = new SignEncryptServer(p))
            {
                server.Start();
                string url = "http://127.0.0.1:" + p;
                cert = server.CertBase64;
                bool exited = false;
                XDisplay.RunUi(() =>
                {
                    using (ClickedViewer viewer = new ClickedViewer { Size = new Size(600, 800) })
                    {
                        TrustSign ocx = new TrustSign(viewer);
                        ocx.OnExitSign += (s, e) => exited = true;
                        ocx.LoadUserInfo(url, "P0000000001", new SignQRCodeVo { tid = "T1", pid = "P1" },
                            new SignUserInfoVo { accessToken = "t", personalTransactionCode = SignEncryptServer.PersonalCode, algorithmType = "RSA", pubCert = server.CertBase64 }, "");
                        Assert.True(ocx.AxOpenLocalPdf(pdf, out string err), err);
                        Assert.True(ocx.GetSealImageListInfo(out List<SignImageVo> seals, out err), err);
                        Assert.True(ocx.LocateSelectedSignImage(seals.Single(), out err), err);
                        viewer.GoToPage(2);
                        viewer.ClickAt(300, 390);   // the middle of the A4 sheet shown in 600x800
                        Assert.Equal(1, viewer.GetSignatureCount());
                    }
                });
                Assert.True(exited);
            }

            byte[] bytes = File.ReadAllBytes(pdf);
            PdfReader reader = new PdfReader(bytes);
            string name = reader.AcroFields.GetSignatureNames().Single();
            float[] pos = reader.AcroFields.GetFieldPositions(name);
            Assert.Equal(2, (int)pos[0]);
            Assert.InRange((pos[1] + pos[3]) / 2, 292f, 303f);
            Assert.InRange((pos[2] + pos[4]) / 2, 415f, 427f);
            PdfDictionary widget = reader.GetPageN(2).GetAsArray(PdfName.Annots).ArrayList.Select(a => (PdfDictionary)PdfReader.GetPdfObject(a)).Single();
            Assert.True(HoldsImage((PdfDictionary)PdfReader.GetPdfObject(widget.GetAsDict(PdfName.Ap).Get(PdfName.N)), 0));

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
    }
}
