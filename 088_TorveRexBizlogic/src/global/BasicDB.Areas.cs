// Written for TorveRex.Bizlogic: BasicDB settings the area plug-ins read (022, 029: the tender
// bill's packing, ZBEconType; empty when the area's bill is plain XML; 035: CentralizedConfiguration; 032: AttachmentFileTotalSize).
// Written from the callers.
namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        /// <summary>How the area packs the tender's bill (read into QDContext.GetEconZBFile when set).</summary>
        public string ZBEconType { get; set; }

        /// <summary>Whether the area's CA settings come from the platform per tender (集中配置: 035 then asks for the tender file first).</summary>
        public bool CentralizedConfiguration { get; set; }

        /// <summary>The largest total size of a bid's attachments, in MB (empty: no limit; 032).</summary>
        public string AttachmentFileTotalSize { get; set; }
    }
}
