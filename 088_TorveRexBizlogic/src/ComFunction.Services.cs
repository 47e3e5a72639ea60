// Written for TorveRex.Bizlogic: ComFunction members the helpers call for web-service work
// (088 ZiLiaoHelper), written from their callers.
using static TorveRex.Bizlogic.Entities.CommonStructs;

namespace TorveRex.Bizlogic
{
    public partial class ComFunction
    {
        /// <summary>Calls the web-service method the parameters name (wsdl, typeName, methodName, parameters).</summary>
        public static object InvokeWebServiceByParams(WebServiceParams webServiceParams)
        {
            return InvokeWebService(webServiceParams.wsdl, webServiceParams.typeName, webServiceParams.methodName, webServiceParams.parameters);
        }
    }
}
