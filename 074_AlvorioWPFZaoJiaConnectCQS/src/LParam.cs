/*
 * Lists status and routing codes that travel with a WParam command: success and error results,
 * forced exits, client and CQS send or receive directions, logging, input plugin registration,
 * blocked keyboard and mouse events, and account and IPT updates.
 */
namespace Alvorio.WPF.ZaoJia.ConnectCQS
{
    public enum LParam
    {
        /// <summary>
        /// Success is the first member, so its value is 0.
        /// </summary>
        Success,
        LPError,

        LPMainCqsForceExit,

        LPClientSendMsg,
        LPClientReceiveMsg,

        LPCqsReceiveConMsg,
        LPCqsReceiveMsg,
        LPCqsSendMsg,
        LPCqsUpdateNetType,
        LPCqsResetNetType,
        LPCqsReceiveProMsg,

        LPCqsLog,

        /// <summary>
        /// 0 PostMessage 1 SendMessage toTargetHandle IPT
        /// </summary>
        LPDMMouseBtn_RegisterPlugin,

        /// <summary>
        /// 0 MOUSEINPUT 1 SendInput 无延迟，可在输入密码使用
        /// </summary>
        LPMouseBtnSendInput_RegisterPlugin,

        LPBlockKeyUp,

        LPBlockKeyDown,

        LPBlockMouseMove,

        LPBlockRightClickDown,
        LPBlockRightClickUp,
        LPBlockLeftClickDown,
        LPBlockLeftClickUp,


        LPUpdateMultAccount,

        LPIPTEvent,
        LPForceExit,

    }
}
