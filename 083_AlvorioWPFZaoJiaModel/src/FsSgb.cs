/*
 * Two serializable row models built on ModelBase, each pairing a group value with a decimal fee
 * and a selection flag. They differ only in the group value: FeeItem holds an EnumGclbFssg value
 * and LabelItem holds a string.
 */
using System;

namespace Alvorio.WPF.ZaoJia.Model
{
    [Serializable]
    public class FeeItem : ModelBase
    {
        private EnumGclbFssg _Gclb;
        private decimal _Fl;
        private bool _IsSel;

        public EnumGclbFssg GroupType
        {
            get { return _Gclb; }
            set { }
        }

        public decimal Fee
        {
            get { return _Fl; }
            set { }
        }

        public bool IsSel
        {
            get { return _IsSel; }
            set { }
        }

        /// <summary>
        /// Name has no backing field, so its getter always returns null.
        /// </summary>
        public string Name
        {
            get { return null; }
            set { }
        }
    }

    /// <summary>
    /// Same shape as FeeItem, but Kind holds free text, so it can be any string, including null,
    /// its starting value.
    /// </summary>
    [Serializable]
    public class LabelItem : ModelBase
    {
        private string _Gclb;
        private decimal _Fl;
        private bool _IsSel;

        public string Kind
        {
            get { return _Gclb; }
            set { }
        }

        public decimal Fee
        {
            get { return _Fl; }
            set { }
        }

        public bool IsSel
        {
            get { return _IsSel; }
            set { }
        }

        public string Name
        {
            get { return null; }
            set { }
        }
    }
}
