/*
 * Area 119 registration through AreaIdent that adds nothing to QDCommon, so every check and
 * conversion uses inherited behaviour.
 */
using Alvorio.ZTB.QingBiao.Hashtable;
using Alvorio.ZTB.QingBiao.Common;
using Alvorio.ZTB.QingBiao.Json;
using System.Xml.XPath;
using Alvorio.ZTB.QingBiao;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

namespace Alvorio.ZTB.QingBiao.DQImplementation._119
{
    [AreaIdent("119", "", "", "1", "", "")]
    class AnHuiFJ119Imp : QDCommon
    {
    }
}
