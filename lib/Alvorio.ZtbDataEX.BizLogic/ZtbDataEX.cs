// Own code no part holds (the data-exchange business library), written from 011's calls: this
// platform's registration (ZHGL_PlatformReg, the row with IsSelf = '1') and the shared Redis client.
using System;
using System.Configuration;
using System.Data;
using Alvorio.ZtbDataEX.BizLogic.Entity;
using ServiceStack.Redis;

namespace Alvorio.ZtbDataEX.BizLogic.Entity
{
    /// <summary>A registered trading platform.</summary>
    public class ZHGL_PlatformReg
    {
        public string PlatformCode = "";
        public string PlatformName = "";
        public string PlatformType = "";
    }
}

namespace Alvorio.ZtbDataEX.BizLogic
{
    public class SingletonContext
    {
        private static readonly SingletonContext instance = new SingletonContext();

        public static SingletonContext Instance { get { return instance; } }

        /// <summary>This platform's registration, read on each call; null when none is registered.</summary>
        public ZHGL_PlatformReg CurrentPlateInfo
        {
            get
            {
                DataView dv = Alvorio.MisBizLogic2.DB.ExecuteDataView("SELECT PlatformCode,PlatformName,PlatformType FROM ZHGL_PlatformReg WHERE IsSelf = '1'");
                if (dv.Count == 0) return null;
                return new ZHGL_PlatformReg
                {
                    PlatformCode = Convert.ToString(dv[0]["PlatformCode"]),
                    PlatformName = Convert.ToString(dv[0]["PlatformName"]),
                    PlatformType = Convert.ToString(dv[0]["PlatformType"])
                };
            }
        }
    }

    /// <summary>The Redis servers of appSettings "RedisHosts" (comma separated); unused when not set.</summary>
    public class RedisHelper
    {
        private static readonly string hosts = ConfigurationManager.AppSettings["RedisHosts"];
        private static IRedisClientsManager manager;

        public static bool IsUsingRedis
        {
            get { return !string.IsNullOrEmpty(hosts); }
        }

        public static IRedisClientsManager clientManager
        {
            get
            {
                if (manager == null)
                    manager = new PooledRedisClientManager(hosts.Split(','));
                return manager;
            }
        }
    }
}

namespace Alvorio.ZtbDataEX.BizLogic
{
    /// <summary>What a meeting room is booked for (MTR_UseTime.UseType: opening/evaluation 3, self-review opening 6).</summary>
    public enum MeetingRoomUsage
    {
        开评标 = 3,
        自审开标 = 6
    }

    /// <summary>Whether a meeting room is a remote one (MTR_MeetingRooms.isYuanCheng).</summary>
    public enum mrIsYuanCheng
    {
        否 = 0,
        是 = 1
    }
}
