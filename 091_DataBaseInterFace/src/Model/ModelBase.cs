/*
 * Base for models that raise PropertyChanged; subclasses call OnPropertyChanged with a property
 * name, and nothing is raised when no handler is subscribed.
 */
namespace DataBaseInterFace.Model
{

    using System.ComponentModel;

    public class ModelBase : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged 成员

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
