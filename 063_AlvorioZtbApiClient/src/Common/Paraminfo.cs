using Newtonsoft.Json;

namespace Alvorio.ZtbMis.Bizlogic.Common
{
    /// <summary>
    /// Request body wrapper used by HttpUtil4Api.DoHttp: the already serialized parameters travel
    /// as the value of "params". It stands in the namespace HttpUtil4Api's using names
    /// (that of 011, which holds no such class), in this project because 011 is not built.
    /// </summary>
    public class Paraminfo<T>
    {
        public Paraminfo(T @params)
        {
            this.@params = @params;
        }

        [JsonProperty("params")]
        public T @params { get; set; }
    }
}
