using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Helper;
using Xunit;

namespace TorveRexPro.Tests
{
    /// <summary>
    /// The PDF tools' work, through the helpers their forms call: frmSeperatePDF splits by a page range
    /// (OperatePDF.SeperatePDF), frmConvertPDF2Pics/frmWatermarkSet stamp a picture watermark
    /// (WatermarkHelper.InsertImageWatermark), frmPDFWatermark takes the pictures out again
    /// (OperatePDF.ProcOne4XObject); PicsConvertForm itself makes pictures into a PDF.
    /// </summary>
    public class PdfToolTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "PdfTool-" + Guid.NewGuid().ToString("N"));

        public PdfToolTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>A PDF of that many A4 pages, each with a line of text.</summary>
        string MakePdf(string name, int pages)
        {
            string path = Path.Combine(dir, name);
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                Document document = new Document(PageSize.A4);
                PdfWriter.GetInstance(document, fs);
                document.Open();
                for (int i = 1; i <= pages; i++)
                {
                    if (i > 1) document.NewPage();
                    document.Add(new Paragraph("page " + i));
                }
                document.Close();
            }
            return path;
        }

        static int Pages(string path)
        {
            PdfReader reader = new PdfReader(path);
            int n = reader.NumberOfPages;
            reader.Close();
            return n;
        }

        /// <summary>The number of picture objects each page uses.</summary>
        static int[] PicturesPerPage(string path)
        {
            PdfReader reader = new PdfReader(path);
            int[] counts = new int[reader.NumberOfPages];
            for (int i = 1; i <= reader.NumberOfPages; i++)
            {
                PdfDictionary resources = (PdfDictionary)PdfReader.GetPdfObject(reader.GetPageN(i).Get(PdfName.Resources));
                PdfDictionary xobjects = resources == null ? null : (PdfDictionary)PdfReader.GetPdfObject(resources.Get(PdfName.Xobject));
                if (xobjects == null) continue;
                foreach (PdfName key in xobjects.Keys)
                {
                    PdfDictionary xobject = (PdfDictionary)PdfReader.GetPdfObject(xobjects.Get(key));
                    if (xobject != null && PdfName.Image.Equals(xobject.GetAsName(PdfName.Subtype))) counts[i - 1]++;
                }
            }
            reader.Close();
            return counts;
        }

        [Fact]
        public void Split_TakesThePageRange_ClippedToTheDocument()
        {
            string pdf = MakePdf("bid.pdf", 3);
            string outDir = Path.Combine(dir, "out");
            Directory.CreateDirectory(outDir);

            OperatePDF.SeperatePDF(pdf, outDir, 2, 5);
            OperatePDF.SeperatePDF(pdf, outDir, 3, 3);

            Assert.Equal(2, Pages(Path.Combine(outDir, "Page2-3bid.pdf")));
            Assert.Equal(1, Pages(Path.Combine(outDir, "Page3bid.pdf")));
            Assert.Equal(3, OperatePDF.GetPDFPages(pdf));
        }

        /// <summary>frmConvertPDF2Pics reads the typed pages as ranges keyed by their first page; a page typed again as
        /// the start of a range keeps the longer range.</summary>
        [Fact]
        public void PdfToPictures_APageTypedAgainAsARangeStart_KeepsTheLongerRange()
        {
            Dictionary<string, string> pages = null;
            XDisplay.RunUi(() =>
            {
                using (var form = new TorveRex.Pro.ProForm.frmConvertPDF2Pics()) pages = form.GetSelectPage("3,3-5,8");
            });

            Assert.Equal(new Dictionary<string, string> { { "3", "5" }, { "8", "8" } }, pages);
        }

        /// <summary>PicsConvertForm, opened for pictures to PDF, takes the pictures dropped on its list and makes them
        /// into one PDF in the program's folder (AttachTrans), a page a picture fitted to the configured size (200x200),
        /// and shows it.</summary>
        [Fact]
        public void PicturesToPdf_APagePerPicture_FittedToTheConfiguredSize()
        {
            string[] pictures = { Path.Combine(dir, "wide.jpg"), Path.Combine(dir, "tall.jpg") };
            using (Bitmap wide = new Bitmap(400, 200)) wide.Save(pictures[0], ImageFormat.Jpeg);
            using (Bitmap tall = new Bitmap(200, 600)) tall.Save(pictures[1], ImageFormat.Jpeg);
            using (var conn = new System.Data.SQLite.SQLiteConnection("Data Source=" + Path.Combine(dir, "BasicDB.db3")))
            {
                conn.Open();
                new System.Data.SQLite.SQLiteCommand("create table DQBasicInfo (SoftWare text, PicWidth int, PicHeight int); insert into DQBasicInfo values ('T1', 200, 200);", conn).ExecuteNonQuery();
            }

            Dictionary<string, string> run = PicsProgram.Run(dir, pictures);
            string pdf = run["pdf"];
            try
            {
                Assert.Equal("图片转换成PDF", run["shown"]);
                PdfReader reader = new PdfReader(pdf);
                Assert.Equal(2, reader.NumberOfPages);
                Assert.Equal(200f, reader.GetPageSize(1).Width);
                Assert.Equal(100f, reader.GetPageSize(1).Height);
                Assert.Equal(67f, reader.GetPageSize(2).Width);
                Assert.Equal(200f, reader.GetPageSize(2).Height);
                reader.Close();
            }
            finally
            {
                // The form's PDF and its working folder, made in the output folder.
                File.Delete(pdf);
                Directory.Delete(Path.ChangeExtension(pdf, null), true);
            }
        }

        [Fact]
        public void PictureWatermark_IsStampedOnEveryPage_AndRemovingPicturesTakesItOut()
        {
            string pdf = MakePdf("bid.pdf", 2);
            string picture = Path.Combine(dir, "mark.png");
            using (Bitmap bitmap = new Bitmap(40, 20))
            {
                using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(System.Drawing.Color.Red);
                bitmap.Save(picture, ImageFormat.Png);
            }
            string marked = Path.Combine(dir, "marked.pdf");
            string cleaned = Path.Combine(dir, "cleaned.pdf");

            WatermarkHelper.InsertImageWatermark(pdf, marked, picture, 45, 0.3f);
            Assert.True(OperatePDF.ProcOne4XObject(marked, cleaned));

            Assert.Equal(new[] { 0, 0 }, PicturesPerPage(pdf));
            Assert.All(PicturesPerPage(marked), n => Assert.True(n > 0));
            Assert.Equal(new[] { 0, 0 }, PicturesPerPage(cleaned));
            Assert.Equal(2, Pages(cleaned));
        }
    }

    /// <summary>
    /// This test assembly started as a program of its own in its output folder, so that folder is Application.StartupPath,
    /// where PicsConvertForm writes: the form, opened for pictures to PDF under the configuration of the given folder's
    /// BasicDB.db3, takes the given pictures dropped on its list and converts them; the window it opens is closed.
    /// Prints the window's title (shown=) and the PDF made (pdf=).
    /// </summary>
    public static class PicsProgram
    {
        [STAThread]
        public static int Main(string[] args)
        {
            try
            {
                TorveRex.Bizlogic.@global.TBContext.Instance = new TorveRex.Bizlogic.@global.TBContext { IsMock = true, BinPath = args[0] };
                string attach = Path.Combine(System.Windows.Forms.Application.StartupPath, "AttachTrans");
                var before = Directory.Exists(attach) ? Directory.GetFiles(attach, "*.pdf") : new string[0];
                var closer = new System.Windows.Forms.Timer { Interval = 300 };
                closer.Tick += (s, e) =>
                {
                    foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToArray())
                    {
                        if (f.Modal)
                        {
                            Console.Out.WriteLine("shown=" + f.Text);
                            f.Close();
                        }
                    }
                };
                closer.Start();
                using (var form = new TorveRex.Pro.ProForm.PicsConvertForm(2))
                {
                    form.Show();
                    var drop = new System.Windows.Forms.DataObject(System.Windows.Forms.DataFormats.FileDrop, args.Skip(1).ToArray());
                    Invoke(form, "gridFileList_DragDrop", new System.Windows.Forms.DragEventArgs(drop, 0, 0, 0, System.Windows.Forms.DragDropEffects.Link, System.Windows.Forms.DragDropEffects.Link));
                    Invoke(form, "btnConvert_MouseClick", new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, 0, 0));
                }
                closer.Dispose();
                foreach (string pdf in Directory.GetFiles(attach, "*.pdf").Except(before))
                {
                    Console.Out.WriteLine("pdf=" + pdf);
                }
                return 0;
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine("error=" + ex);
                return 1;
            }
        }

        static void Invoke(object form, string handler, EventArgs e)
        {
            form.GetType().GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { form, e });
        }

        /// <summary>Runs the form in a new process of this assembly; its printed values (a name printed more than once:
        /// the values joined by '|').</summary>
        internal static Dictionary<string, string> Run(string configDir, string[] pictures)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            XDisplay.Ensure();
            var args = new List<string> { configDir };
            args.AddRange(pictures);
            return TestShared.ChildRun.Run(Path.Combine(bin, Path.GetFileName(typeof(PicsProgram).Assembly.Location)), bin, args);
        }
    }
}
