// Own code written for the build: the ribbon as a part that works on its own thread (046's TreeGridEditorWindow asks the
// program for the ribbon in this form and goes on only when it has one). It calls no member of it.
namespace Alvorio.WPF.ZaoJia.Interface
{
    public interface IRibbonAsync
    {
    }
}
