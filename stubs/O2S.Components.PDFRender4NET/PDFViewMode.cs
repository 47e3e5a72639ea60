// Stand-in for O2S.Components.PDFRender4NET.PDFViewMode (a renderer's page layouts). Its one caller
// (081 ZiLiaoPreview's designer) sets it on FileShowCtl.PDFViewMode, an int as the other parts set
// it: the layout is an int constant here, Fit the value the other forms give (6).
namespace O2S.Components.PDFRender4NET
{
    public static class PDFViewMode
    {
        public const int Fit = 6;
    }
}
