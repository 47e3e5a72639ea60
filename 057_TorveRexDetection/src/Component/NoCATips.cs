/*
 * Panel shown when no certificate key is found, with a skip button and a detect button. Each
 * button only forwards its click to its own event. The panel itself runs no check, so the skip or
 * retry action belongs to the subscriber.
 */
using DSkin.Controls;
using System;

#pragma warning disable 0169, 1591, 0162, 0618, 0168, 0219, 8981, 0414, 8603, 8600
namespace TorveRex.Detection.Component
{
    /// <summary>
    /// 未检测数字证书界面
    /// </summary>
    public partial class NoCATips : DSkinUserControl
    {
        #region 定义方法委托

        public delegate void SkipCallBack(object sender, EventArgs e);
        public event SkipCallBack skipcallback;//声明一个事件成员 

        public delegate void HasCACallBack(object sender, EventArgs e);
        public event HasCACallBack hasCACallBack;//声明一个事件成员 

        #endregion
        #region public
        public NoCATips()
        {
            InitializeComponent();
        }
        #endregion
        #region 控件事件
        /// <summary>
        /// 跳过检测
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSkipCACheck_Click(object sender, EventArgs e)
        {
            // sender is the skip button, not this panel; with no subscriber the click does
            // nothing.
            this.skipcallback?.Invoke(sender, e);
        }
        /// <summary>
        /// 检测
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCACheck_Click(object sender, EventArgs e)
        {
            // Raised by the detect button so the subscriber can run the check again; sender is
            // that button.
            this.hasCACallBack?.Invoke(sender, e);
        }

        #endregion
    }
}
