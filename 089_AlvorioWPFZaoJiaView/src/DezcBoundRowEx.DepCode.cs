// Own code written for the build: the department code the row keeps in step with its record (DezcBoundRowEx.cs).
namespace Alvorio.WPF.ZaoJia.View
{
    public partial class DezcBoundRowEx
    {
        /// <summary>The department code of the record the row shows.</summary>
        public string DepCode { get; set; }
    }
}
