// Own code written for the build: the form of OnPropertyChanged that 060's GcSelectTree calls with the new value.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ModelBase
    {
        /// <summary>A value changed to value: bound views are told through PropertyChanged.</summary>
        public void OnPropertyChanged(string propertyName, object value)
        {
            OnPropertyChanged(propertyName);
        }
    }
}
