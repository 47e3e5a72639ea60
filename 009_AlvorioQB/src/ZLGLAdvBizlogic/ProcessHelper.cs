/*
 * Raises three progress events for whoever subscribes: one to set up a progress bar, one per
 * progress update and one at the end. Each Fire method builds a new ProcessEventArgs, looks up the
 * message through ResourceCulture.GetString and passes the args to the subscribers. The only state
 * kept is the subscriber lists.
 */
using System;
using System.Text;
using Alvorio.QB.ZLGLAdvEntity;
namespace Alvorio.QB.ZLGLAdvBizlogic
{
    public class ProcessHelper
    {
        public delegate void ProcessHandler(ProcessEventArgs e);
        /// <summary>
        /// 初始化状态栏
        /// </summary>
        public event ProcessHandler InitProcessBar;
        /// <summary>
        /// 更改处理进度时触发
        /// </summary>
        public event ProcessHandler DoProcess;
        /// <summary>
        /// 处理完成时触发
        /// </summary>
        public event ProcessHandler ProcessEnd;

        //触发切换状态栏事件
        public void FireInitProcessBar(string message, int minVal, int MaxVal,ProcessEventArgs.SowType processShowType=ProcessEventArgs.SowType.MainFrame, bool HideCloseBox = false,string batchMsg="")
        {
            ProcessEventArgs e = new ProcessEventArgs();
            e.PorcessSowType = processShowType;
            e.Message = ResourceCulture.GetString(message);
            e.BatchMessage = batchMsg;
            e.minVal = minVal;
            e.MaxVal = MaxVal;
            // Inverts the hide flag, so with the default HideCloseBox of false the close box is
            // shown.
            e.IsShowCloseBox = !HideCloseBox;
            // Raising an event that has no subscribers would throw NullReferenceException, so it
            // is skipped.
            if (InitProcessBar != null)
            {
                InitProcessBar(e);
            }
        }
        public void FireDoProcess(string message, decimal CurrentVal,string batchMsg="")
        {
            ProcessEventArgs e=new ProcessEventArgs();
            // Convert.ToInt32 rounds a decimal to the nearest even value, so 2.5 becomes 2 and 3.5
            // becomes 4.
            e.CurrentVal = Convert.ToInt32(CurrentVal);
            e.Message = ResourceCulture.GetString(message);
            e.BatchMessage = batchMsg;
            if (DoProcess!=null)
            {
                DoProcess(e);
            }
        }
        public void FireProcessEnd()
        {
            // Carries default args only, with no message or values.
            ProcessEventArgs e = new ProcessEventArgs();
            if (ProcessEnd!=null)
                ProcessEnd(e);
        }
    }
}
