using System.Runtime.Serialization;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using DotZLib;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using ActiproSoftware.Windows.Controls.Ribbon;
using Alvorio.WPF.ZaoJia.View.Theme;
using Alvorio.WPF.ZaoJia.Core.Event;
using Alvorio.WPF.ZaoJia.Data.Interface;
using Alvorio.WPF.ZaoJia.Common.Interface;

namespace Alvorio.Provice.ZenbeNo.Core
{
    /// <summary>
    /// Zenbeno override of the host extension hooks; it leaves project data as loaded and accepts
    /// every saved property and object.
    /// </summary>
    public class ApplicationExpand_Hun:ApplicationExpand
    {
        /// <summary>
        /// 消除提示信息、验收对照表是否输出、管理部门使用数值
        /// </summary>
        /// <param name="xm"></param>
        public override void DekOperation(XmProject_Data xm)
        {

        }

        /// <summary>
        /// 退出工具时，是否弹出对话框询问用户
        /// </summary>
        /// <param name="IsUseTray"></param>
        /// <param name="IsNotClose"></param>
        public override void RecDefault_Tray(out bool IsUseTray, out bool IsNotClose)
        {

            // False for both, so exiting neither minimises to the tray nor keeps the window open.
            IsUseTray = false;
            IsNotClose = false;
       
        }

        /// <summary>
        /// 修改属性信息
        /// </summary>
        /// <param name="version"></param>
        /// <param name="serializationEntry"></param>
        /// <param name="instance"></param>
        /// <returns></returns>
        public override bool UpdateProperty(int version, SerializationEntry serializationEntry, object instance)
        {
            // Returning true for every version and entry accepts all saved properties unchanged.
            return true;
        }

        /// <summary>
        /// 反序列
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool DeserObj(object obj)
        {
            // Always true, so every deserialized object is accepted without further checks.
            return true;
        }

    }

}
