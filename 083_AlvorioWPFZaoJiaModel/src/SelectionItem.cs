/*
 * Serializable row model on ModelBase that combines an EnumGclb group value, two boolean flags,
 * two integer counts, two decimals, an integer percentage and a selection flag. Each property
 * getter returns its own private field, except Name.
 */
using System;

namespace Alvorio.WPF.ZaoJia.Model
{
    [Serializable]
    public class SelectionItem : ModelBase
    {
        private EnumGclb _Gclb;
        private bool _KwZc;
        private bool _Xc;
        private int _GdNum;
        /// <summary>
        /// Amount and Rate use decimal, so they keep exact decimal fractions and start at 0m.
        /// </summary>
        private decimal _Sl;
        private int _XcNum;
        private decimal _Fd;
        /// <summary>
        /// Being an int, Percent holds only whole numbers, and nothing here limits its range.
        /// </summary>
        private int _Percent;
        private bool _IsSel;

        public EnumGclb GroupType
        {
            get { return _Gclb; }
            set { }
        }

        public bool IsDeducted
        {
            get { return _KwZc; }
            set { }
        }

        public bool IsEnabled
        {
            get { return _Xc; }
            set { }
        }

        public int GdNum
        {
            get { return _GdNum; }
            set { }
        }

        public decimal Amount
        {
            get { return _Sl; }
            set { }
        }

        public int XcNum
        {
            get { return _XcNum; }
            set { }
        }

        public decimal Rate
        {
            get { return _Fd; }
            set { }
        }

        public int Percent
        {
            get { return _Percent; }
            set { }
        }

        /// <summary>
        /// Name has no backing field, so its getter always returns null.
        /// </summary>
        public string Name
        {
            get
            {
                return null;
            }
            set { }
        }

        public bool IsSel
        {
            get { return _IsSel; }
            set { }
        }
    }
}
