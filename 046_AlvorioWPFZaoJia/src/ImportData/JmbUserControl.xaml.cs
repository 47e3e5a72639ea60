/*
 * Declares a view model, derived from ModelBase, that holds a list of content objects, a list of
 * image sources and a protected flag, and offers virtual selection hooks whose base bodies are
 * empty, so derived classes supply the behaviour.
 */
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Model;
using System.Collections.Generic;
using System.Linq.Expressions;


using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interactivity;
using System.Windows.Media;
using System.Windows.Media.Animation;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Alvorio.WPF.ZaoJia.ViewModel;

namespace Alvorio.WPF.ZaoJia.ImportData
{
    public class JmbViewModel : ModelBase
    {
        /// <summary>
        /// Items are stored as plain objects, so readers must cast each one back to its real type.
        /// </summary>
        public List<object> lstContent=new List<object>();

        /// <summary>
        /// Created with the instance and starting empty.
        /// </summary>
        public List<System.Windows.Media.ImageSource> lstImages = new List<System.Windows.Media.ImageSource>();
        #region 构造函数
        public JmbViewModel()
        {

        }
        #endregion

        #region 字段、属性
        /// <summary>
        /// Starts false and, being protected, is reachable only from this class and its subclasses.
        /// </summary>
        protected bool GcCheckedFlag = false;
        #endregion

        #region 处理选择工程项目的相关事件
        /// <summary>
        /// 选择工程项目时处理函数之后
        /// </summary>
        protected virtual void AfterDeal(ZaoJia_Property dwgc)
        {

        }


       

        /// <summary>
        /// Public entry point with the same four arguments as DealXxj; the base version does
        /// nothing.
        /// </summary>
        public virtual void SelChanged(int index, object obj, ZaoJia_Property selo,ImportLx lx)
        {

        }
        
        protected virtual void DealXxj(int index, object obj, ZaoJia_Property selo, ImportLx lx)
        {

        }

        #endregion

        #region 模板相关处理
        /// <summary>
        /// Private and non-virtual, so subclasses cannot override it.
        /// </summary>
        private void DealHeaders(JmbInfo a)
        {

        }
        #endregion



        private void DealClick(object a)
        {

        }

    }
}
