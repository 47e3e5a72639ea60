/*
 * Returns one ICacheOperate shared across the process: it is created on the first call and reused
 * after that. If the appSetting __EP_CACHE_TYPE equals "memcached" in any letter case, the result
 * is MemCached; any other value, or no setting, gives DotNetCached.
 */
using System;
using System.Configuration;
using System.Web.Caching;
using Memcached.ClientLibrary;

namespace Alvorio.Frame.Common
{
    /// <summary>
    /// 缓存工厂.
    /// </summary>
    public class CacheFactory
    {
        /// <summary>
        /// 缓存实例.
        /// </summary>
        private static ICacheOperate _mInstance;

        /// <summary>
        /// 获取缓存操作实例.
        /// </summary>
        /// <returns>缓存操作实例</returns>
        public static ICacheOperate GetInstance()
        {
            if (_mInstance == null)
            {
                if ((ConfigurationManager.AppSettings["__EP_CACHE_TYPE"] ?? string.Empty).ToLower() == "memcached")// memcached
                {
                    // If no server setting exists, Split on the empty string gives an array
                    // holding one empty string.
                    _mInstance = new MemCached((ConfigurationManager.AppSettings["__EP_MEMCACHED_SERVERS"] ?? string.Empty).Split(','));
                }
                else // dotnet
                {
                    _mInstance = new DotNetCached();
                }
            }

            return _mInstance;
        }
    }
}
