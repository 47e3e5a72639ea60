/*
 * Derives from WPF's ListCollectionView and overrides OnCollectionChanged with an empty body that
 * skips the base call, so the view does not raise CollectionChanged through this path.
 */
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Data;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class MyCollectionView : ListCollectionView
    {
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
        }
    }
}
