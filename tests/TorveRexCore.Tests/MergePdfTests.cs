using System.IO;
using System.Text;
using TorveRex.Bizlogic.@global;
using iTextSharp.text;
using iTextSharp.text.pdf;
using TorveRex.Bizlogic.Common;
using Xunit;

namespace TorveRexCore.Tests
{
    public class MergePdfTests
    {
        static string MakePdf(string dir, string name, int pages)
        {
            string file = Path.Combine(dir, name);
            using (var fs = new FileStream(file, FileMode.Create))
            {
                var doc = new Document();
                PdfWriter.GetInstance(doc, fs);
                doc.Open();
                for (int i = 0; i < pages; i++)
                {
                    if (i > 0) doc.NewPage();
                    doc.Add(new Paragraph(name + " " + i));
                }
                doc.Close();
            }
            return file;
        }

        [Fact]
        public void The_bid_pdfs_are_joined_in_order_with_a_bookmark_per_node()
        {
            string dir = Db.TempDir();
            string a = MakePdf(dir, "a.pdf", 1), b = MakePdf(dir, "b.pdf", 2);
            string to = Path.Combine(dir, "all.pdf");
            string files = "<files><file id='0' bname='投标函'>" + a + "</file><file id='1' bname='报价表'>" + b + "</file></files>";

            Assert.Equal("", MergePdfFiles.MergePDF(to, files, false, true));
            var reader = new PdfReader(to);
            Assert.Equal(3, reader.NumberOfPages);
            var marks = SimpleBookmark.GetBookmark(reader);
            Assert.Equal("投标函", marks[0]["Title"]);
            Assert.Equal("2 Fit", marks[1]["Page"]);
            reader.Close();

            // A listed file that is missing gives the error text and no merge.
            Assert.Contains("不存在", MergePdfFiles.MergePDF(to, "<files><file id='0' bname='x'>" + dir + "/none.pdf</file></files>", false, false));
        }

        [Fact]
        public void A_node_pdf_with_the_project_watermark_is_stored_and_the_node_is_complete()
        {
            ProjectFileInfo pfi = Project.Make(out TBContext ctx);
            string dir = Db.TempDir();
            string pdf = MakePdf(dir, "node.pdf", 2);
            string png = Path.Combine(dir, "water.png");
            using (var bmp = new System.Drawing.Bitmap(20, 10)) bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);

            Assert.Equal(pdf, pfi.MergeWithWater(pdf, "", ctx));          // no watermark set
            string marked = pfi.MergeWithWater(pdf, png, ctx);
            Assert.NotEqual(pdf, marked);
            var reader = new PdfReader(marked);
            Assert.Equal(2, reader.NumberOfPages);
            Assert.NotNull(reader.GetPageN(1).GetAsDict(PdfName.Resources).GetAsDict(PdfName.Xobject));   // the picture
            reader.Close();

            Assert.False(pfi.IsNodeComplete("投标函", "1.01"));
            pfi.SavePDF("投标函", "1.01", marked);
            Assert.True(pfi.IsNodeComplete("投标函", "1.01"));
        }
    }
}
