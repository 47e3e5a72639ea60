/*
 * Checks a user PIN through the AxDocEdit ActiveX control. The control is initialized on a new
 * form that is never shown, then its CheckUserPin is called with the key type and CSP name taken
 * from DetectionContext.
 */
using System;
using MessageObject;
using AxIWEBOALib;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace IPCCheckServer.Helpers
{
    public class IWebOAHelper
    {
        /// <summary>
        /// 定制程序部分更改请查看原接口函数
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static bool CheckUserPin(string pin)
        {
            AxDocEdit doc = new AxDocEdit();
            Form form1 = new Form();
            ((System.ComponentModel.ISupportInitialize)(doc)).BeginInit();
            form1.Controls.Add(doc);
            ((System.ComponentModel.ISupportInitialize)(doc)).EndInit();
            string certtype = DetectionContext.Instance.KeyType;
            string csp_name = DetectionContext.Instance.CSPName;
            // KeyType must be an integer string, or Convert.ToInt32 throws. A return code of 1
            // means the PIN is accepted; every other code gives false.
            int intRtn = doc.CheckUserPin(Convert.ToInt32(certtype), pin, csp_name);
            if (intRtn == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
