using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using Microsoft.Practices.EnterpriseLibrary.Data;
using ElvaLio;

namespace CoverPages
{
    partial class CoverPageWriter
    {
    }
}
