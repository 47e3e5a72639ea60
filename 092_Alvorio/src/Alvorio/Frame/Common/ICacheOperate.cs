// Written from its callers (CacheFactory, DotNetCached, MemCached): the cache
// interface both caches implement.
namespace Alvorio.Frame.Common
{
    /// <summary>
    /// 缓存操作接口
    /// </summary>
    public interface ICacheOperate
    {
        bool Delete(string Key);

        bool Set(string Key, object obj);

        object Get(string Key);
    }
}
