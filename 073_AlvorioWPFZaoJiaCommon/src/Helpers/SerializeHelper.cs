using System.Web.Script.Serialization;

namespace Alvorio.WPF.ZaoJia.Common.Helpers
{
    /// <summary>
    /// JSON text for the objects MmfHelper passes through shared memory.
    /// </summary>
    public static class SerializeHelper
    {
        public static string SerializeToString(object obj)
        {
            return new JavaScriptSerializer().Serialize(obj);
        }

        public static object DeserializeFromString(string json)
        {
            return new JavaScriptSerializer().DeserializeObject(json);
        }
    }
}
