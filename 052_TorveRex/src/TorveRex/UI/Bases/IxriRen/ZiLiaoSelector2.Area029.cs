// Members of the record picker HyZiLiao.ZiLiaoSelector2 that 029's EvnoVel.ZiLiaoSelector2 reaches, written
// from that caller: the bar of the batch upload (hidden for some templates; the base puts nothing in it) and
// the scan-file link of a record without file code or table.
using System.Windows.Forms;
using DSkin.Controls;

namespace TorveRex.UI.HyZiLiao
{
    public partial class ZiLiaoSelector2
    {
        private DSkinPanel batchUploadBar;

        /// <summary>The batch-upload bar at the foot of the picker.</summary>
        protected DSkinPanel dSkinPanel1
        {
            get
            {
                if (batchUploadBar == null)
                {
                    batchUploadBar = new DSkinPanel { Name = "dSkinPanel1", Dock = DockStyle.Bottom, Height = 30 };
                    mainPanel.Controls.Add(batchUploadBar);
                }
                return batchUploadBar;
            }
        }

        /// <summary>GetMeterialLink of a record with no file code and no table (the code is used as it is).</summary>
        public static string GetMeterialLink(TorveRex.Bizlogic.@global.TBContext TBContext, string DanWeiGuid, string ClientGuid, string DanWeiType, string CLBM)
        {
            return GetMeterialLink(TBContext, DanWeiGuid, ClientGuid, DanWeiType, CLBM, "", "");
        }
    }
}
