using System.Collections.Generic;
using SelveMex.selvemex.bean;

namespace SelveMex.selvemex.actions
{
    /// <summary>
    /// Base of the action classes: init gets the action context, success wraps a result.
    /// </summary>
    public abstract class BaseActions
    {
        public abstract void init(Dictionary<string, object> actionContext);

        protected BaseResp success(object result)
        {
            return BaseResp.returnSuccess(result);
        }
    }
}
