// Written for TorveRex.Bizlogic: AdvanceTBGlobalInfo.SoftProductName, the folder beside the
// program that holds the advanced edition's user files (ProLoginHelper keeps the chosen company in
// <program folder>\<SoftProductName>\zzzzzl.rdx): the installed area's folder, as the area plug-ins.
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.EntityPro
{
    public static partial class AdvanceTBGlobalInfo
    {
        public static string SoftProductName
        {
            get { return BasicDB.Instance.SoftWareArea; }
        }
    }
}
