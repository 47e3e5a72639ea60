// Stand-in for Caliburn.Micro.IWindowManager (Caliburn.Micro WPF platform): shows view models as windows.
// The parts only hold one in a field and call none of its members.
namespace Caliburn.Micro
{
    public interface IWindowManager
    {
    }
}
