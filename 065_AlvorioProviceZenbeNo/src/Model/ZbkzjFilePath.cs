/*
 * Holds a bid control path string together with one boolean flag.
 */
namespace Alvorio.Provice.ZenbeNo.Model
{
    public class ZbkzjFilePath
    {
        public string BidControlPath;
        public bool bolJieshou;
    }
}
