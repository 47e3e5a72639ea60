// Own code written for the build: a 3020-standard attribute as 044's ProjectInfoRecord reads it from its lists:
// BM the attribute's code (ItemCode), Text its value as text (Value).
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class _Property
    {
        public string BM { get { return ItemCode; } set { ItemCode = value; } }

        public string Text { get { return Value; } set { Value = value; } }
    }
}
