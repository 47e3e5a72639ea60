namespace ElvaLio
{
    /// <summary>Cell alignments for PDFGenerate.AddToCell2 (the Element.ALIGN_* values).</summary>
    public static class ALIGN
    {
        public const int LEFT = 0;
        public const int CENTER = 1;
        public const int RIGHT = 2;
    }
}
