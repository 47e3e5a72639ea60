// Own code written for the build: the change notice under the name 044's GchzMobanSetViewModel calls it.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ModelBase
    {
        public void NoticePropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }
    }
}
