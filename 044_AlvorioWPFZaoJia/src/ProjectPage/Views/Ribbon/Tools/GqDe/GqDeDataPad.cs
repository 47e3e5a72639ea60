/*
 * Holds the data types for the tree and unit-item lists and a provider class whose two query
 * methods ignore their arguments and return new, empty lists. GqDe_tree and AppraisalUnitItem are
 * plain mutable records: each property reads and writes one private backing field with no
 * validation. Callers get no rows from the provider, so any view binding to these lists shows
 * nothing. Because each call builds a fresh list, callers may modify the result without affecting
 * later calls.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Alvorio.WPF.ZaoJia.Common.Helpers;

namespace Alvorio.WPF.ZaoJia.ProjectPage.Views.Ribbon.Tools.GqDe
{
    public class GqDedata
    {
        DBHelper dbhsde;
        DBHelper dbmdb;

        public GqDedata()
        {
        }

        /// <summary>
        /// 获取文件列表
        /// </summary>
        /// <returns></returns>
        public List<GqDe_tree> GetAllGqdeTree(string Year)
        {
            return new List<GqDe_tree>();
        }

        /// <summary>
        /// None of the four parameters is read. The list is allocated empty and returned as is, so
        /// any filter values give zero items.
        /// </summary>
        public List<AppraisalUnitItem> GetAllGqdeDwgj(string flbh, string lasttwo, string DiQu, string Year)
        {
            List<AppraisalUnitItem> list = new List<AppraisalUnitItem>();

            return list;
        }
    }

    /// <summary>
    /// A tree node with a code, a title and an integer level. A new instance has null strings and
    /// Level 0.
    /// </summary>
    public class GqDe_tree
    {
        private string _zjh;
        private string _zjbt;
        private int _fbcch;

        public string Code
        {
            get { return this._zjh; }
            set { this._zjh = value; }
        }
        public string Title
        {
            get { return this._zjbt; }
            set { this._zjbt = value; }
        }
        public int Level
        {
            get { return this._fbcch; }
            set { this._fbcch = value; }
        }
    }

    /// <summary>
    /// A flat row of two kinds of values. SerialNo and atype through dtype are doubles that default
    /// to 0. The six string properties default to null until they are set.
    /// </summary>
    public class AppraisalUnitItem
    {
        private double _xh;
        private string _lb;
        private string _debh;
        private string _csmc;
        private string _buildarea;
        private string _strtype;
        private double _atype;
        private double _btype;
        private double _ctype;
        private double _dtype;
        private string _ysdelbh;

        /// <summary>
        /// Stored as a double, so a serial value such as 3 is held as 3.0.
        /// </summary>
        public double SerialNo
        {
            get { return this._xh; }
            set { this._xh = value; }
        }
        public string Category
        {
            get { return this._lb; }
            set { this._lb = value; }
        }
        public string ItemCode
        {
            get { return this._debh; }
            set { this._debh = value; }
        }
        public string CalcName
        {
            get { return this._csmc; }
            set { this._csmc = value; }
        }
        public string buildarea
        {
            get { return this._buildarea; }
            set { this._buildarea = value; }
        }
        public string strtype
        {
            get { return this._strtype; }
            set { this._strtype = value; }
        }
        /// <summary>
        /// atype, btype, ctype and dtype are four independent numeric columns with identical
        /// get/set behaviour.
        /// </summary>
        public double atype
        {
            get { return this._atype; }
            set { this._atype = value; }
        }
        public double btype
        {
            get { return this._btype; }
            set { this._btype = value; }
        }
        public double ctype
        {
            get { return this._ctype; }
            set { this._ctype = value; }
        }
        public double dtype
        {
            get { return this._dtype; }
            set { this._dtype = value; }
        }
        public string SourceCategoryCode
        {
            get { return this._ysdelbh; }
            set { this._ysdelbh = value; }
        }
    }
}
