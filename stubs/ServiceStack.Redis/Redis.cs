// Stands in for ServiceStack.Redis (IRedisClientsManager, PooledRedisClientManager, IRedisClient and
// its AcquireLock): a distributed lock by name. With no Redis server here, the lock is held inside
// this process (one lock per name, waited for up to the timeout), which is what the callers need
// from it on a single server.
using System;
using System.Collections.Generic;
using System.Threading;

namespace ServiceStack.Redis
{
    public interface IRedisClientsManager : IDisposable
    {
        IRedisClient GetClient();
    }

    public interface IRedisClient : IDisposable
    {
        IDisposable AcquireLock(string key, TimeSpan timeOut);
    }

    public class PooledRedisClientManager : IRedisClientsManager
    {
        public PooledRedisClientManager(params string[] readWriteHosts)
        {
        }

        public IRedisClient GetClient()
        {
            return new RedisClient();
        }

        public void Dispose()
        {
        }
    }

    public class RedisClient : IRedisClient
    {
        private static readonly Dictionary<string, object> Locks = new Dictionary<string, object>();

        public IDisposable AcquireLock(string key, TimeSpan timeOut)
        {
            object gate;
            lock (Locks)
            {
                if (!Locks.TryGetValue(key, out gate))
                    Locks[key] = gate = new object();
            }
            if (!Monitor.TryEnter(gate, timeOut))
                throw new TimeoutException("Exceeded timeout of " + timeOut);
            return new Releaser(gate);
        }

        public void Dispose()
        {
        }

        private sealed class Releaser : IDisposable
        {
            private object gate;

            public Releaser(object gate)
            {
                this.gate = gate;
            }

            public void Dispose()
            {
                if (gate != null) { Monitor.Exit(gate); gate = null; }
            }
        }
    }
}
