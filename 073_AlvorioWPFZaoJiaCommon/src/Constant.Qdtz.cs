// Own code written for the build: the constants 046's TreeGridEditorWindow (bill adjustment, 清单调整) reads. Nothing
// gives their values: chosen, the kinds of a bill-tree node distinct from each other, INT_1 the "yes" of a 0/1 flag.
namespace Alvorio.WPF.ZaoJia
{
    public static partial class Constant
    {
        public const int INT_1 = 1;
        /// <summary>A bill-tree node of a large item (大项, its lines are item features).</summary>
        public const int QDTZ_LX_DXB = 1;
        /// <summary>A bill-tree node of a specialty (专业, its lines are work contents).</summary>
        public const int QDTZ_LX_ZY = 2;
    }
}
