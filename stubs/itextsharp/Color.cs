// Stand-in: iText's Color (iTextSharp.text.Color, an RGB colour given as one ARGB number), which the
// served iText port (iTextSharp.LGPLv2.Core) names BaseColor. 031's ChangePdf names it for Color.BLACK;
// it is a BaseColor, so iText takes it wherever it takes a colour.
namespace iTextSharp.text
{
    public class Color : BaseColor
    {
        public Color(int argb) : base(argb)
        {
        }
    }
}
