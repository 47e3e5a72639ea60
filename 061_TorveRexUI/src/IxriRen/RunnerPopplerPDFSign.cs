/*
 * Starts a separate PDF signing tool and hands it the current user, unit, application and region
 * identifiers. RunModule gathers these values into an anonymous object, serializes it to JSON,
 * encrypts the text with Trip3DES, and passes the result on the tool's command line.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.EntityPro;
using AlvorioWinLib.Common;
using Newtonsoft.Json;
using System.Diagnostics;
using System.Windows.Forms;

namespace TorveRex.UI.IxriRen
{
    public class RunnerPopplerPDFSign : IRunner
    {
        TBContext m_TBContext;
        public TBContext TBContext { get { return m_TBContext; } set { m_TBContext = value; } }

        public void RunModule(params object[] parameters)
        {
            string appguid = ModuleHelper.GetApplicationGuid("ZZ_012_BASIC");
            // Flag1 and Flag2 are sent as the strings "0" and "1", not as numbers.
            var pa = new
            {
                AppGuid = appguid,
                AppCode = "ZZ_012_BASIC",
                DanWeiGuid = AdvanceTBGlobalInfo.gUser.DanWeiGuid,
                FunctionGuid = ModuleHelper.GetFunctionGuid(appguid),
                Flag1 = "0",
                Flag2 = "1",
                PrefectureNo = TBContext.Instance.PrefectureInfo.basic.prefectureno,
                UserGuid = AdvanceTBGlobalInfo.gUser.UserGuid,
                XiaQuCode = TBContext.GetXiaQuCode(),
                ZhQGuid = TBContext.BasicDB.ZhQ_Guid
            };
            Trip3DES t3des = new Trip3DES();
            string logindata = t3des.EncryptString(JsonConvert.SerializeObject(pa), "ZZ_012_BASIC");
            Process p = new Process();
            // The executable is looked up in a subfolder of the application's startup directory.
            p.StartInfo.FileName = Application.StartupPath + @"\智能签章\EpTBTool.PopplerPDFSign.exe";
            p.StartInfo.Arguments = "-func:" + "智能签章" + " -login:" + logindata;
            // Start returns at once, so RunModule does not wait for the tool to exit.
            p.Start();

        }
    }
}
