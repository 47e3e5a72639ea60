using System.Reflection;

namespace DataBaseInterFace
{
    /// <summary>
    /// 文件检查接口;
    /// </summary>
    public interface IExtendCheck
    {
        /// <summary>
        /// 获取对应的检查方法;
        /// </summary>
        /// <returns></returns>
        MethodInfo GetMethod();
    }
}
