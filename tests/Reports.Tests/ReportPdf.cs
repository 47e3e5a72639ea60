using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Alvorio.ZTB.Core;
using UglyToad.PdfPig;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// Writes a PDF from a made bid XML as the ElvaLio drivers drive a report writer, and reads it
    /// back with PdfPig; shared by the report test classes.
    /// </summary>
    internal static class ReportPdf
    {
        /// <summary>
        /// Writes <paramref name="bidXml"/> to a temporary file, loads it into a new ElvaLio.GlobalCache
        /// whose project (strXMMC), unit (strDwgcMC), unit number (strDwgcBH) and works (strDXGCMC)
        /// names are the ones given (null leaves one unset), and writes the PDF with
        /// <paramref name="write"/>, cache.chap being a new chapter; with <paramref name="addChapter"/>
        /// the chapter is then added to the document, as the driver adds it. Gives the PDF's bytes.
        /// </summary>
        public static byte[] Write(string bidXml, Action<PDFGenerate, ElvaLio.GlobalCache> write, bool addChapter = false,
            string projectName = "Project X", string unitName = "Unit A", string unitNumber = null, string worksName = null)
        {
            string dir = Path.Combine(Path.GetTempPath(), "reports-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string xmlPath = Path.Combine(dir, "bid.xml");
            string pdfPath = Path.Combine(dir, "out.pdf");
            File.WriteAllText(xmlPath, bidXml, Encoding.UTF8);
            ElvaLio.GlobalCache cache = new ElvaLio.GlobalCache();
            cache.strXMMC = projectName;
            cache.strDwgcMC = unitName;
            cache.strDwgcBH = unitNumber;
            cache.strDXGCMC = worksName;
            PDFGenerate pdf = new PDFGenerate();
            FileStream fs;
            pdf.NewDocumentFor416(pdfPath, out fs);
            try
            {
                pdf.OpenPdf();
                cache.strXml = xmlPath;
                cache.InitXML(xmlPath);
                cache.chap = pdf.CreateChapter("T");
                write(pdf, cache);
                if (addChapter)
                {
                    pdf.AddInChapter(cache.chap, true);
                }
            }
            catch
            {
                fs.Close();
                throw;
            }
            pdf.ClosePdf();
            fs.Close();
            byte[] bytes = File.ReadAllBytes(pdfPath);
            Directory.Delete(dir, true);
            return bytes;
        }

        /// <summary>The text of each page of <paramref name="pdf"/>, spaces removed.</summary>
        public static string[] Pages(byte[] pdf)
        {
            using (PdfDocument doc = PdfDocument.Open(pdf))
            {
                return doc.GetPages().Select(p => p.Text.Replace(" ", "")).ToArray();
            }
        }

        /// <summary>The text of all pages of <paramref name="pdf"/>, spaces removed, the pages joined by line breaks.</summary>
        public static string Text(byte[] pdf)
        {
            return string.Join("\n", Pages(pdf));
        }

        /// <summary>The words of every page of <paramref name="pdf"/> with their left edge.</summary>
        public static List<KeyValuePair<string, double>> Words(byte[] pdf)
        {
            using (PdfDocument doc = PdfDocument.Open(pdf))
            {
                return doc.GetPages().SelectMany(p => p.GetWords())
                    .Select(w => new KeyValuePair<string, double>(w.Text, w.BoundingBox.Left)).ToList();
            }
        }

        /// <summary>How often <paramref name="word"/> occurs in <paramref name="text"/>.</summary>
        public static int Count(string text, string word)
        {
            return Regex.Matches(text, Regex.Escape(word)).Count;
        }

        /// <summary>The left edge of the first word of <paramref name="words"/> that starts with <paramref name="text"/>.</summary>
        public static double Left(List<KeyValuePair<string, double>> words, string text)
        {
            KeyValuePair<string, double> word = words.FirstOrDefault(w => w.Key.StartsWith(text));
            Assert.True(word.Key != null, "no word " + text);
            return word.Value;
        }

        /// <summary>Runs the static writer <paramref name="method"/> of the internal class <paramref name="typeName"/> of ElvaLio.</summary>
        public static void RunWriter(string typeName, string method, PDFGenerate pdf, ElvaLio.GlobalCache cache)
        {
            RunStatic(typeName, method, pdf, cache);
        }

        /// <summary>
        /// Runs the public static <paramref name="method"/> of the internal class <paramref name="typeName"/> of ElvaLio
        /// with <paramref name="args"/>, throwing what the method throws.
        /// </summary>
        public static void RunStatic(string typeName, string method, params object[] args)
        {
            Type type = typeof(ElvaLio.GlobalCache).Assembly.GetType(typeName, true);
            try
            {
                type.GetMethod(method, BindingFlags.Public | BindingFlags.Static).Invoke(null, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }
    }
}
