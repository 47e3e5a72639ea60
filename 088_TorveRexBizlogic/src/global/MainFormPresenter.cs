/*
 * Logs use of the service-platform function under its code, then opens the configured address in a
 * browser only when one is set, so an empty address is still logged but nothing opens.
 */
using System.Windows.Forms;
using Alvorio.Ztb.ApiClient;
using AlvorioDSkin;
using TorveRex.Bizlogic.DAO;
using TorveRex.Bizlogic.Helper;

namespace TorveRex.Bizlogic.@global
{
    /// <summary>
    /// 主窗体的强转类
    /// </summary>
    public class MainFormPresenter
    {
        /// <summary>
        /// 打开服务平台
        /// </summary>
        /// <param name="TBContext"></param>
        public virtual void OpenFeFu(TBContext TBContext)
        {
            ModuleHelper.AddFunsLogByCode(TBContext, "b.openfwptevent");
            string address = BasicDB.Instance.WXServiceAddress;
            if (!string.IsNullOrEmpty(address))
            {
                ComFunction.CallWebBrowserRun(address, true);
            }
        }
    }
}
