// The area context that the area's BiaoShuManage takes (the other areas
// ship one under TorveRex.Bizlogic.<area>.TBContext; this one holds no overrides: none are in the sources).
namespace TorveRex.Bizlogic.alreto
{
    public class TBContext : TorveRex.Bizlogic.@global.TBContext
    {
    }
}
