/*
 * A view model for a ribbon dialog. It exposes bindable collections, a selected item, text fields
 * and three bool flags that start true, and it raises a change notification only when a flag's
 * value really changes. Three private helpers each map a category text to a short code string by
 * searching it for fixed substrings. The helpers read no member state and do not depend on each
 * other.
 */
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Assert;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core.Model.Ztb;
using Alvorio.WPF.ZaoJia.Core.Service.Jssh;
using Alvorio.WPF.ZaoJia.Jssh.Xml;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Print;
using Alvorio.WPF.ZaoJia.Print.Stream;
using Interface;
using System;
using System.Windows;
using Alvorio.WPF.ZaoJia.Core.Common;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.ExtensionCore.Common;
using Alvorio.WPF.ZaoJia.ViewModel;
using TalmeLia.Out;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Ztb
{
    public class CreateGbgfViewModel_Hun :ModelBase
    {
        public CreateGbgfViewModel_Hun()
        {
        }
        /// <summary>
        /// 分标数据
        /// </summary>
        XmProject_Data xmData { get; set; }
       
        /// <summary>
        /// Returns true for any input without reading obj or ztbflag, and never assigns bEditXmxx,
        /// so the caller's variable keeps its value.
        /// </summary>
        public bool CheckGcInfo(Object obj, Int32 ztbflag, ref Boolean bEditXmxx)
        {
            return true;
        }

       public ObservableCollection<ZtbFile> ZbFiles { get; set; }


       bool _CanChkWelrimex = true;
       public bool CanChkWelrimex
       {
           get { return _CanChkWelrimex; }
           set
           {
               // Returning early on an equal value keeps RaisePropertyChanged from firing when a
               // binding writes back the same value; the next two flags follow the same pattern.
               if (_CanChkWelrimex == value) return;
               _CanChkWelrimex = value;
               RaisePropertyChanged("CanChkWelrimex");
           }
       }

       bool _chkWelrimex = true;
       public bool chkWelrimex
       {
           get { return _chkWelrimex; }
           set
           {
               if (_chkWelrimex == value) return;
               _chkWelrimex = value;
               RaisePropertyChanged("chkWelrimex");
           }
       }

       bool _CanSelZbFiles = true;
       public bool CanSelZbFiles
       {
           get { return _CanSelZbFiles; }
           set
           {
               if (_CanSelZbFiles == value) return;
               _CanSelZbFiles = value;
               RaisePropertyChanged("CanSelZbFiles");
           }
       }
        /// <summary>
        /// 绑定工程下拉列表
        /// </summary>
        public ObservableCollection<CoreGcItem> LstGcTb { get; set; }
        /// <summary>
        /// 绑定选择的工程
        /// </summary>
        public CoreGcItem SelGcTb { get; set; }

        /// <summary>
        /// 绑定按钮tag
        /// </summary>
        public string btnName { get; set; }

        /// <summary>
        /// 绑定下拉列表
        /// </summary>
        public string CmbTs { get; set; }
        /// <summary>
        /// 绑定上报状态
        /// </summary>
        public string StrCzzt { get; set; }
        /// <summary>
        /// 生成各标文件
        /// </summary>
        public void CreatTbXml(Int32 iFace)
        {
        }
        /// <summary>
        /// 关闭当前窗口
        /// </summary>
        public void CloseView()
        {
        }


        /// <summary>
        /// Returns "0" when the text contains any of "城镇", "交通", "水利", "能源" or "农业", and ""
        /// otherwise; for example "水利工程" gives "0", while "a,水利" gives "".
        /// </summary>
        private string GetCategoryCode(string a)
        {
            // Null or comma-containing input is turned into "" so that the IndexOf calls below
            // never run on null and a multi-value text always ends as "".
            if (!(a is string) || ((a == null || a.IndexOf(",") <= -1 ? false : true)))
            {
                a = "";
            }
            if (a.IndexOf("城镇") > -1)
            {
                a = "0";
            }
            else if ((a.IndexOf("交通") > -1 || a.IndexOf("水利") > -1 || a.IndexOf("能源") > -1 ? false : a.IndexOf("农业") <= -1))
            {
                a = "";
            }
            else
            {
                a = "0";
            }
            return a;
        }

        /// <summary>
        /// Returns "2" when the text contains "城镇" or "交通", and "" for null, comma-containing or
        /// unmatched text.
        /// </summary>
        private string GetUrbanTrafficCode(string a)
        {
            if (!(a is string) || ((a == null || a.IndexOf(",") <= -1 ? false : true)))
            {
                a = "";
            }
            if ((a.IndexOf("城镇") > -1 ? false : a.IndexOf("交通") <= -1))
            {
                a = "";
            }
            else
            {
                a = "2";
            }
            return a;
        }

        private string GetUrbanTrafficFlag(string a)
        {
            // This gives the same null-or-comma test as the other helpers: a null value takes the
            // true branch, so IndexOf is never called on it.
            if ((!(a is string) ? true : a.IndexOf(",") > -1))
            {
                a = "";
            }
            // Falls through to "" when neither "城镇" nor "交通" appears.
            if ((a.IndexOf("城镇") > -1 ? false : a.IndexOf("交通") <= -1))
            {
                a = "";
            }
            else
            {
                // "交通" is tested first, so "城镇交通" gives "4"; "城镇" on its own gives "8".
                if (a.IndexOf("交通") <= -1)
                {
                    a = (a.IndexOf("城镇") <= -1 ? "" : "8");
                }
                else
                {
                    a = "4";
                }
            }
            return a;
        }

        public void Dispose()
        {
        }

        private void ApplyProperty(ZaoJia_Property a)
        {
        }
    }
}
