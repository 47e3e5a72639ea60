using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SelveMex.selvemex.actions.impl;
using SelveMex.selvemex.api;
using SelveMex.selvemex.bean;
using SelveMex.selvemex.bean.req;
using SelveMex.selvemex.sdf;
using SelveMex.selvemex.utils;
using Xunit;

namespace ServiceClients.Tests
{
    public class SelveMexTests
    {
        [Fact]
        public void GetSealImg_signs_the_sorted_parameters_with_the_system_key_and_reads_the_pictures()
        {
            using (var server = new LocalServer(path => "{\"returnCode\":\"0\",\"resultObj\":{\"certDN\":\"CN=A\",\"certPic\":\"UElD\",\"confirmSeqNo\":\"7\"}}", 1))
            {
                // The constructor reads peldefen.url, SYSPID and SYSKEY from appSettings; they are
                // set on the instance here, pointing at the local listener, because under Mono the
                // test host's appSettings come back empty at times.
                var actions = new EpPELDEFENActions();
                Set(actions, "PELDEFEN_URL", server.Url);
                Set(actions, "SYSPID", "PID-1");
                Set(actions, "SYSKEY", "KEY-1");
                var resp = actions.getSealImg(new BaseReq { request = JObject.Parse("{\"userdn\":\"CN=user\"}") });
                server.Dispose();

                Assert.Equal("/rest/seal/getPic", server.Path);
                var query = HttpUtility.ParseQueryString(server.Query);
                Assert.Equal("PID-1", query["sysPID"]);
                Assert.Equal("CN=user", query["userdn"]);
                // sign = md5(SYSKEY + key1 + value1 + key2 + value2 ...) over the keys in ordinal order.
                var signed = query.AllKeys.Where(k => k != "sign" && k != "sysPID").OrderBy(k => k, StringComparer.Ordinal);
                string text = "KEY-1" + string.Concat(signed.Select(k => k + query[k]));
                using (var md5 = MD5.Create())
                    Assert.Equal(string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2"))), query["sign"]);
                var pics = JArray.FromObject(resp.result);
                Assert.Single(pics);
                Assert.Equal("UElD", (string)pics[0]["certPic"]);
            }
        }

        [Fact]
        public void A_seal_signed_over_the_pdf_digest_verifies_and_a_foreign_signature_does_not()
        {
            string pdf = MakePdf("Seal here");
            var cert = new X509Certificate2(Convert.FromBase64String(SignerPfx), "test", X509KeyStorageFlags.Exportable);
            using (var rsa = cert.GetRSAPrivateKey())
            using (var other = RSA.Create(2048))
            {
                string certB64 = Convert.ToBase64String(cert.RawData);
                // The host signs the Base64 text of degist4PDFSign's digest.
                string digest = Convert.ToBase64String(PDFMergeUtil.degist4PDFSign(File.ReadAllBytes(pdf), SDF.HASH_METHOD_SHA256));

                string good = Seal(pdf, Sign(rsa, digest), certB64);
                string foreign = Seal(pdf, Sign(other, digest), certB64);

                var seals = JArray.Parse(SelveMexApi.verifyValidOfPDFSeal(good));
                Assert.Single(seals);
                Assert.True((bool)seals[0]["valid"]);
                Assert.Equal("Signer One", (string)seals[0]["cert"]["signer"]);
                Assert.Equal("bid", (string)seals[0]["ext"]["reason"]);
                Assert.False((bool)JArray.Parse(SelveMexApi.verifyValidOfPDFSeal(foreign))[0]["valid"]);
            }
        }

        [Fact]
        public void GetKeyWordPositions_finds_the_keyword_where_it_was_written()
        {
            string pdf = MakePdf("Seal here");
            var result = JObject.Parse(SelveMexApi.getKeyWordPositions(pdf, new[] { "here" }, new List<PageRange> { new PageRange(1, 1) }));
            var rect = result["rectangles"][0]["rects"].Single();
            Assert.Equal(1, (int)rect["page"]);
            Assert.InRange((float)rect["x"], 90f, 160f);   // after "Seal " written from x = 72
            Assert.InRange((float)rect["y"], 695f, 705f);
            Assert.Equal(595f, (float)rect["width"], 0);
        }

        // Self-signed test certificate "CN=Signer One" (RSA 2048, SHA-256) with its key, password "test".
        private const string SignerPfx = "MIIJUQIBAzCCCRcGCSqGSIb3DQEHAaCCCQgEggkEMIIJADCCA7cGCSqGSIb3DQEHBqCCA6gwggOkAgEAMIIDnQYJKoZIhvcNAQcBMBwGCiqGSIb3DQEMAQMwDgQIVAyDVscs0CQCAggAgIIDcIhEKSHFqWDmHSb157Dke3x8e6bdndGzvzVqul3SicVGj+Ct57KfPSCqRJUvvRKnslrIzOJMBKCks60sL3+Gb7fJXhImit6mcsDv2zkWBO2GuSbleKTQ5TY5QDhDdknP2pHV/e4wW0SPGbU6DXwymoFSVzubUqrJFIGvAk3Fis7JWTI0c6XT3tdOEy17O0SetI8ZIO2iZhokYtcR7jHudDWS5jECxOzEDYxH+jwlqjo6F96Wy+DeQlpWd/tRHm5ktAUg2IPlYfsSfh96HNYSLTU+J7UB4JzF4IlW0fFRVuR31rCN+cEwvIvmLW0+6OKYRf0jA1dNSDfMSYzXuX+gaWkEnRmL4ayaMd4+j716Nn6TGchXpi7NGUhEQW5Hq691HPamHqoLZhoM509Q2qxfPn1FGEMlmv1dTS1CQe9KlIyWYjj75hSN4Ngqj+NWeKmUxQQLJb0kS8+Gp62tK4XOpFWoJI4hbhZwxkd1JgP33fII0RvHzZeRmTV4xp2H/z0E4HurGtean18lS8CE5/qZ878l/EjLYtY7hUgjnr0/3R4ZoCUvwHK5NR4C4S4aon9U9eNyp78hvYihXBDyOWhvkMTYoAZFUiSnx6ytQOsDCK+lzsxtzpDPz7XAmgCpdHK2jj7JKaaPIGaXXcJaxEC1K/AfTBu3+91INiPAkPpkoUollgnSjv7wH5PtqESQEG6zc0dpzkFfkpsNzq3rEVVPyZ973jAZFVpPGdED0a1n2Ic3SgaUDfddYAGNn3iY9NahPNt2jXXCarKzFadFNArAm9qgO8ohZC7/UsLNUnaeBukjBF0RVyQlVo4p7/SeQgCy7fE89JCwVPlygFN1WQ7qhpK6sW+XG7EQuXsC03Kg1oIvWqkOAHJQB7/0+jJ5AG7ThZ+jJ4k2WocYTxdjYMSjuiU83frePTviu/7ES0sC6CFhcdf7jlK2RLNL2+rQDRIuu2oGlA1xK84IYd4DE50zFbYiEI+XD/bTtKZWonfp5IYUEEfkQAxgF9W9XeJCG85wliwdaygZXNy52gLgXIsLC6hMG7iXT7BJJePSZ19rspc4iAVrr/ToNxSZ0GTkgyVopGeKTt0kVY492gIlvgPra7mDeEgd5vXUprVRV3NhtTebMkISqdOQ1/5g3EZqJ19eL4hBjUn7gaz7E5gvrcmA9pcwggVBBgkqhkiG9w0BBwGgggUyBIIFLjCCBSowggUmBgsqhkiG9w0BDAoBAqCCBO4wggTqMBwGCiqGSIb3DQEMAQMwDgQIIdOxiIuoyjICAggABIIEyM2ycsRMdxap+jvf+Ji7zzeTSU2Kc3k51N6OosyRaoye2Ghz54AR7pDELV90V9tOcURPpllZrobqw7ajN3d4ht5Zpv0EVZVjC4HIiex+KQNwoFDjlie4N0oa4Y9COybdVErt1rAGv8hhKffuZR9Ujd8jrEdT5pWKo8IUl1cgZ7kyxU/b8d1tTxb93sO3oaFcJk344oCdbCqU95Xz9EzglooEUtLw1wE/aJ8Cfdvjp6yKQYtsRoJmjuu2KGmct7v3xwYeRcdjv7i3l4l5Z8s/UalvvX0p6w4guGgFvymVXmBGUGW7cLOQ3rwMjSCJRE6+/6HXd2Cbt/eAhHrgx5HRtemllzcXrfxWVqeR7KxlgwwpzBV0Pxa9JVKgao9Bself+ivlNwCIj/cV9zhful/qcrW6JGVaq7oxENSTP4M24PJBeW53NObQJ1fMS/9wtimliFc/1YIoMRGcShujYO0Yx6DU8Ltzysexw333tdeT66rAiTp0lQF2r/Z+ZKgrh9kUZs1Ym7mHsI8EzGpwVGMxBnLNJPtUMrv2p1u8NlGpAAwBYORdveK8FHpLy81sorBw08pwkRe9qJdVInPKiOfS+whvN8UkIEqgvPwXh3S9RMC8XuddJOTZDXKXGU5r83jRouUIAtlYddHkee0lF3LMqrhMH5XzWyMWNCVSYrYep4szgSZ+JJgSEgO6eN7rzSSfZzOjT2551U/QZcWKWHt+FWPF3OhKwiyAeF40R6kSLeTobo6ofvYhgWYGeuPqvY++2scnIuliH8lgY73YILCkoUGfl8pUAS02bh4clpab+TfCEFWyImLKwy5EEUoPvCZTgeorALGO+3zQN42JBHvIYNrum2KmLbFlJKQoD+rsOC8AQdmveH1M5ilRzcjFGRDsNj5J3RPH2Ycqk920d1lLNIPXE0IunWNvnLyqAvJ5Z/i6zBOk6Fv+H7HscxTWlLPKvJb4U0WF+znrCbFIXR+nQJwy1JKQesjO5LBKavM70907PpS9eQp75HDf995MbFvfzkyivvENGuEc0TuGSDRZd/R0rHbdeGY0T11Vjoz8WSfpHnx5j4wCHMR4dWi6qg0rIgn2e6q/est2uj7d+mr9L7k/+IMZ+twqW8vikPKWOxYMjdD/r1RcCefDCSdenEAa9y3VJyMS1uwg9A9ERBVDyWMycHteRo5mg8p90LivdFyB7CsbK7J6gi3agY0RA3un71jye2uOWBV7Y61lWASJ8cuUgNeIO/I1V5W4/hLd9jdtB+tKNFTEBJHbcVj+9xAInu1DXuJp/b2CM3YZ5sHHH+C9iBUu/E5HT9bH2gy9teI+B00IloU09tP1DeSytLopYEqTvQg7Q7SvhW8xJG9iN9Jd3zSHGNZ9poMDcl+Hbjd98Jun4jy6DqRtk9e5S+SEEm/H4ickyMwa4b3GXn2pMuJRVoYPmWri/ugH4Ioys2p8bZnmUeYPcr2TcJ1S2x+zgaLBsoJV8XPZraXY8/BtB7sW72TDLytv7iE4ZiRZZCfu/OnUtSfmvhjRGt6terTasdtIDZ+cf24jpx2Yfb0/1qtbTgGmIZV8ppiyF/2F8ksbwFPG10NCqXbNrMUA8e3DVhBK+o2SNhXBMCeNydnv3tFpSNxVzF8DXTElMCMGCSqGSIb3DQEJFTEWBBQ0CmrJvF4+zZY34TnXfgu9EhdGbTAxMCEwCQYFKw4DAhoFAAQUpxxgcBKrW85NtMHNP5/DJaoP3eIECCN2p5rzPOcKAgIIAA==";

        private static void Set(object target, string field, string value)
        {
            target.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(target, value);
        }

        private static string Sign(RSA key, string text)
        {
            return Convert.ToBase64String(key.SignData(Encoding.UTF8.GetBytes(text), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
        }

        private static string Seal(string pdf, string signData, string cert)
        {
            var bmp = new Bitmap(20, 20);
            var png = new MemoryStream();
            bmp.Save(png, ImageFormat.Png);
            var position = new MultiPageWithUnfxiedPosSignReq.Position { page = 1, x = 100, y = 100, signimg = Convert.ToBase64String(png.ToArray()), imgwidth = 40, imgheight = 40 };
            string output = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            using (var fs = SelveMexApi.pdfSignInfoByPosWithFileStream(pdf, signData, cert, new List<MultiPageWithUnfxiedPosSignReq.Position> { position },
                new Dictionary<string, object> { { "reason", "bid" }, { "region", "here" } }))
            using (var copy = File.Create(output))
                fs.CopyTo(copy);
            return output;
        }

        private static string MakePdf(string text)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            using (var fs = File.Create(path))
            {
                var doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4);
                var writer = iTextSharp.text.pdf.PdfWriter.GetInstance(doc, fs);
                doc.Open();
                var cb = writer.DirectContent;
                cb.BeginText();
                cb.SetFontAndSize(iTextSharp.text.pdf.BaseFont.CreateFont(iTextSharp.text.pdf.BaseFont.HELVETICA, iTextSharp.text.pdf.BaseFont.WINANSI, false), 12);
                cb.SetTextMatrix(72, 700);
                cb.ShowText(text);
                cb.EndText();
                doc.Close();
            }
            return path;
        }
    }
}
