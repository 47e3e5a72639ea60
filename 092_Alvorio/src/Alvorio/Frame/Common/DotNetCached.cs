/*
 * Implements ICacheOperate over HttpRuntime.Cache, lowercasing keys as CacheOperate does, so both
 * classes read and write the same entries. Delete and Set return false on failure instead of
 * throwing, while Get lets exceptions through.
 */
using System;
using System.Web;
using System.Web.Caching;

namespace Alvorio.Frame.Common
{
    /// <summary>
    /// dotnet缓存
    /// </summary>
    public class DotNetCached : ICacheOperate
    {
        /// <summary>
        /// 删除指定键的缓存.
        /// </summary>
        /// <param name="Key">键</param>
        /// <returns>是否成功</returns>
        public bool Delete(string Key)
        {
            // A null key throws at ToLower inside the try, so Delete returns false.
            try
            {
                Key = Key.ToLower();
                if (HttpRuntime.Cache.Get(Key) != null)
                {
                    HttpRuntime.Cache.Remove(Key);
                }

                // Deleting a key that does not exist still counts as success.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Set.
        /// </summary>
        /// <param name="Key">key</param>
        /// <param name="obj">obj</param>
        /// <returns>是否成功</returns>
        public bool Set(string Key, object obj)
        {
            try
            {
                Key = Key.ToLower();
                // A new key is inserted without expiry or dependency; an existing key has its
                // value replaced through the indexer.
                if (HttpRuntime.Cache.Get(Key) == null)
                {
                    HttpRuntime.Cache.Insert(Key, obj);
                }
                else
                {
                    HttpRuntime.Cache[Key] = obj;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Get.
        /// </summary>
        /// <param name="Key">key</param>
        /// <returns>结果</returns>
        public object Get(string Key)
        {
            // There is no try here, so a null key throws to the caller.
            Key = Key.ToLower();
            return HttpRuntime.Cache.Get(Key);
        }
    }
}
