// Own code written for the build: the assembly that holds the check-item images CheckResultControl loads with
// ResourceHelper.GetImage(EFILE.EPFILE, "TorveRex.Pro.Properties.Resources.<item>").
namespace AlvorioPublic
{
    public static class EFILE
    {
        public const string EPFILE = "TorveRex.Pro";
    }
}
