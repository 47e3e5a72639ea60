// Own code written for the build: 077's MyFileInfo (the file dialog's entry) raises its changes as
// NotifyOfPropertyChange(() => Name), the name Caliburn gives ModelBase's RaisePropertyChanged.
using System;
using System.Linq.Expressions;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ModelBase
    {
        public void NotifyOfPropertyChange<T>(Expression<Func<T>> property)
        {
            RaisePropertyChanged(property);
        }
    }
}
