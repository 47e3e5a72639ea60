/*
 * Sends a usage record through BridgeInvokeHel, tagged with the area code from GlobalQingBiao.gPro
 * and the file version of Alvorio.QB.dll in the application folder. A refusal or any exception is
 * only written to the log and never thrown, so callers cannot tell whether the record was stored.
 */
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoFunction;
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.ZTBEnum;
using Alvorio.ZTBIntelligentEvaluation.ZTBHelper;
using Alvorio.ZTBIntelligentEvaluation.ZTBModels;
using System;
using System.Windows.Forms;
namespace Alvorio.QB.QingBiaoHelper
{
    public class RecordHelper
    {
        public static void RecordAnBiao()
        {
            try
            {
                string version = DownDllHelper.GetVersion(AppDomain.CurrentDomain.BaseDirectory + "Alvorio.QB.dll");
                BridgeInvokeHel bridgeInvokeHel = new BridgeInvokeHel();
                // A false reply is logged together with the result of a fresh
                // SystemHelper.NetWorkStatus ping check.
                if (!bridgeInvokeHel.LogUseAnBiao(GlobalQingBiao.gPro.AreaCode, "", version, "", "有例外发生"))
                {
                    Log.Write2LogFiles("没有插入成功;有可能检测网络异常---" + SystemHelper.NetWorkStatus().ToString());
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("没有插入成功;有可能检测网络异常---" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
    }
}
