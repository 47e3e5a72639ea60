using Alvorio.Minonor.Api.MinonorSaas.model;
using Newtonsoft.Json.Linq;

namespace Alvorio.Minonor.Api.MinonorSaas.Base
{
    /// <summary>
    /// One DC action (jyzx.handlecls.DC*Action), made by EnterpriseFactory.getInstance: it turns
    /// the returned JSON into an EnterpriseObject.
    /// </summary>
    public interface IDCEnterprise
    {
        EnterpriseObject getEnterpriseObject(JObject obj, string appSecret, string iv);
    }
}
