namespace Interface
{
    /// <summary>
    /// The kinds of view/view-model the compose factory creates and caches per tag guid
    /// (IComposeFactory.GetViewVmModel). Members are those the callers name.
    /// </summary>
    public enum FactoryEnum
    {
        GcData,
        MainWindowView,
        DocumentFactory,
        Pdf_01_GC,
        qtxm,
        改派工作流Factory
    }
}
