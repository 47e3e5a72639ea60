using System;
using System.Globalization;

namespace PdfWriterDialog
{
    /// <summary>The bill PDF driver's helpers the writers call.</summary>
    public class JTQDPDFCreate
    {
        /// <summary>An amount as the bill tables print it: two decimals; blank stays blank, text that is not a number is printed as given.</summary>
        public static string StrConvert(string value)
        {
            decimal d;
            if (string.IsNullOrEmpty(value) || !decimal.TryParse(value.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out d)) return value;
            return Math.Round(d, 2, MidpointRounding.AwayFromZero).ToString("F2", CultureInfo.InvariantCulture);
        }
    }
}

namespace ElvaLio
{
    /// <summary>The same helpers under the name the ElvaLio writers use.</summary>
    public class JTQDPDFCreate : PdfWriterDialog.JTQDPDFCreate { }
}

// The writers below call the same amount conversion under other class names.
namespace PdfReport.Detail { internal class PdfCreateHelper : PdfWriterDialog.JTQDPDFCreate { } }
namespace PdfReports { internal class PdfHelper : PdfWriterDialog.JTQDPDFCreate { } }
namespace Nv3jMDk72OQatj511l { internal class PdfStringConverter : PdfWriterDialog.JTQDPDFCreate { } }
namespace OQWuWGJalrirenNfqp5tBYR { internal class PdfStringHelper : PdfWriterDialog.JTQDPDFCreate { } }
namespace PdfReports.ListChapter { internal class PdfTextHelper : PdfWriterDialog.JTQDPDFCreate { } }
namespace PdfReports.DetailChapter { internal class PdfTextHelper : PdfWriterDialog.JTQDPDFCreate { } }
namespace ElvaLio { internal class PdfTextHelper : PdfWriterDialog.JTQDPDFCreate { } }
