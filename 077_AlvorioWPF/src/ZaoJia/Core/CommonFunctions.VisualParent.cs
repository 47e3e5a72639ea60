// Own code written for the build: the visual-tree lookup that 044's ProjectDivisionViewModel calls
// (getVisualParentByType(sender, typeof(C1FlexGrid))): the element itself or its nearest visual parent of the type.
using System;
using System.Windows;
using System.Windows.Media;

namespace Alvorio.WPF.ZaoJia.Core
{
    public partial class CommonFunctions
    {
        /// <summary>The element, or its nearest visual parent, that is of the type; null when there is none.</summary>
        public object getVisualParentByType(object element, Type type)
        {
            DependencyObject node = element as DependencyObject;
            while (node != null)
            {
                if (type.IsInstanceOfType(node))
                    return node;
                node = node is Visual || node is System.Windows.Media.Media3D.Visual3D ? VisualTreeHelper.GetParent(node) : LogicalTreeHelper.GetParent(node);
            }
            return null;
        }
    }
}
