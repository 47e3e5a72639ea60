/*
 * Declares an empty model type that carries no data or behavior.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    public class QueryPanel
    {
    }
}
