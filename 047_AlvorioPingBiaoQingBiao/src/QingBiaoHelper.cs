using System;
using System.Data.Common;
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.PingBiao.QingBiao
{
    /// <summary>
    /// Runs the clearing checks of a region plug-in: built from the plug-in's path, it hands each call
    /// on to the plug-in's own PingBiao.QingBiao.QingBiaoHelper and passes its progress events on.
    /// </summary>
    public class QingBiaoHelper
    {
        public delegate void ProcessHandle(string stepName, string dWName, string dWGCName, int process);

        public event ProcessHandle processEvent;

        private readonly Type helperType;
        private readonly object helper;

        public QingBiaoHelper(string dllPath)
        {
            Assembly assembly = Assembly.LoadFile(dllPath);
            QingBiaoFactory.QDassembly = assembly;
            helperType = assembly.GetType("PingBiao.QingBiao.QingBiaoHelper", true);
            helper = Activator.CreateInstance(helperType);
            EventInfo eventInfo = helperType.GetEvent("processEvent");
            if (eventInfo != null)
            {
                MethodInfo method = typeof(QingBiaoHelper).GetMethod("OnProcess", BindingFlags.NonPublic | BindingFlags.Instance);
                eventInfo.AddEventHandler(helper, Delegate.CreateDelegate(eventInfo.EventHandlerType, this, method));
            }
        }

        private void OnProcess(string stepName, string dWName, string dWGCName, int process)
        {
            if (processEvent != null) processEvent(stepName, dWName, dWGCName, process);
        }

        public void QingBiaoReset(string mode, Microsoft.Practices.EnterpriseLibrary.Data.Database db, DbConnection conn, string provinceCode, string prjTypeCode)
        {
            Invoke("QingBiaoReset", mode, db, conn, provinceCode, prjTypeCode);
        }

        public void CheckItem(string mode, string biaoDuanGuid, string danWeiGuid, Microsoft.Practices.EnterpriseLibrary.Data.Database db, DbConnection conn, string provinceCode, string prjTypeCode)
        {
            Invoke("CheckItem", mode, biaoDuanGuid, danWeiGuid, db, conn, provinceCode, prjTypeCode);
        }

        private void Invoke(string name, params object[] args)
        {
            try
            {
                helperType.InvokeMember(name, BindingFlags.InvokeMethod, null, helper, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException ?? e;
            }
        }
    }
}
