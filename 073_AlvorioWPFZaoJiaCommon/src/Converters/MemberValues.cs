namespace Alvorio.WPF.ZaoJia.Common.Converters
{
    /// <summary>
    /// The group key a grouped view hands to a group header: the grouped member's value.
    /// </summary>
    public class MemberValues
    {
        public object Value { get; set; }
    }
}
