// Written for TorveRex.Bizlogic: the progress event data TBContext's Fire* methods raise
// (InitProcessBar, DoProcess, ProcessEnd), written from the handlers in 080, 081, 052, 061.
using System;

namespace TorveRex.Bizlogic
{
    public class ProcessEventArgs : EventArgs
    {
        /// <summary>How the main window shows the progress (bar, mask layer, steps...).</summary>
        public enum SowType
        {
            Default, None, Normal, Common, DoNothing,
            ActiveType, Bar, BarAndLabel, BarAndText, Busy, ByPercent, ConstomProcess, Custom, DEL, DIANSOW,
            Dialog, DialogFora, DownloadSomething, Fake, FlowProcessBar, Horizontal, Indeterminate, Indicate,
            Indicator, InfoAPercent, InputCodeTask, Jdt, LOAD_DATA, Label, LayerWaitProcess, Line, Log,
            MarQuee, Marquee, MaxMin, Modal, MsgLoading, MultipleStep, NoSowingWait, NoTextNoLogo,
            OnlyMessageText, OnlyProcess, OnlyText, PERCENT, Percent, Percentage, Popup, Process, ProcessBar,
            ProcessDone, ProcessIndicator, ProcessLabel, ProcessState, ProcessStep, ProcessSuccessStep,
            Progress, ProgressBar, Progressalter, SType01, Show, ShowPercent, ShowProcess, ShowReconnectButton,
            ShowSmallState, Single, SowNumeric, StateBar, Step, StepValue, Stm, SyncShow, TIME, TenStep, Text,
            TextBox, TextMulit, TipProccess, TopTipAndProccess, Value, Word, _104P_2LW, local, luckydraw,
            showFinshState, showStep, 单步显示, 正常显示
        }

        public string Message { get; set; }
        public string BatchMessage { get; set; }
        public string Title { get; set; }
        public decimal MinVal { get; set; }
        /// <summary>MinVal, as the main windows read it.</summary>
        public decimal minVal { get { return MinVal; } set { MinVal = value; } }
        public decimal MaxVal { get; set; } = 100;
        /// <summary>Progress value; whole numbers, as 009's ProcessEventArgs of the same shape and the ProcessState display (013) take it.</summary>
        public int CurrentVal { get; set; }
        public int CurrentStep { get; set; } = -1;
        public bool State { get; set; }
        public bool IsAsyn { get; set; } = true;
        public bool IsShowCloseBox { get; set; }
        public SowType PorcessSowType { get; set; }
        /// <summary>Steps for a ProcessState display (an enum type whose values are the steps); null when the caller gave none.</summary>
        public Type FinshState { get; set; }
    }
}
