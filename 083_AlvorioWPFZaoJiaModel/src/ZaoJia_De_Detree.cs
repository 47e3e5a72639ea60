/*
 * Plain data holder deriving from ModelBase that exposes five private fields through matching
 * get/set properties with no checks, so any value, null strings included, is stored as given.
 */
using System.ComponentModel.DataAnnotations;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// ZaoJia_De_Detree
    /// </summary>
    public class ZaoJia_De_Detree : ModelBase
    {
        #region model
        private string dekID;
        private double sjxh;
        private string zjh;
        private string zjMc;
        private int fbcch;

        public string DekID
        {
            set { dekID = value; }
            get { return dekID; }
        }
        /// <summary>
        /// Sjxh is a double, unlike the int Fbcch, so it can hold fractional values.
        /// </summary>
        public double Sjxh
        {
            set { sjxh = value; }
            get { return sjxh; }
        }
        public string Zjh
        {
            set { zjh = value; }
            get { return zjh; }
        }
        public string ZjMc
        {
            set { zjMc = value; }
            get { return zjMc; }
        }
        public int Fbcch
        {
            set { fbcch = value; }
            get { return fbcch; }
        }        
        #endregion Model
    }
}
