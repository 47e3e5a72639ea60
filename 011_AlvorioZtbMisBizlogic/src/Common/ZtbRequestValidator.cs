/*
 * Request validator that passes every value to the built-in RequestValidator check and returns its
 * verdict and failure index unchanged.
 */
using System.Web;
using System.Web.Util;

namespace Alvorio.ZtbMis.Bizlogic.Common
{
    /// <summary>
    /// 默认校验
    /// </summary>
    public class ZtbRequestValidator : RequestValidator
    {
        protected override bool IsValidRequestString(HttpContext context, string value, RequestValidationSource requestValidationSource, string collectionKey, out int validationFailureIndex)
        {
            return base.IsValidRequestString(context, value, requestValidationSource, collectionKey, out validationFailureIndex);
        }
    }
}
