/*
 * Looks up a parameter by name, typed by the caller's generic argument.
 */
namespace Interface
{ 
    /// <summary>
    /// 参数传递接口
    /// </summary> 
    public interface TransParameter
    { 
        T GetParameter<T>(string name); 
    }
}
