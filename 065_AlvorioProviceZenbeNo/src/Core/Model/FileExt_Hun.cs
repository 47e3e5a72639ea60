/*
 * Holds a set of extension strings and builds one extension from the curExt1 and curExt
 * properties, which callers must set before calling GetExt.
 */
namespace Alvorio.Provice.ZenbeNo.Core.Model
{
    public class FileExt_Hun
    {
        public string HUNZB;
        public string HUNTB;
        public string HUNKZ;
        public string SJKZB;
        public string SJKTB;
        public string SJKKZ;
        public string xml;
        public string HNZB;
        public string HNKB;
        public string HNTB;
        public string HNZBJ;
        public string HNTBJ;
        public string HNKZJ;

        public string GetExt(int ztb,int flag)
        {
            string cond = "Data" != curExt1 ? curExt : "HUN"+curExt1+curExt;
            // When ztb is below flag, the last character is replaced with CF; for example, curExt1
            // "X" and curExt "ABC" give "ABCF".
            if(ztb<flag)
            {
                cond=cond.Substring(0,cond.Length-1)+"CF";
            }
            return cond;
        }

        public string curExt1 { get; set; }

        public string curExt { get; set; }
    }
}
