/*
 * Process-wide static storage for output file names, outflag and newqrid.
 */
namespace ElectronicSeal
{
    class FileNameClass
    {
        static public string outfilename;
        static public string outallfilename;
        static public int outflag;
        static public string newqrid;
    }
}
