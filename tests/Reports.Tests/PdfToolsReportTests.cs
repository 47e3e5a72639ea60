using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// The PDF tools' XML filters keep a listed element as an empty shell and drop what it holds,
    /// also when it holds an element of its own name.
    /// </summary>
    [Collection("iTextSharp")]
    public class PdfToolsReportTests
    {
        private const string NestedXml =
            "<a><dwgc id=\"1\"><dwgc id=\"2\"><x/></dwgc><y/></dwgc><b/></a>";

        private static XmlDocument Filter(string typeName, string method)
        {
            Type type = typeof(ElvaLio.GlobalCache).Assembly.GetType(typeName, true);
            MethodInfo filter = type.GetMethod(method, new[] { typeof(Stream), typeof(List<string>) });
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(NestedXml)))
            {
                return (XmlDocument)filter.Invoke(null, new object[] { stream, new List<string> { "dwgc" } });
            }
        }

        [Fact]
        public void PdfHelperKeepsNestedListedElementAsOneShell()
        {
            XmlDocument doc = Filter("ElvaLio.PDFHelper", "GetXmlDoc_Xm");
            Assert.Equal("<a><dwgc id=\"1\" /><b /></a>", doc.DocumentElement.OuterXml);
        }

        [Fact]
        public void BookmarkFilterKeepsNestedListedElementAsOneShell()
        {
            XmlDocument doc = Filter("PdfBookmarks.PdfBookmarkProcessor", "FilterXmlElements");
            Assert.Equal("<a><dwgc id=\"1\" /><b /></a>", doc.DocumentElement.OuterXml);
        }
    }
}
