// Written for TorveRex.Bizlogic: BasicDB's file-import limits the material forms read (061
// ElectricGuarantee, MeterialImport, TechManualMake2_JS). No per-template or per-type table of
// limits is in the sources: every template, module and file kind gets the area's FileSize (MB).
namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        /// <summary>Whether a Word material is converted to PDF as soon as its form opens (DQBasicInfo column of the same name).</summary>
        public bool ConvertOriginalFile { get; set; }

        /// <summary>Largest file (MB) a module (displayType) of a template takes for a file kind ("pdf", "ext", ...): the area's FileSize.</summary>
        public int GetFileSizeLimit(string useZBTempCode, string displayType, string fileKind)
        {
            return FileSize;
        }
    }
}
