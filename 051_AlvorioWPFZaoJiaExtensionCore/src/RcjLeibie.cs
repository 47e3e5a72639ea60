namespace Alvorio.WPF.ZaoJia.ExtensionCore
{
    /// <summary>
    /// A node of the labour/material/machine (人材机) category tree; Tag holds the item the node stands for.
    /// </summary>
    public class RcjLeibie
    {
        public object Tag { get; set; }
    }
}
