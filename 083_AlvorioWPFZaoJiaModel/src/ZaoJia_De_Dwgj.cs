/*
 * Plain data holder deriving from ModelBase with twenty-five private fields, each exposed through
 * a get/set property of the same type that stores and returns the value with no validation or
 * conversion. Strings default to null, numbers to zero and flags to false until assigned.
 */
using System.ComponentModel.DataAnnotations;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// ZaoJia_De_DWGJ
    /// </summary>
    public class ZaoJia_De_Dwgj : ModelBase
    {
        /// <summary>
        /// The empty constructor sets nothing, so a new instance carries only default values and
        /// callers fill it through the setters or an object initializer.
        /// </summary>
        public ZaoJia_De_Dwgj()
        { }
        #region model
        private string dekID;
        private int deID;
        /// <summary>
        /// Sjxh is the only double field while the De and Glf amounts are decimal, and C# has no
        /// implicit conversion between the two, so arithmetic mixing them needs an explicit cast.
        /// </summary>
        private double sjxh;
        private string debh;
        private string demc;
        private decimal deDj;
        private decimal deRgf;
        private decimal deClf;
        private decimal deJxf;
        private decimal deGlf;
        private decimal deLr;
        private string dw;
        private string zjh;
        /// <summary>
        /// These int identifiers default to zero, so an unassigned one looks the same as an
        /// explicit zero.
        /// </summary>
        private int qfID;
        private string bzBh;
        private int gznrID;
        private int fzID;
        /// <summary>
        /// The bool flags default to false, so an instance that was never set reads as having none
        /// of them.
        /// </summary>
        private bool isChaoGao;
        private int zmlx;
        private bool hasMbGj;
        private bool hasGlde;
        /// <summary>
        /// Glf1 to Glf4 are four separate decimal fields rather than a collection, so any code that
        /// totals or copies them must name each one.
        /// </summary>
        private decimal glf1;
        private decimal glf2;
        private decimal glf3;
        private decimal glf4;
        public string DekID
        {
            set { dekID = value; }
            get { return dekID; }
        }
        public int DeID
        {
            set { deID = value; }
            get { return deID; }
        }
        public double Sjxh
        {
            set { sjxh = value; }
            get { return sjxh; }
        }
        public string Debh
        {
            set { debh = value; }
            get { return debh; }
        }
        public string Demc
        {
            set { demc = value; }
            get { return demc; }
        }
        public decimal DeDj
        {
            set { deDj = value; }
            get { return deDj; }
        }
        public decimal DeRgf
        {
            set { deRgf = value; }
            get { return deRgf; }
        }
        public decimal DeClf
        {
            set { deClf = value; }
            get { return deClf; }
        }
        public decimal DeJxf
        {
            set { deJxf = value; }
            get { return deJxf; }
        }
        public decimal DeGlf
        {
            set { deGlf = value; }
            get { return deGlf; }
        }
        public decimal DeLr
        {
            set { deLr = value; }
            get { return deLr; }
        }
        public string Dw
        {
            set { dw = value; }
            get { return dw; }
        }
        public string Zjh
        {
            set { zjh = value; }
            get { return zjh; }
        }
        public int QfID
        {
            set { qfID = value; }
            get { return qfID; }
        }
        public string BzBh
        {
            set { bzBh = value; }
            get { return bzBh; }
        }
        public int GznrID
        {
            set { gznrID = value; }
            get { return gznrID; }
        }
        public int FzID
        {
            set { fzID = value; }
            get { return fzID; }
        }
        public bool IsChaoGao
        {
            set { isChaoGao = value; }
            get { return isChaoGao; }
        }
        /// <summary>
        /// The property is named ZMLX in capitals while its field is zmlx, so binding or reflection
        /// by name must use the capitalised spelling.
        /// </summary>
        public int ZMLX
        {
            set { zmlx = value; }
            get { return zmlx; }
        }
        public bool HasMbGj
        {
            set { hasMbGj = value; }
            get { return hasMbGj; }
        }
        public bool HasGlde
        {
            set { hasGlde = value; }
            get { return hasGlde; }
        }
        public decimal Glf1
        {
            set { glf1 = value; }
            get { return glf1; }
        }
        public decimal Glf2
        {
            set { glf2 = value; }
            get { return glf2; }
        }
        public decimal Glf3
        {
            set { glf3 = value; }
            get { return glf3; }
        }
        public decimal Glf4
        {
            set { glf4 = value; }
            get { return glf4; }
        }
        #endregion Model
    }
}
