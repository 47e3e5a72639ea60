/*
 * Holds a settable ICzysmx implementation for callers to assign and read.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    public interface IDezcExpend
    {
        ICzysmx Czysmx { get; set;  }
    }
}
