/*
 * Registers a fixed set of ActiveX class IDs through IESafeSet and always reports a pass. Check
 * builds a dictionary of twenty CLSIDs, each paired with the same PatBank3.cab codebase string. It
 * then gets a registry key from IESafeSet.InitActiveX and hands that key, together with each
 * CLSID, to SetActiveX. The work happens inside Check, so every run rewrites these entries.
 */
using MessageObject;
using MessageObject.Bizlogic;
using MessageObject.Helpers;
using Microsoft.Win32;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Web;
using System.Windows.Forms;

namespace IPCCheckServer.CheckBizlogic
{
    [CheckMethodAttribute(GName = CheckGroup.h系统检测, Des_CN = "设置安全级别", Xh = 5, AreaFlag = "nomoralsys")]
    public class WebSafeSet : CheckBase
    {
        public override ChkMsg Check(object param)
        {
            // Dictionary.Add throws on a duplicate key, so any CLSID added to this list must
            // differ from those already in it.
            Dictionary<string, string> Hashtable = new Dictionary<string, string>();
            Hashtable.Add("{0D946255-7498-405B-9F19-08D5FB887E16}", "PatBank3.cab#version=1,2,0,0");
            Hashtable.Add("{3bd597ad-e275-40b0-9a62-03e974d9b8f1}", "PatBank3.cab#version=1,2,0,0");
            Hashtable.Add("{47E3F412-D807-4A22-8217-7D88F1420640}", "PatBank3.cab#version=1,2,0,0");
            Hashtable.Add("{9580D557-39D0-4752-B078-02346978193A}", "PatBank3.cab#version=1,2,0,0");
            Hashtable.Add("{EBB99A2B-1E35-46B2-B35E-B8E6B65DAF33}", "PatBank3.cab#version=1,2,0,0");
            Hashtable.Add("{836EE8AF-3721-4B5D-8B8C-7F41B18B7C95}", "PatBank3.cab#version=1,2,0,0");
            Hashtable.Add("{DB397806-1999-41C6-A23C-320B8C119710}", "PatBank3.cab#version=1,2,0,0");
            Hashtable.Add("{A2ACC504-E363-4A93-9F6F-BD9E31C4CA4A}", "PatBank3.cab#version=1,2,0,0");
            Hashtable.Add("{315B977A-D299-467E-88B6-32FD11F8AD05}", "PatBank3.cab#version=1,2,0,0");
            Hashtable.Add("{76DEC11E-8C99-416A-B04A-38924F9ABC0B}", "PatBank3.cab#version=1,2,0,0");
            Hashtable.Add("{B5F7E3DB-1C00-43BC-A63D-58E2F897C6A0}", "PatBank3.cab#version=1,2,0,0");
            Hashtable.Add("{F580E843-91E2-4641-939D-A819B5236D2A}", "PatBank3.cab#version=1,2,0,0");
            Hashtable.Add("{F606AA25-D62C-419F-93FC-43E448A99863}", "PatBank3.cab#version=1,2,0,0");
            Hashtable.Add("{5B8F4922-A2E1-4ECF-A9EF-B5A7529D52A0}", "PatBank3.cab#version=1,2,0,0");
            Hashtable.Add("{B739D46B-4060-442A-B496-9FE1F055FEEA}", "PatBank3.cab#version=1,2,0,0");
            Hashtable.Add("{B9C354DB-3C16-4C30-BC82-3CE08559CAEB}", "PatBank3.cab#version=1,2,0,0");
            Hashtable.Add("{B8FAE607-DE75-4B54-9E3E-33F50898B9E2}", "PatBank3.cab#version=1,2,0,0");
            Hashtable.Add("{735D47FB-4F09-4D87-9A9F-AFE57982D13C}", "PatBank3.cab#version=1,2,0,0");
            Hashtable.Add("{65562C26-F745-4D7C-89B0-2F84C4624F6F}", "PatBank3.cab#version=1,2,0,0");
            Hashtable.Add("{E5B30B26-E224-4854-9ACD-06415240DC71}", "PatBank3.cab#version=1,2,0,0");
            // The same key object is reused for every CLSID, so InitActiveX has to return a usable
            // key before the loop starts.
            RegistryKey registry = IESafeSet.InitActiveX();
            foreach (KeyValuePair<string, string> e in Hashtable)
            {
                IESafeSet.SetActiveX(registry, e.Key);
            }
            // No outcome from SetActiveX affects the result, so the check reports true whenever it
            // gets this far without an exception.
            ChkMsg chkMsg = new ChkMsg();
            chkMsg.rtnResut = true;
            return chkMsg;

        }
    }
}
