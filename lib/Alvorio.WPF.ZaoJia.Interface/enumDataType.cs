namespace Alvorio.WPF.ZaoJia.Interface
{
    /// <summary>
    /// Kind of value a DataEventArgs carries.
    /// </summary>
    public enum enumDataType
    {
        Default
    }
}
