// Own code written for the build: how 046's help-desk question detail (QuestionDetail) reads the texts and pictures the
// help desk stores: base64 text of gzip-compressed bytes (UnZipStreamHandler; gzip chosen, nothing names the method) and
// an answer's HTML, shown as a FlowDocument of its text, one paragraph per line, block or <br> (HtmlReader).
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Documents;

namespace Alvorio.WPF.ZaoJia.Ribbon.Help._WebService.GetUnZipStream
{
    public class UnZipStreamHandler
    {
        private readonly string base64;

        public UnZipStreamHandler(string base64)
        {
            this.base64 = base64;
        }

        public MemoryStream ReturnMemoryStream()
        {
            var result = new MemoryStream();
            using (var gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(base64)), CompressionMode.Decompress))
                gzip.CopyTo(result);
            result.Position = 0;
            return result;
        }
    }
}

namespace BGZL.WPF.Common.Helpers
{
    public class HtmlReader
    {
        public FlowDocument XmlToDoc(string html)
        {
            string text = Regex.Replace(html ?? "", @"<\s*br\s*/?\s*>|</\s*(p|div|li|tr|h[1-6])\s*>", "\n", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", ""));
            var doc = new FlowDocument();
            foreach (string line in text.Replace("\r", "").Split('\n'))
            {
                if (line.Trim().Length > 0)
                    doc.Blocks.Add(new Paragraph(new Run(line.Trim())));
            }
            return doc;
        }
    }
}
