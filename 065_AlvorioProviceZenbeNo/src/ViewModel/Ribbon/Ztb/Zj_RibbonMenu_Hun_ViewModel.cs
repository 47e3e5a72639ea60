/*
 * Two view-model types for an inspection indicator tree. CheckTree_Hun is a tree node that keeps a
 * parent link, a child list, a level and layout values. Its private PropagateToParent method walks
 * up the Parent chain and pushes the node's Count, Width and visibility to every ancestor.
 * InspectionItem holds one inspection row: identifiers, a category, a memo and ten string columns.
 * Its 检查内容 text comes from whatever object is stored in Source. Both types carry a GcGuid string.
 */
using System;
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
namespace Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Ztb
{
    /// <summary>
    /// 多选树节点，用于指标检查树
    /// </summary>
    public partial class CheckTree_Hun : ModelBase, IEvdebexGroupRow
    {
        #region 属性

        /// <summary>
        /// 节点名称
        /// </summary>
        public string Name { get; set; }


        /// <summary>
        /// Level is only what the caller passes to the constructor; nothing works it out from the
        /// Parent chain.
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// 分部GUID
        /// </summary>
        public string GcGuid { get; set; }

        /// <summary>
        /// 是否带Ts档，默认true
        /// </summary>
        public bool NeedTs { get; set; }

        #endregion


        #region 构造
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="_mc">名称</param>
        /// <param name="_pNode">父节点</param>
        /// <param name="_nLevel">节点等级</param>
        /// <param name="_GcGuid">分部GUID</param>
        public CheckTree_Hun(string _mc, CheckTree_Hun _pNode, int _nLevel,string _GcGuid)
        {
            this.Name = _mc;
            // Every new node starts with NeedTs set to true, so a caller that does not want it
            // must clear it after construction.
            this.NeedTs = true;
            // A null parent marks a root node, and PropagateToParent stops climbing when it
            // reaches a node whose Parent is null.
            this.Parent = _pNode;
            this.Level = _nLevel;
            this.GcGuid = _GcGuid;
        }

        #endregion


        public CheckTree_Hun Parent { get; set; }
        /// <summary>
        /// The constructor does not create this list, so it stays null until a caller assigns it.
        /// </summary>
        public List<CheckTree_Hun> Item { get; set; }

        /// <summary>
        /// 树节点工程结果属性
        /// </summary>
        public object property { get; set; }


        /// <summary>
        /// 树节点宽度
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// 树节点包含子节点的数量(树节点包含的终极节点)
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 是否展开此节点
        /// </summary>
        public bool IsExpand { get; set; }

        public void Expand(IEvdebexGroupRow data, bool IsExpand)
        {
            return;
        }

        /// <summary>
        /// 树节点是否可见
        /// </summary>
        public bool IsVisible { get; set; }

        #region 私有方法

        /// <summary>
        /// 将树节点的属性修改为父级的，递归调用
        /// </summary>
        /// <param name="node"></param>
        private void PropagateToParent(CheckTree_Hun node)
        {
            // Count and Width only grow: if this.Count is 5 and node.Count is 3, node gets 5, but
            // with 2 against 3 it keeps 3. IsVisible is simply overwritten.
            node.Count = this.Count > node.Count ? this.Count : node.Count;
            node.Width = this.Width > node.Width ? this.Width : node.Width;
            node.IsVisible = this.IsVisible;
            if (node.Parent != null)
            {
                // Each ancestor is compared against the values of the node where the walk began,
                // not against the child just updated, so every ancestor ends with at least that
                // node's Count and Width.
                PropagateToParent(node.Parent);
            }

        }
        #endregion
    }
}

namespace Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Ztb
{
    /// <summary>
    /// 工程量清单/检查指标/检查项目
    /// </summary>
    public partial class InspectionItem : ModelBase
    {
        #region 属性
        /// <summary>
        /// 工序
        /// </summary>
        public string GcGuid { get; set; }
        /// <summary>
        /// GUID
        /// </summary>
        public string Guid { get; set; }
        /// <summary>
        /// 类别
        /// </summary>
        public string Category { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 检查内容
        /// </summary>
        public string 检查内容
        {
            get
            {
                // A null Source gives an empty string; otherwise the text is the ToString result
                // of whatever object was assigned.
                return Source == null ? "" : Source.ToString();
            }
        }
        public string Extra1 { get; set; }
        public string Extra2 { get; set; }
        public string Extra3 { get; set; }
        public string Extra4 { get; set; }
        public string Extra5 { get; set; }
        public string Extra6 { get; set; }
        /// <summary>
        /// 基础数据计量单位Guid
        /// </summary>
        public string Extra7 { get; set; }
        public string Extra8 { get; set; }
        public string Extra9 { get; set; }
        public string Extra10 { get; set; }
        /// <summary>
        /// 具体的检查指标数据，动态赋值
        /// </summary>
        public object Source { get; protected set; }
        #endregion

        #region 构造
        /// <summary>
        /// Arguments are stored in order with no checks, so nulls are kept as given; _Lb goes to
        /// Category and _str1 to _str10 go to Extra1 to Extra10.
        /// </summary>
        public InspectionItem(string _GcGuid, string _Lb, string _Guid, string _memo, string _str1, string _str2, string _str3, string _str4, string _str5, string _str6, string _str7, string _str8, string _str9, string _str10)
        {
            this.GcGuid = _GcGuid;
            this.Category = _Lb;
            this.Guid = _Guid;
            this.Memo = _memo;
            this.Extra1 = _str1;
            this.Extra2 = _str2;
            this.Extra3 = _str3;
            this.Extra4 = _str4;
            this.Extra5 = _str5;
            this.Extra6 = _str6;
            this.Extra7 = _str7;
            this.Extra8 = _str8;
            this.Extra9 = _str9;
            this.Extra10 = _str10;
        }
        #endregion
    }
}
