// TorveRex.UI.DQSytaVik.ResourceZJG: GenTouBiaoFile opens a ResourceManager on
// it and reads nothing from it, so it holds no entries.
namespace TorveRex.UI.DQSytaVik
{
    internal class ResourceZJG
    {
    }
}
