namespace Interface.ComposeFactory
{
    /// <summary>
    /// The extra arguments the factory hands to a newly created view or view model (IMvvmData.SetDataComplement).
    /// </summary>
    public class DataComplement
    {
        public object[] complementdata { get; set; }
    }
}
