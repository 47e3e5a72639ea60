// Written for TorveRex.Bizlogic: the picture-tool settings 081's PicsConvertForm reads (the size
// pictures are brought to, the least resolution accepted); InitFromDB fills them from the DQBasicInfo
// column of the same name (0 when the area sets none).
namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        public int PicWidth { get; set; }
        public int PicHeight { get; set; }
        public int PicMinDPI { get; set; }
    }
}
