/*
 * Declares SerData and DeserObj, each taking any object and returning a bool.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    public interface IBinaryExpand
    {
        bool SerData(object obj);
        bool DeserObj(object obj);
    }
}
