namespace SelveMex.selvemex.bean
{
    /// <summary>
    /// One action call: the action name and its request, a JSON object that each action reads with
    /// JsonConvert.DeserializeObject&lt;XxxReq&gt;(request.ToString()).
    /// </summary>
    public class BaseReq
    {
        public string action;
        public object request;
    }
}
