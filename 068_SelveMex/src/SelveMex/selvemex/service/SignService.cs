using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.util;
using iTextSharp.text;
using iTextSharp.text.pdf;
using SelveMex.selvemex.api;
using SelveMex.selvemex.bean.req;
using SelveMex.selvemex.utils;

namespace SelveMex.selvemex.service
{
    /// <summary>
    /// One PDF signed in two steps: getDegist places the seals and a signature field, and gives
    /// the SHA-256 digest of the bytes the signature covers; endSign puts the signature made
    /// outside (a detached PKCS#7, Base64) into the field and hands the signed PDF to
    /// OutImplAPI.dealPDF.
    /// </summary>
    public class SignService
    {
        public class DegistNode
        {
            public string oid;
            public string degist;

            public DegistNode(string oid, string degist)
            {
                this.oid = oid;
                this.degist = degist;
            }
        }

        private const int ContentsSize = 16384;

        private readonly SignReq req;
        private readonly OutImplAPI outApi;
        private readonly X509Certificate2[] chain;
        private readonly List<SignReq> seals = new List<SignReq>();
        private readonly string serviceId = Guid.NewGuid().ToString("N");
        private PdfReader reader;
        private MemoryStream output;
        private PdfSignatureAppearance sap;
        private string degist;
        private byte[] signedPdf;

        public SignService(SignReq req, OutImplAPI outApi, X509Certificate2[] chain)
        {
            this.req = req;
            this.outApi = outApi;
            this.chain = chain;
            seals.Add(req);
        }

        public string getServiceID() => serviceId;

        public SignReq getSignReq() => req;

        /// <summary>
        /// Opens the PDF (OutImplAPI.getPDF, else the request's own source).
        /// </summary>
        public void preSign()
        {
            reader = ItextService.analyzeSource(req.pdf, outApi.getPDF(req.pdf));
        }

        /// <summary>
        /// Another seal of the same PDF, signed with the same signature.
        /// </summary>
        public void addSeals(SignReq other)
        {
            seals.Add(other);
        }

        public string getDegist()
        {
            if (degist == null)
                prepare();
            return degist;
        }

        private void prepare()
        {
            output = new MemoryStream();
            PdfStamper stamper = PdfStamper.CreateSignature(reader, output, '\0', null, true);
            Rectangle fieldRect = null;
            int fieldPage = 1;
            foreach (SignReq seal in seals)
            {
                foreach (var place in placements(seal))
                {
                    string img = string.IsNullOrEmpty(place.signimg) ? seal.sealimg : place.signimg;
                    if (string.IsNullOrEmpty(img))
                        continue;
                    Image image = Image.GetInstance(Convert.FromBase64String(img));
                    float w = place.imgwidth > 0 ? place.imgwidth : seal.width > 0 ? seal.width : image.Width;
                    float h = place.imgheight > 0 ? place.imgheight : seal.height > 0 ? seal.height : image.Height;
                    stamper.GetOverContent(place.page).AddImage(image, w, 0, 0, h, place.x, place.y);
                    if (fieldRect == null)
                    {
                        fieldRect = new Rectangle(place.x, place.y, place.x + w, place.y + h);
                        fieldPage = place.page;
                    }
                }
                if (seal is CrossPageReq cross)
                    drawCrossPage(stamper, cross);
            }
            sap = stamper.SignatureAppearance;
            sap.SignDate = DateTime.Now;
            sap.SetVisibleSignature(fieldRect ?? new Rectangle(0, 0, 0, 0), fieldPage, null);
            PdfSignature dic = new PdfSignature(PdfName.AdobePpklite, PdfName.AdbePkcs7Detached);
            dic.Date = new PdfDate(sap.SignDate);
            if (chain != null && chain.Length > 0)
                dic.Name = chain[0].GetNameInfo(X509NameType.SimpleName, false);
            sap.CryptoDictionary = dic;
            var exclusion = new NullValueDictionary<PdfName, int>();
            exclusion[PdfName.Contents] = ContentsSize * 2 + 2;
            sap.PreClose(exclusion);
            using (SHA256 sha = SHA256.Create())
                degist = Convert.ToBase64String(sha.ComputeHash(sap.RangeStream));
        }

        /// <summary>
        /// Where a request puts its seal: the page, the lower left corner and, when given, the size.
        /// </summary>
        private IEnumerable<MultiPageWithUnfxiedPosSignReq.Position> placements(SignReq seal)
        {
            foreach (var p in seal.positions)
                yield return p;
            if (seal is ComSignReq com)
            {
                yield return new MultiPageWithUnfxiedPosSignReq.Position { page = com.page, x = com.x, y = com.y };
            }
            else if (seal is MultiPageSignReq multi)
            {
                for (int page = multi.startpage; page <= multi.endpage; page++)
                    yield return new MultiPageWithUnfxiedPosSignReq.Position { page = page, x = multi.x, y = multi.y };
            }
            else if (seal is KeySignReq key)
            {
                for (int page = 1; page <= reader.NumberOfPages; page++)
                    foreach (KeyFindUtil.KeyRect r in KeyFindUtil.matchPage(reader, page, key.keyword))
                        yield return new MultiPageWithUnfxiedPosSignReq.Position { page = page, x = r.x + key.offsetx, y = r.y + key.offsety };
            }
        }

        /// <summary>
        /// The riding seal: the image is cut into one strip per page, each at the page's right edge.
        /// </summary>
        private void drawCrossPage(PdfStamper stamper, CrossPageReq cross)
        {
            if (string.IsNullOrEmpty(cross.sealimg))
                return;
            Image image = Image.GetInstance(Convert.FromBase64String(cross.sealimg));
            int pages = reader.NumberOfPages;
            float w = cross.width > 0 ? cross.width : image.Width;
            float h = cross.height > 0 ? cross.height : image.Height;
            float strip = w / pages;
            for (int page = 1; page <= pages; page++)
            {
                float right = reader.GetPageSizeWithRotation(page).Width;
                PdfContentByte cb = stamper.GetOverContent(page);
                cb.SaveState();
                cb.Rectangle(right - strip, cross.y, strip, h);
                cb.Clip();
                cb.NewPath();
                cb.AddImage(image, w, 0, 0, h, right - strip * page, cross.y);
                cb.RestoreState();
            }
        }

        public void endSign(string signedData)
        {
            getDegist();
            byte[] signature = Convert.FromBase64String(signedData);
            if (signature.Length > ContentsSize)
                throw new SelveMex.selvemex.exception.SelveMexException("签名值过长");
            byte[] contents = new byte[ContentsSize];
            Array.Copy(signature, contents, signature.Length);
            PdfDictionary update = new PdfDictionary();
            update.Put(PdfName.Contents, new PdfString(contents).SetHexWriting(true));
            sap.Close(update);
            signedPdf = output.ToArray();
            outApi.dealPDF(req.pdf, signedPdf);
        }

        /// <summary>
        /// The signatures of the signed PDF, checked (SignUtil.verifyPDF).
        /// </summary>
        public string getSignVerify()
        {
            return SignUtil.verifyPDF(new PdfReader(signedPdf));
        }
    }
}
