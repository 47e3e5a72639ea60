/*
 * View model for the QddbView window: it holds the chosen ZaoJia_Property in selDwgc and the list
 * to choose from in DwgcItems. It also declares a WindowClosed event whose handlers take no
 * arguments.
 */
using System;
using System.Collections.Generic;

using ActiproSoftware.Windows;

using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Core;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;

using Alvorio.WPF.ZaoJia.Print.Models;
using Alvorio.WPF.ZaoJia.Print.Views;
using Alvorio.WPF.ZaoJia.ExtensionCore;



namespace Alvorio.WPF.ZaoJia.Print.ViewModels
{
    public class QddbViewModel : ModelBase, IDisposable
    {
        #region 变量

        /// <summary>
        /// Starts as null, so selDwgc reads null until a caller assigns a selection.
        /// </summary>
        private ZaoJia_Property _selDwgc = null;
        #endregion

        #region 事件
        /// <summary>
        /// Handlers take no arguments, and the event field stays null while nobody has subscribed.
        /// </summary>
        public delegate void WindowClosed_Handler();
        public event WindowClosed_Handler WindowClosed;
        #endregion

        #region 属性

        /// <summary>
        /// The setter only stores the value and raises no change notification itself.
        /// </summary>
        public ZaoJia_Property selDwgc
        {
            get
            {
                return _selDwgc;
            }
            set
            {
                _selDwgc = value;
            }
        }

        /// <summary>
        /// Has no initial value, so it is null until assigned and must be set before anything
        /// enumerates it.
        /// </summary>
        public List<ZaoJia_Property> DwgcItems { get; set; }


        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public QddbViewModel()
        {
            
        }

        #endregion

        #region 方法

        /// <summary>
        /// 收尾工作
        /// </summary>
        public void Dispose()
        {
            
        }
        /// <summary>
        /// 确定按钮
        /// </summary>
        public void ButtonOK()
        {
            
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        public void ButtonCancel()
        {

        }
        #endregion

    }
}
