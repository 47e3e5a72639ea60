/*
 * Static helpers over the ASP.NET HttpRuntime.Cache. Each key is lowercased before use, so "User"
 * and "user" address the same entry; a null key throws NullReferenceException at ToLower.
 */
using System.Web;
using System.Web.Caching;

namespace Alvorio.Frame.Common
{
	/// <summary>
	/// 缓存操作类
	/// </summary>
	public class CacheOperate
	{
		/// <summary>
		/// 判断缓存中是否存在指定的键。
		/// </summary>
		public static bool Cache_Exists(string Key)
		{
            Key = Key.ToLower();
            return !(HttpRuntime.Cache.Get(Key) == null);
        }

        /// <summary>
        /// 删除缓存
        /// </summary>
        /// <param name="Key">键</param>
        public static void Cache_Delete(string Key)
        {
            Key = Key.ToLower();
            if (HttpRuntime.Cache.Get(Key) != null)
            {
                HttpRuntime.Cache.Remove(Key);
            }
        }
        /// <summary>
		/// 往缓存一指定的键值对。
		/// </summary>
		/// <param name="Key">键</param>
		/// <param name="obj">值</param>
        public static void Cache_Add(string Key, object obj)
        {
            Key = Key.ToLower();
            if (HttpRuntime.Cache.Get(Key) == null)
            {
                // A new key is stored with no expiration, no dependency and no callback.
                HttpRuntime.Cache.Insert(Key, obj);
            }
            else
            {
                // Assigning through the indexer replaces the whole entry with default settings, so
                // any options set at the first insert are not kept.
                HttpRuntime.Cache[Key] = obj;
            }
		}
		/// <summary>
		/// 往缓存一指定的键值对。
		/// </summary>
		/// <param name="Key">键</param>
		/// <param name="obj">值</param>
		/// <param name="dep">缓存文件依赖</param>
		/// <param name="callBack">移除回调</param>
        public static void Cache_Add(string Key, object obj, CacheDependency dep, CacheItemRemovedCallback callBack)
        {
            Key = Key.ToLower();
            if (HttpRuntime.Cache.Get(Key) == null)
            {
                // With High priority and no absolute or sliding expiry, the entry leaves the cache
                // only on a dependency change, an explicit removal or memory pressure; callBack
                // runs when it leaves.
                HttpRuntime.Cache.Insert(Key, obj, dep, System.Web.Caching.Cache.NoAbsoluteExpiration, System.Web.Caching.Cache.NoSlidingExpiration,
                    System.Web.Caching.CacheItemPriority.High, callBack);
            }
            else
            {
                // For a key that already exists, dep, callBack and the High priority are ignored
                // and only the value is replaced.
                HttpRuntime.Cache[Key] = obj;
            }
        }
        /// <summary>
		/// 获取缓存文件
		/// </summary>
		/// <param name="Key">键</param>
		/// <returns>缓存值</returns>
        public static object Cache_Get(string Key)
        {
            Key = Key.ToLower();
            return HttpRuntime.Cache.Get(Key);
        }
	}
}
