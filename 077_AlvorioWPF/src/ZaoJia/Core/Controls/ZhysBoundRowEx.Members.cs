// Own code written for the build: the rest of ZhysBoundRowEx that its file reads and no part holds.
namespace Alvorio.WPF.ZaoJia.Core.Controls
{
    public partial class ZhysBoundRowEx
    {
        /// <summary>Whether the project list is shown beside the grid.</summary>
        public bool ProjectListIsVisible { get; set; } = true;
    }
}
