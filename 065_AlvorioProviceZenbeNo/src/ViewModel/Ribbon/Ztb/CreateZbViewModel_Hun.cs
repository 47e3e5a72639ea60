/*
 * View-model state for a list of unit works: the list itself, the selected item, and three option
 * flags that each start as true. Private checks go from a work item to its direct children, then
 * to each child's properties, and show a warning for every property value that contains a single
 * quote.
 */
using Alvorio.WPF.ZaoJia.Core.Model.Ztb;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using Infrastructure;
using x;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Ztb
{
    /// <summary>
    /// 湖南 新建招标文件
    /// </summary>
    public class CreateZbViewModel_Hun : ModelBase
    {

        #region 属性
        private XmProject_Data xmData { get; set; }

        /// <summary>
        /// 检查
        /// </summary>
        /// <param name="obj">工程信息页面</param>
        /// <param name="bEditXmxx">是否编辑过项目信息</param>
        /// <returns>返回值</returns>
        public bool CheckGcInfo(object obj, ref bool bEditXmxx)
        {
            // Returns true without reading obj, and bEditXmxx keeps whatever value the caller
            // passed in.
            return true;
        }
        /// <summary>
        /// 单位工程列表
        /// </summary>
        public ObservableCollection<CoreGcItem> LstGc { get; set; }

        /// <summary>
        /// 选中的单位
        /// </summary>
        public CoreGcItem SelGc { get; set; }
        #endregion

        #region 方法
        /// <summary>
        /// 构造函数
        /// </summary>
        public CreateZbViewModel_Hun()
        {
           

        }

        /// <summary>
        /// 是否清算计
        /// </summary>
        public bool IsQsjChk { get; set; } = true;
        /// <summary>
        /// 是否工程数据库
        /// </summary>
        public bool IsSjkChk { get; set; } = true;
        /// <summary>
        /// 是否排水墙单
        /// </summary>
        public bool IsPsqd { get; set; } = true;
        /// <summary>
        /// 添加单位工程
        /// </summary>
        public void AddGc()
        {
        }

        /// <summary>
        /// 导出XML
        /// </summary>
        /// <param name="iFace">界面类型</param>
        public void CreatZbXml(int iFace)
        {
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// 关闭视图
        /// </summary>
        public void CloseView()
        {
        }
        /// <summary>
        /// 校验单引号
        /// </summary>
        private void CheckSingleQuote(ZaoJia_Property property)
        {
            // Only non-null properties with a non-empty Value3 are tested; a value such as O'Neil
            // triggers the warning, while null or empty values are skipped.
            if (property != null && !string.IsNullOrEmpty(property.Value3) && property.Value3.Trim().IndexOf("'") != -1)
            {
                // The warning is a corner message that names the property by Name1; checking goes
                // on, so each offending property gets its own message.
                CornerMsg.ShowCorner(AppRuntime.bggb(4402), property.Name1);
            }
        }
        /// <summary>
        /// 校验单引号
        /// </summary>
        private void CheckGcSingleQuote(CoreGcItem gc)
        {
            if (gc != null)
            {
                // Entries of Props get no null check here, because CheckSingleQuote skips null
                // properties itself.
                foreach (var item in gc.Props)
                {
                    CheckSingleQuote(item);
                }
            }
        }
        /// <summary>
        /// 校验单引号
        /// </summary>
        private void CheckChildrenSingleQuote(CoreGcItem gc)
        {
            if (gc != null)
            {
                // Only direct children are visited, each through CheckGcSingleQuote; gc's own
                // Props and deeper descendants are not checked.
                foreach (var item in gc.Children)
                {
                    CheckGcSingleQuote(item);
                }
            }
        }
        #endregion
    }
}
