// Own code written for the build: the display-order attributes the property-grid models carry
// (namespace Resources.Sorting, which no part holds): a category's order and a property's order within it.
using System;

namespace Resources.Sorting
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class SortOrderAttribute : Attribute
    {
        public SortOrderAttribute(int order)
        {
            Order = order;
        }

        public int Order { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = true)]
    public class CategorySortOrderAttribute : Attribute
    {
        public CategorySortOrderAttribute(string category, int order)
        {
            Category = category;
            Order = order;
        }

        public string Category { get; private set; }
        public int Order { get; private set; }
    }
}
