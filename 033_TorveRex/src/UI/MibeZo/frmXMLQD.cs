// The area's bill form class, of which the first commit uses only the static
// DecodeJxzqQD (CheckBSForm, for the bills of template JXFJSG_HLDJ before the bill check). Written from
// that caller and from 033's BiaoShuManage.DecodeJxzqToPlainXml, which hands this template's bill on as
// plain XML: the bill file is copied the same way and the copy's path returned.
using System.IO;
using TorveRex.Bizlogic.@global;

namespace TorveRex.UI.MibeZo
{
    public static class frmXMLQD
    {
        /// <summary>The JXFJSG_HLDJ bill at qdFile as a plain XML file ("" when there is no content).</summary>
        public static string DecodeJxzqQD(string qdFile, TBContext context)
        {
            return ((TorveRex.Bizlogic.限额.BiaoShuManage)context.BiaoShuManage).DecodeJxzqToPlainXml(File.ReadAllBytes(qdFile));
        }
    }
}
