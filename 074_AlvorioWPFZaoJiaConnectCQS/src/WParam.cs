/*
 * Enumerates the commands a message can carry: identification, hot key registration, focus window
 * get and set, app activation, and simulated mouse, keyboard and cursor actions.
 */
namespace Alvorio.WPF.ZaoJia.ConnectCQS
{
    public enum WParam
    {
        WhoAreYou,

        RegisterHotKey,
        UnRegisterHotKey,


        AddHotIPT,
        DelHotIPT,

        GetFoucsHwnd,
        SetFoucsHwnd,

        SetCustomFoucsHwnd,



        ActivateForeApp,


        MouseMove,
        ClickLeft,
        ClickRight,
        Drag,

        KeyDown,
        KeyUp,

        SetCqsCursor,
        CqsSimulationKeyboard,
    }
}
