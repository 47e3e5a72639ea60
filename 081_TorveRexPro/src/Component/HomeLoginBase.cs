/*
 * Base user control for login panels. It carries the current TBContext and the owning EpHomeBase
 * form, and declares virtual hooks for login, VIP checks, user editing and logout for subclasses
 * to override. Every hook here does nothing, and both CanUseVip overloads return true. A subclass
 * that overrides none of them therefore shows no login UI and allows VIP use.
 */
using DSkin.Controls;
using TorveRex.Bizlogic.global;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Entity;
using System.ComponentModel;
using System.Windows.Forms;

namespace TorveRex.Pro.Component
{
    public class HomeLoginBase : DSkinUserControl
    {
        private TBContext _TBContext;
        private EpHomeBase _parentForm;
        private IContainer components = null;
        /// <summary>
        /// 当前标段信息
        /// </summary>
        public TBContext TBContext { get => _TBContext; set => _TBContext = value; }
        public EpHomeBase parentForm { get => _parentForm; set => _parentForm = value; }
        public HomeLoginBase()
        {
            this.InitializeComponent();
        }
        public virtual void InitLogin()
        {

        }
        public virtual void ShowVipForm(string UserGuid, string BiaoDuanBH, string XiaQuCode)
        {

        }
        /// <summary>
        /// The default ignores its arguments, so it returns true for any login parameters,
        /// including null.
        /// </summary>
        public virtual bool CanUseVip(LoginParams loginParams)
        {
            return true;
        }
        public virtual bool CanUseVip(LoginParams loginParams, Form form)
        {
            return true;
        }
        public virtual void ShowLoginForm()
        {

        }
        public virtual void ShowLoginForm(bool ShowMask)
        {

        }
        public virtual void ResetVip()
        {

        }
        public virtual void ShowUserEdit()
        {

        }
        public virtual void ShowExchangeVIPForm()
        {

        }
        public virtual void ShowPayPerView()
        {

        }
        public virtual void AfterLogout()
        {

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the container that Dispose releases, so components is non-null after
        /// construction.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
