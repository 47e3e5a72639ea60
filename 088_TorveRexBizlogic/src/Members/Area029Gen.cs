// Written for TorveRex.Bizlogic: what 029's (EvnoVel) GenTouBiaoFile calls when it makes the bid
// file, written from that caller: the certificate check of the CA context before encryption, whether a
// step of the weakened edition is held back, the stamp of the local member data after generation, and the
// wait for a deleted folder to be gone.
using System;
using System.IO;
using System.Threading;
using TorveRex.Bizlogic.Helper;

namespace TorveRex.Bizlogic.@global
{
    public partial class TBCABase
    {
        /// <summary>
        /// Whether the certificate of the CA lock may encrypt a bid: it is read (IsCertInit 1) and its
        /// validity date, as the CA component reports it, is not past. With no lock, an unreadable
        /// certificate or an unparsable date it refuses.
        /// </summary>
        public virtual bool CheckCert()
        {
            if (IsCertInit != 1)
            {
                EpCertInit();
            }
            if (IsCertInit != 1)
            {
                return false;
            }
            DateTime validTo;
            if (!DateTime.TryParse(GetCertValidDate(), out validTo))
            {
                return false;
            }
            return validTo >= DateTime.Now;
        }
    }

    public partial class ProjectFileInfo
    {
        /// <summary>
        /// With the local member library on (BasicDB.IsLocalHuiYuan), stamps the project with the time its
        /// member data was last used (ProjectInfor.FetchHuiYuanInfoDate, the stamp the member pickers read).
        /// </summary>
        public virtual void SaveLocalHuiYuanInfo()
        {
            try
            {
                ExecuteNonQuery("update ProjectInfor set FetchHuiYuanInfoDate=@FetchHuiYuanInfoDate",
                    new { FetchHuiYuanInfoDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo) });
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("保存本地会员信息失败", ex);
            }
        }
    }
}

namespace TorveRex.Bizlogic.Helper
{
    public static partial class OptimizationHelper
    {
        /// <summary>
        /// Whether a step of the weakened edition is held back: so unless the signed-in user's VIP
        /// membership is in force (ProLoginHelper.IsUseVip_Date). showTip also logs why.
        /// </summary>
        public static bool CheckNeedOptimize(bool showTip)
        {
            bool need = !ProLoginHelper.IsUseVip_Date();
            if (need && showTip)
            {
                Golobal.Log.Info("未开通会员或会员已过期，按基础版执行");
            }
            return need;
        }
    }
}

namespace TorveRex.Bizlogic
{
    public partial class ComFunction
    {
        /// <summary>Waits up to the given seconds (polling every 100 ms) until the folder no longer exists.</summary>
        public static void ContinueDirectoryNotExists(string path, int seconds)
        {
            for (int i = 0; i < seconds * 10 && Directory.Exists(path); i++)
            {
                Thread.Sleep(100);
            }
        }
    }
}
