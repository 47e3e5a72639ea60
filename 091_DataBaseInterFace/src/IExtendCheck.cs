/*
 * Hands out one reflected MethodInfo for callers to invoke dynamically.
 */
namespace DataBaseInterFace
{
    using System.Reflection;
    public interface IExtendCheck
    {
        MethodInfo GetMethod();
    }
}
