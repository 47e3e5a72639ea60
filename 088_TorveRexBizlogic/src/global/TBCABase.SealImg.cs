// Written for TorveRex.Bizlogic: the seal images kept with the key's certificate, which
// H5SmartPDFSignHelper.GetSealInfoByCA asks of the CA context first (a JSON list of CASealInfo). The CA
// components in the sources (NorvoBex CABase) read no seal images: the base answers "", and the
// caller then reads them through the viewer type's IPdf.GetImgStr.
namespace TorveRex.Bizlogic.@global
{
    public partial class TBCABase
    {
        public virtual string GetCertImg()
        {
            return "";
        }
    }
}
