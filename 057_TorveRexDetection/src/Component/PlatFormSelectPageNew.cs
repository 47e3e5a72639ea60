/*
 * Embeds a platform chooser page in a step with Next and Cancel buttons. On Load, it gets a
 * PlatformChoosePage from TBContext, configures it and docks its panel into pnlPlatformChoosePage.
 * Button clicks go out through the NextHandler and CancelHandler events, so the owner decides what
 * each button does.
 */
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Entities;
using TorveRex.Pro.ProForm.Platform;
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

namespace TorveRex.Detection.Component
{
    public partial class PlatFormSelectPageNew : DSkinUserControl
    {
        private const string PlatformSourceFlag = "SOURCE_FLAG_PLACEHOLDER";

        private TBContext tbContext;
        private PlatformInfo selectedPlatform = null;

        public PlatFormSelectPageNew()
        {
            this.InitializeComponent();
        }
        public TBContext TBContext
        {
            get
            {
                return this.tbContext;
            }
            set
            {
                this.tbContext = value;
            }
        }
        public PlatformInfo selectPlatInfo
        {
            get
            {
                return this.selectedPlatform;
            }
            set
            {
                this.selectedPlatform = value;
            }
        }

        private void PlatFormSelectPageNew_Load(object sender, EventArgs e)
        {
            LoadPlatformChoosePage();
        }

        private void LoadPlatformChoosePage()
        {
            // TBContext must be assigned before the control loads; if it is null, this line
            // throws.
            PlatformChoosePage platformChoosePage = this.TBContext.GetExtType<PlatformChoosePage>(null);
            platformChoosePage.TBContext = this.TBContext;
            platformChoosePage.SourceFlag = PlatformSourceFlag;
            platformChoosePage.ShowHistory = true;
            // Only the chooser's panel is hosted here. Zero padding and fill docking make it cover
            // the whole host panel.
            DSkinPanel mailPanel = platformChoosePage.GetMailPanel();
            mailPanel.Padding = new Padding(0);
            mailPanel.Dock = DockStyle.Fill;
            this.pnlPlatformChoosePage.Controls.Add(mailPanel);
            // ShowLoad runs only after the source flag, history option and panel placement are
            // set.
            platformChoosePage.ShowLoad();
        }

        public event EventHandler NextHandler;

        public event EventHandler CancelHandler;

        /// <summary>
        /// With no subscriber, the click does nothing. Handlers receive the button as sender, not
        /// this control.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (this.NextHandler != null)
            {
                this.NextHandler(sender, e);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (this.CancelHandler != null)
            {
                this.CancelHandler(sender, e);
            }
        }
    }
}
