namespace SelveMex.selvemex.bean
{
    /// <summary>
    /// Where a PDF comes from: type is url, base64, byte or local (ItextService.SourceType, read
    /// case-insensitively); src is the address, the Base64 text or the path ("epfile://" paths are
    /// local).
    /// </summary>
    public class Pdf
    {
        public string type;
        public string src;
    }
}
