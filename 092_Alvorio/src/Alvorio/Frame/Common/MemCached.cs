using Memcached.ClientLibrary;

namespace Alvorio.Frame.Common
{
    /// <summary>
    /// MemCached.
    /// </summary>
    public class MemCached : MemcachedClient, ICacheOperate
    {
        /// <summary>
        /// Initializes a new instance of the MemCached class.
        /// </summary>
        /// <param name="serverlist">serverlist</param>
        public MemCached(string[] serverlist)
        {
            InitPool(serverlist);
        }

        /// <summary>
        /// 初始化pool.
        /// </summary>
        /// <param name="servers">服务器ip</param>
        private void InitPool(string[] servers)
        {
            // The pool is a shared singleton, so every MemCached instance reconfigures and
            // initializes the same pool.
            SockIOPool pool = SockIOPool.GetInstance();
            pool.SetServers(servers);
            // Each server keeps 3 to 5 sockets; connecting may take up to 1 second, and a read or
            // write up to 3 seconds.
            pool.InitConnections = 3;
            pool.MinConnections = 3;
            pool.MaxConnections = 5;
            pool.SocketConnectTimeout = 1000;
            pool.SocketTimeout = 3000;
            pool.MaintenanceSleep = 30;
            // With failover on, a key whose server is down is sent to another server in the list.
            pool.Failover = true;
            pool.Nagle = false;
            pool.Initialize();
        }

        /// <summary>
        /// 删除指定键的缓存.
        /// </summary>
        /// <param name="Key">键</param>
        /// <returns>是否成功</returns>
        bool ICacheOperate.Delete(string Key)
        {
            // Keys pass through unchanged, so case matters here, while the in-memory cache
            // lowercases them.
            return base.Delete(Key);
        }

        /// <summary>
        /// Set.
        /// </summary>
        /// <param name="Key">key</param>
        /// <param name="obj">obj</param>
        /// <returns>是否成功</returns>
        bool ICacheOperate.Set(string Key, object obj)
        {
            return base.Set(Key, obj);
        }

        /// <summary>
        /// Get.
        /// </summary>
        /// <param name="Key">key</param>
        /// <returns>结果</returns>
        object ICacheOperate.Get(string Key)
        {
            return base.Get(Key);
        }
    }
}
