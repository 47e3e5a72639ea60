// Written for TorveRex.Bizlogic: ZtbCaExternalProxy.RecordData, called by 080's
// Program.Install when the area reads bid files through the client (BasicDB.IsUseEpReadFile). Like
// the other calls of this proxy (096) it hands the task "RecordData" to the helper program
// (IxviTo\IxviTo.exe) and returns the helper's reply; what the helper records is the helper's job.
using System.Collections.Generic;

namespace TorveRex.Bizlogic.Common
{
    public partial class ZtbCaExternalProxy
    {
        public string RecordData(bool overwrite)
        {
            Dictionary<string, string> dictMap = new Dictionary<string, string>();
            dictMap.Add("Overwrite", overwrite.ToString());

            InteraInfo interaInfo = new InteraInfo();
            interaInfo.TaskName = "RecordData";
            interaInfo.ParamData = JSONHelper.JsonSerializer(dictMap);
            try
            {
                return ztbCommonProxy.ExecuteZtbTool(interaInfo, 3000);
            }
            catch (System.Exception ex)
            {
                Golobal.Log.Error("调用服务出现异常，请联系系统管理员！", ex);
                return ex.Message;
            }
        }
    }
}
