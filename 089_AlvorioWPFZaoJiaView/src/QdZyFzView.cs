/*
 * Hosts the fgZy grid and exposes it through a string tag and a read-only switch. The constructor
 * stores the Qdlb number as job text and then calls the virtual CreateVm hook.
 */
using System;
using System.Windows.Controls;
using Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.ExtensionCore;


namespace Alvorio.WPF.ZaoJia.View
{
    /// <summary>
    /// QdZyFzView.xaml 的交互逻辑
    /// </summary>
    public partial class QdZyFzView : UserControl, IView, IMvvmData, IDisposable,IViewReadOnly
    {

        private string job;

        /// <summary>
        /// 驾驶舱标识
        /// </summary>
        private int jsc;

        /// <summary>
        /// The getter casts fgZy.Tag to string, so the Tag must hold a string or null.
        /// </summary>
        public string tagGuid
        {
            get
            {
                return (string)this.fgZy.Tag;
            }
            set
            {
                this.fgZy.Tag = value;
            }
        }

        public QdZyFzView(int Qdlb)
        {
            // InitializeComponent runs first so that fgZy exists before tagGuid or the read-only
            // methods can touch it.
            this.InitializeComponent();
          
            this.job = Qdlb.ToString();
            // Being virtual and called from the constructor, an override runs before any derived
            // constructor body has set its own fields.
            this.CreateVm();
        }

        public virtual void CreateVm()
        {
        }

        // 置为只读状态
        public void SetReadOnly()
        {
            this.fgZy.IsReadOnly = true;
        }

        // 取消只读状态  
        public void CancelReadOnly()
        {
            this.fgZy.IsReadOnly = false;
        }

        public  void Dispose()
        {
        }
    }
}
