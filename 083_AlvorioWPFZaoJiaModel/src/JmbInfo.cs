/*
 * Holds one price-list record as a mutable data object, with each public property reading and
 * writing its own private backing field. No property validates, converts or triggers anything, so
 * callers can set them in any order and get back exactly what they set.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 价目表远程
    /// </summary>
    public class JmbInfo
    {
        /// <summary>
        /// Unset integer fields like this one read back as 0, so 0 cannot be told apart from an ID
        /// that was never assigned.
        /// </summary>
        int jmbid;
          public int JmbID
        {
            get { return jmbid; }
            set { jmbid = value; }
        }
         /// <summary>
         /// String fields stay null until set, and no property replaces null with an empty string.
         /// </summary>
         string zyid;

        public string ZyId
        {
            get { return zyid; }
            set { zyid = value; }
        }
        string dqmc;

        public string DqMc
        {
            get { return dqmc; }
            set { dqmc = value; }
        }
        string dsjmc;

        public string DsjMc
        {
            get { return dsjmc; }
            set { dsjmc = value; }
        }
        string sjmc;

        public string SjMc
        {
            get { return sjmc; }
            set { sjmc = value; }
        }
        int clkid;

        public int ClkId
        {
            get { return clkid; }
            set { clkid = value; }
        }
        int cch;

        public int Cch
        {
            get { return cch; }
            set { cch = value; }
        }
        int zcid;

        public int ZcId
        {
            get { return zcid; }
            set { zcid = value; }
        }
        string jsfs;

        public string Jsfs
        {
            get { return jsfs; }
            set { jsfs = value; }
        }
        /// <summary>
        /// The path is kept only as text, and nothing here checks that it exists.
        /// </summary>
        string filepath;

        public string FilePath
        {
            get { return filepath; }
            set { filepath = value; }
        }
        string bz;

        public string Bz
        {
            get { return bz; }
            set { bz = value; }
        }
        string dogbj;
           public string DogBj
        {
            get { return dogbj; }
            set { dogbj = value; }
        }
    }
}
