/*
 * Models one node in a tree of calculation items, each carrying an EnumJssh kind, a CostItem, two
 * decimals and selection flags. The kind can be set from a display label, which JsshLbForBind
 * translates to an enum value, or directly through JsshLb. Parent and Children link the nodes, and
 * no setter here raises change notification.
 */
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public class QdCsItem : ModelBase
    {
        string jsshLb;
        EnumJssh jsshLbEnum;

        /// <summary>
        /// 计算项标识
        /// </summary>
        public int Fqindex;

        /// <summary>
        /// 计算数量
        /// </summary>
        decimal sl;
       
        /// <summary>
        /// 计算花量
        /// </summary>
        decimal hl;
     
        /// <summary>
        /// 父级计算模块
        /// </summary>
        QdCsItem parent;

        /// <summary>
        /// Null until a list is assigned; nothing here keeps Parent and Children in step, so
        /// callers must set the child's Parent and add the child to Children themselves.
        /// </summary>
        List<QdCsItem> children;

        /// <summary>
        /// Both flags start true, so a new item is selected and enabled until changed.
        /// </summary>
        bool selected = true;
        bool enabled = true;

        public string JsshLbForBind
        {
            get { return this.jsshLb; }
            set
            {
                this.jsshLb = value;
                // A label matching none of the cases still stores the new text but leaves the
                // previous enum value in place, so the two fields can disagree; the enum starts at
                // its default value.
                switch (jsshLb)
                {
                    case "区段或墩台数":
                        this.jsshLbEnum = EnumJssh.JSSL;
                        break;
                    case "计算分桩阶段":
                        this.jsshLbEnum = EnumJssh.JSFZ;
                        break;
                    case "合计数":
                        this.jsshLbEnum = EnumJssh.JSHJ;
                        break;
                    case "固定值":
                        this.jsshLbEnum = EnumJssh.GDZ;
                        break;
                    case "计算定额":
                        this.jsshLbEnum = EnumJssh.JSDED;
                        break;
                    case "计算消耗量":
                        this.jsshLbEnum = EnumJssh.JSXHL;
                        break;
                    case "计算左三孔加单孔":
                        this.jsshLbEnum = EnumJssh.JSZS_ADD;
                        break;
                    case "计算左右和单孔和":
                        this.jsshLbEnum = EnumJssh.JSLR_ADD;
                        break;
                    case "计算分桩阶段0/1":
                        this.jsshLbEnum = EnumJssh.JSER;
                        break;
                    case "计算分桩阶段0/1/2":
                        this.jsshLbEnum = EnumJssh.JSSAN;
                        break;
                }
            }
        }

        public EnumJssh JsshLb
        {
            get { return this.jsshLbEnum; }
            set
            {
                // Writes only the enum; JsshLbForBind keeps returning the old label text.
                this.jsshLbEnum = value;
            }
        }

        public CostItem Zhys { get; set; }

        public decimal Sl
        {
            get { return this.sl; }
            set { this.sl = value; }
        }

        public decimal Hl
        {
            get { return this.hl; }
            set { this.hl = value; }
        }

        public QdCsItem Parent
        {
            get { return this.parent; }
            set { this.parent = value; }
        }

        public List<QdCsItem> Children
        {
            get { return this.children; }
            set { this.children = value; }
        }

        public bool isSel
        {
            get { return this.selected; }
            set { this.selected = value; }
        }

        public bool isEnable
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }
    }
}
