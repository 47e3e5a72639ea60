/*
 * Holds one attachment as strings (name, type, length, content, guid, flag);
 * Information.attachFiles lists them.
 */
namespace Alvorio.ZtbMis.WebDB_Entity
{
    public class AttachInfo
    {
        public string appUrlFlag { get; set; }
        public string attContent { get; set; }
        public string attFileName { get; set; }
        public string attLength { get; set; }
        public string attType { get; set; }
        public string attachGuid { get; set; }
    }
}
