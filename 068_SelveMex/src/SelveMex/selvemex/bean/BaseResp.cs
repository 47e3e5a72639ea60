namespace SelveMex.selvemex.bean
{
    /// <summary>
    /// Reply of an action: a status code (0 = success) with its message, and the result.
    /// </summary>
    public class BaseResp
    {
        public int code;
        public string msg;
        public object result;

        public static BaseResp returnSuccess(object result)
        {
            return new BaseResp { code = 0, msg = "success", result = result };
        }

        public static BaseResp returnError(string msg)
        {
            return new BaseResp { code = 1, msg = msg };
        }
    }
}
