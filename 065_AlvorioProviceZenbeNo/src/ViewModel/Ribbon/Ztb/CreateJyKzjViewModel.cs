/*
 * Tracks which engineering section is currently selected from a list of sections. CheckGcInfo sets
 * SelGcTb either from a section code looked up in LstGcTb or from a section object passed
 * directly.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Model.Ztb;
using Alvorio.WPF.ZaoJia.Model;
using TalmeLia;
using TalmeLia.XmlOperate;
using Alvorio.Provice.ZenbeNo.Model.JianSheGongCheng;
using Alvorio.Provice.ZenbeNo.Model.ZhaoTouBiao;
using Alvorio.Provice.ZenbeNo.View.Ribbon.Ztb;
using Alvorio.Provice.ZenbeNo.ViewModel.Wsbb;
using ComposeFactory;
using Alvorio.Provice.ZenbeNo.Model.XmPublic;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model.Wsbb;
using TalmeLia.UnitOfAccount;
using ZaojiaAssert;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Ztb
{
    /// <summary>
    /// 工程标段预览
    /// </summary>
    public class CreateJyKzjViewModel : ModelBase, IDisposable
    {
        /// <summary>
        /// 项目数据
        /// </summary>
        private XmProject_Data xmData { get; set; }


        /// <summary>
        /// 工程标段列表
        /// </summary>
        public ObservableCollection<CoreGcItem> LstGcTb { get; set; }

        /// <summary>
        /// 当前工程标段
        /// </summary>
        public CoreGcItem SelGcTb { get; set; }

        /// <summary>
        /// 工程信息检核
        /// </summary>
        /// <returns></returns>
        public bool CheckGcInfo(object obj, int ztbflag, ref bool bEditXmxx)
        {
            // A string is treated as a section code and matched against BDBm. LstGcTb must be
            // non-null here. If nothing matches, for example "B01" when no item has that code,
            // SelGcTb becomes null.
            if (obj is string)
            {
                SelGcTb = LstGcTb.FirstOrDefault(o => o.BDBm == (string)obj);
            }
            else if (!(obj is CoreGcItem))
            {
                // Any other type, including null, is rejected and leaves SelGcTb unchanged.
                return false;
            }
            else
            {
                SelGcTb = obj as CoreGcItem;
            }
            // True only means the argument had an accepted type; a failed code lookup still
            // returns true, so callers must check SelGcTb.
            return true;
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        public void CloseView()
        {

        }


        /// <summary>
        /// 创建交易卡
        /// </summary>
        public void CreatTbXml()
        {
        }

        /// <summary>
        /// LstGcTb is not created here, so it must be assigned before a code lookup.
        /// </summary>
        public CreateJyKzjViewModel() { }


        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {

        }

        private void HandleProperty(ZaoJia_Property property)
        {

        }
    }
}
