// Own code written for the build: the web API client 077's WelrimexViewModel calls (namespaces BriraLin.GclZaojiaAPI*,
// which no part holds), written from that caller. The maker's data server is not rebuilt: ZjBaseApi/ZjV2Api are plain
// stand-ins that get no reply (no records, no import result), so the import's own "nothing to do" paths run.
// JsonSerializerUtils does its work through Newtonsoft.Json.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BriraLin.GclZaojiaAPI.Utils
{
    public static class JsonSerializerUtils
    {
        public static string ObjectToJson(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static T JsonToObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}

namespace BriraLin.GclZaojiaAPIV2.Model
{
    /// <summary>A reply of the data server: its payload.</summary>
    public class ApiResultModel
    {
        public object data { get; set; }
    }

    /// <summary>A record the server returns from an import: the record (FBID) and its inspector (JCRY).</summary>
    public class DynamicBpModel
    {
        public string FBID { get; set; }
        public string JCRY { get; set; }
    }

    /// <summary>One element record of a project file.</summary>
    public class MetaDataModel
    {
        public string Element_Type_Name { get; set; }
    }

    /// <summary>A project file's element records, and the same as the JSON text the import sends.</summary>
    public class MetaDataResult
    {
        public List<MetaDataModel> MetaDatas { get; set; }
        public string Data { get; set; }
    }

    /// <summary>The raw reply of a call.</summary>
    public class ApiReply
    {
        public string Data { get; set; }
    }
}

namespace BriraLin.GclZaojiaAPIV2
{
    using BriraLin.GclZaojiaAPIV2.Model;

    /// <summary>Stand-in for the data server's import calls: no reply.</summary>
    public class VueApis
    {
        public void ImportDataZbEco()
        {
        }

        public ApiReply importEco(string source, string data, string unitName, string kind)
        {
            return null;
        }

        public void sendDataPermission(string unitName, string recordId, string kind, string inspector)
        {
        }
    }

    public static class ZjBaseApi
    {
        public static VueApis vueApis { get; } = new VueApis();
    }

    /// <summary>Stand-in for the data server's project-file service: it gives no records.</summary>
    public static class ZjV2Api
    {
        public static MetaDataResult GET_TB_XM_MetaDateByWELRIMEX_v2(string file)
        {
            return new MetaDataResult();
        }
    }

    /// <summary>The signed-in engineer.</summary>
    public static class ModWh
    {
        /// <summary>The user this program runs as (chosen: no sign-in service here).</summary>
        public static string GetEngineerName()
        {
            return Environment.UserName;
        }
    }
}
