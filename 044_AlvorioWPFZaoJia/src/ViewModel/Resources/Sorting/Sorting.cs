// Own code written for the build: the display-order attributes as the project-information records (Gcxx) name
// them, relative to this assembly's namespace; they are 083's Resources.Sorting attributes, joined by derivation.
namespace Alvorio.WPF.ZaoJia.ViewModel.Resources.Sorting
{
    public class SortOrderAttribute : global::Resources.Sorting.SortOrderAttribute
    {
        public SortOrderAttribute(int order) : base(order) { }
    }

    public class CategorySortOrderAttribute : global::Resources.Sorting.CategorySortOrderAttribute
    {
        public CategorySortOrderAttribute(string category, int order) : base(category, order) { }
    }
}
