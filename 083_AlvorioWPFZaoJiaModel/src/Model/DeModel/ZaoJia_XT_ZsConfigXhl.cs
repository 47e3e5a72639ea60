/*
 * Holds one serializable configuration row, with a profession id, name, unit, configured flag and
 * remark, plus the grouping and display state that IEvdebexGroupRow asks for. Rows link into a
 * tree through Parent and Items, and each row keeps its own ZaoJia_Xt_ZsConfigXhlZC entries in
 * ListXhlZC.
 */
using Alvorio.WPF.ZaoJia.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
namespace Alvorio.WPF.ZaoJia.Model.Model.DeModel
{
    [Serializable]
    public partial class ZaoJia_Xt_ZsConfigXhl : ModelBase, IEvdebexGroupRow
    {

        public int UKey { get; set; }
        /// <summary>
        /// 专业id
        /// </summary>
        public string ZyId { get; set; }
        /// <summary>
        /// 项目名称
        /// </summary>
        public string Mc { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string Dw { get; set; }
        /// <summary>
        /// 是否配置完成
        /// </summary>
        public bool IsConfiged { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Bz { get; set; }
        /// <summary>
        /// Observable so that a bound view sees entries as they are added or removed.
        /// </summary>
        public ObservableCollection<ZaoJia_Xt_ZsConfigXhlZC> ListXhlZC { get; set; }//仅本地使用

        public ZaoJia_Xt_ZsConfigXhl Parent { get; set; }
        public List<ZaoJia_Xt_ZsConfigXhl> Items { get; set; }
        public object property { get; set; }//用于存和工程量清单的转换数据,可能只保留属性gridrow的其它方法因为和galleryitem属性冲突需要映射

        /// <summary>
        /// Display width starts at 120, and the setter stores any value as given, with no range
        /// check.
        /// </summary>
        int _width = 120;
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public int Count { get; set; }
        /// <summary>
        /// Rows start collapsed, and (see _isvisible below) visible.
        /// </summary>
        bool _isexpand = false;
        public bool IsExpand
        {
            get { return _isexpand; }
            set { _isexpand = value; }
        }

        public void Expand(IEvdebexGroupRow data, bool IsExpand)
        {
        }
        bool _isvisible = true;
        public bool IsVisible
        {
            get { return _isvisible; }
            set { _isvisible = value; }
        }
    }
}
