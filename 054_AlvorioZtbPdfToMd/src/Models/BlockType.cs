/*
 * Names the kinds of content a Markdown block can carry.
 */
namespace Alvorio.Ztb.PdfToMd.Models
{
    public enum BlockType
    {
        Text,
        Heading,
        Table,
        Image,
        List,
        Paragraph
    }
}
