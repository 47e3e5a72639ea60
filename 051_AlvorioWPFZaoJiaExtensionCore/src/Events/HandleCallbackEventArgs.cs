namespace Alvorio.WPF.ZaoJia.ExtensionCore.Events
{
    /// <summary>
    /// Progress a data exchange (import, conversion) reports through DataExchangeCallBack: the percentage,
    /// a message, and the step out of the total steps.
    /// </summary>
    public class HandleCallbackEventArgs
    {
        public double ProgressValue { get; set; }
        public string ProgressMessage { get; set; }
        public int ProgressStep { get; set; }
        public int ProgressTotalCounts { get; set; }
    }
}
