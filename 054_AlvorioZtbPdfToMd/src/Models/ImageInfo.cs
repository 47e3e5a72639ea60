/*
 * Describes one extracted image: its id and order, where its file is saved, its box on the page in
 * PDF coordinates, its width, height, resolution and format, and whether it floats.
 */
namespace Alvorio.Ztb.PdfToMd.Models
{
    public class ImageInfo
    {
        public string Id { get; set; }
        public int Order { get; set; }
        public string ImagePath { get; set; }
        public string ImageFileName { get; set; }
        public BoundingBox BoundingBox { get; set; }
        public double ImageWidth { get; set; }
        public double ImageHeight { get; set; }
        public double HorizontalResolution { get; set; }
        public double VerticalResolution { get; set; }
        public string Format { get; set; }
        public bool IsFloating { get; set; }
    }
}
