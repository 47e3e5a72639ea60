/*
 * Holds the state for a ribbon view model: a property object, a list of rows, bound collections,
 * display flags and helper objects created along with each instance. Most operations are virtual,
 * and their base bodies either do nothing or return a fixed value. Derived view models supply the
 * real behaviour, while the base class gives defaults in which checks succeed and lookups yield
 * null or empty results.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Alvorio.WPF.ZaoJia.Gzycz.ViewModels
{
    public class AzfyViewModel : ModelBase, IRibbonViewModel, IDisposable
    {
        protected String dekid;
        public String Jjff;
        public bool IsCalculated = false;
        /// <summary>
        /// Starts as a new instance, so readers see a non-null object until a caller assigns null.
        /// </summary>
        public ZaoJia_Property dwgcData
        {
            get;
            set;
        } = new ZaoJia_Property();
        /// <summary>
        /// Starts empty rather than null, so code in derived classes can add to it or loop over it
        /// without a null check.
        /// </summary>
        protected List<ZaoJia_De_AzFyjs> ListDeAzfy = new List<ZaoJia_De_AzFyjs>();
        protected YssFunctions yssfun = new YssFunctions();
        protected FzFunctionsCore fzFunctionsCore = new FzFunctionsCore();
        protected CommonFunctions _commonFunctions;
        protected CommonFunctions commonFunctions
        {
            get
            {
                return null;
            }
        }
        private ObservableCollection<ItemViewModel> lstAzfy;
        /// <summary>
        /// Starts as an empty collection, so a binding sees no items rather than null before any
        /// data is loaded.
        /// </summary>
        public ObservableCollection<GzyczModel> LstZhys
        {
            get;
            set;
        } = new ObservableCollection<GzyczModel>();
        //分部安装
        public ObservableCollection<ItemViewModel> LstAzfy
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        /// <summary>
        /// Together with the next two properties, this starts as true, so the view is editable,
        /// visible and enabled until a caller clears it.
        /// </summary>
        public bool IsEditable
        {
            get;
            set;
        } = true;
        public bool IsVisible
        {
            get;
            set;
        } = true;

        public bool IsEnabled { get; set; } = true;
        /// <summary>
        /// Defaults to EnumAzlb.施工 when nothing else is chosen.
        /// </summary>
        public EnumAzlb AzlbRadio = EnumAzlb.施工;
        bool flag1 = true;
        bool flag2 = false;
        bool flag3 = false;
        /// <summary>
        /// 检查定额是否合法
        /// </summary>
        /// <returns></returns>
        protected virtual bool CheckDek()
        {
           
                // The base check accepts every input, so a subclass that does not override it
                // never rejects anything here.
                return true;
        }
        public virtual bool InitDataView(ZaoJia_Property obj)
        {

           
                return true;
        }
        public void Dispose()
        {
        }
        //将子目进行排序
        protected virtual void LoadZhys()
        {
        }
        protected void ShowQfsm()
        {
        }
        /// <summary>
        /// 选择此子目便显示计算公式
        /// </summary>
        /// <param name="m"></param>
        public void Chk_Tx(GzyczModel m)
        {
        }
        /// <summary>
        /// 是否是主材
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        bool isg(ZaoJia_GC_Zhys a, ZaoJia_GC_Zhys b)
        {
            
                // The comparison is not symmetric: it matches a.Fmth against b.Yzmth, so isg(x, y)
                // and isg(y, x) can differ. A null argument raises NullReferenceException.
                return a.Fmth == b.Yzmth;
        }
        /// <summary>
        /// 获取备注
        /// </summary>
        /// <param name="anlb"></param>
        /// <returns></returns>
        public virtual string GetContent(EnumAzlb anlb)
        {
         
                    return null;
               

        }
        //安装措施费 增加机械名称的时候会用到 单安装机械用 机械类
        public virtual void AzfyMcChange()
        {
        }
        /// <summary>
        /// 选择计算标准
        /// </summary>
        /// <param name="bl"></param>
        public void Choose(bool bl)
        {
        }
        /// <summary>
        /// 计算安装费
        /// </summary>
        public virtual void JsAzfy(GzyczModel m)
        {
               
        }
        //分部给更准确的匹配子目
        protected virtual String getsplit(String bh, out int fw)
        {
           
                    // C# requires the out value to be set before returning, so the base version
                    // reports -1 for fw together with an empty string.
                    fw = -1;
                    return "";
               

        }
        /// <summary>
        /// 相当于增加一个安装措施费
        /// </summary>
        /// <param name="bl"></param>
        public virtual void AddOrRemove(bool bl)
        {
         

        }
		/// <summary>
		/// 确定安装措施费
		/// </summary>
		public bool BtnOk(bool fenbu)
        {
           
                // Returns true for both values of fenbu. The method is not virtual, so derived
                // classes cannot change this result.
                return true;

          
        }
        /// <summary>
        /// 处理安装措施费
        /// </summary>
        /// <param name="fenbu"></param>
        /// <returns></returns>
        protected virtual bool DealAzfy(bool fenbu)
        {
           
                return true;
           

        }
        /// <summary>
        /// In the base class this succeeds without looking at azfy_gc, cmd or fenbu.
        /// </summary>
        protected virtual bool Deal2014QzsbAzfy(ItemViewModel azfy_gc, UndoRedoData cmd, bool fenbu)
        {
           
                return true;
            
        }
        /// <summary>
        /// 修改计算公式后修改工日数量 20180702
        /// </summary>
        /// <param name="azfy_gc"></param>
        public void UpdateFysl(ItemViewModel azfy_gc)
        {
               
        }
        protected virtual ZaoJia_GC_Zhys NewZhys(ItemViewModel azfy_gc)
        {
           
                // Ignores azfy_gc and hands back a freshly constructed default instance on every
                // call.
                return new ZaoJia_GC_Zhys();
          
        }
        /// <summary>
        /// 生成人材机
        /// </summary>
        /// <param name="azfy_gc"></param>
        /// <param name="zhys"></param>
        public virtual void NewRcj(ItemViewModel azfy_gc, ZaoJia_GC_Zhys zhys)
        {
               
        }
    }
}
