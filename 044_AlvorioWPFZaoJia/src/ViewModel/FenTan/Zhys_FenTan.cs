/*
 * Models a row for a grouped grid through IEvdebexGroupRow, with Parent and Children members typed
 * for a tree of Zhys_FenTan rows. Each property getter returns a fixed value (true,
 * Visibility.Visible, null or 0), and each setter ignores its argument. As a result, the private
 * fields keep their initial values and no state passes between rows or back to a binding. Expand
 * has an empty body, and the static DicType table is the only data every instance shares.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using System;
using System.Collections.Generic;
using System.Windows;

#pragma warning disable
namespace Alvorio.WPF.ZaoJia.ViewModel.FenTan
{
    public class Zhys_FenTan : ModelBase, IEvdebexGroupRow
    {

        #region 属性
        bool _IsSel = true;
        /// <summary>
        /// Reads true whatever is assigned, so _IsSel stays at its initial true.
        /// </summary>
        public bool IsSel
        {
            get
            {
                return true;
            }
            set
            {

            }
        }


        Visibility _IsShow = Visibility.Visible;
        /// <summary>
        /// Reads Visibility.Visible for every row, whatever a binding assigns.
        /// </summary>
        public Visibility IsShow
        {
            get
            {
                return Visibility.Visible;
            }
            set
            {

            }
        }

        string ch;
        /// <summary>
        /// Bh, Mc and Dw all read null, so a text binding shows empty; the fields ch, mc and unit
        /// are not assigned anywhere here.
        /// </summary>
        public string Bh
        {
            get
            {
                return null;
            }
            set
            {

            }
        }
        string mc;
        public string Mc
        {
            get
            {
                return null;
            }
            set
            {

            }
        }
        string unit;
        public string Dw
        {
            get
            {
                return null;
            }
            set
            {

            }
        }
        decimal _Gcl = 0;
        /// <summary>
        /// Gcl and Je read 0 for every row, so any total summed over rows comes out 0.
        /// </summary>
        public decimal Gcl
        {
            get
            {
                return 0;
            }
            set
            {

            }
        }
        decimal _Je = 0;
        public decimal Je
        {
            get
            {
                return 0;
            }
            set
            {

            }
        }
        Zhys_FenTan _Parent;
        /// <summary>
        /// Parent and Children both read null, so a caller walking up or down from a row must check
        /// for null first.
        /// </summary>
        public Zhys_FenTan Parent
        {
            get
            {
                return null;
            }
            set
            {

            }
        }
        List<Zhys_FenTan> _Children;
        public List<Zhys_FenTan> Children
        {
            get
            {
                return null;
            }
            set
            {

            }
        }

        int _Ysid;
        /// <summary>
        /// Ysid and PYsid read 0 for every row, so pairing a row with its parent by these ids
        /// cannot tell rows apart.
        /// </summary>
        public int Ysid
        {
            get
            {
                return 0;
            }
            set
            {

            }
        }

        int _PYsid;
        public int PYsid
        {
            get
            {
                return 0;
            }
            set
            {

            }
        }

        int _Type;
        public int Type
        {
            get
            {
                return 0;
            }
            set
            {

            }
        }
        /// <summary>
        /// Shared by all instances and not read in this class. Keys 0 to 3 map to 3, 2, 2, 1, so
        /// DicType[3] gives 1, and any other key makes the indexer throw KeyNotFoundException.
        /// </summary>
        [NonSerialized]
        public static Dictionary<int, int> DicType = new Dictionary<int, int>() { { 0, 3 }, { 1, 2 }, { 2, 2 }, { 3, 1 } };

        int _Level = 0;
        public int Level
        {
            get
            {
                return 0;
            }
            set
            {

            }
        }


        bool _IsDel = true;
        public bool IsDel
        {
            get
            {
                return true;
            }
            set
            {

            }
        }
        public object property
        {
            get
            {
                return null;
            }
            set
            {

            }
        }
        int _Width = 0;
        public int Width
        {
            get
            {
                return 0;
            }
            set
            {

            }
        }


        int _Count = 0;
        public int Count
        {
            get
            {
                return 0;
            }
            set
            {

            }
        }
        bool _IsExpand = true;
        public bool IsExpand
        {
            get
            {
                return true;
            }
            set
            {

            }
        }

        /// <summary>
        /// 扩展
        /// </summary>
        /// <param name="data">需要展开的节点</param>
        public void Expand(IEvdebexGroupRow data, bool IsExpand)
        {
        }
        bool _IsVisible = true;
        /// <summary>
        /// 可见性
        /// </summary>
        public bool IsVisible
        {
            // Reads true whatever is assigned; the set accessor has an empty body.
            get
            {
                return true;
            }
            set { }
        }
        #endregion
    }
}
