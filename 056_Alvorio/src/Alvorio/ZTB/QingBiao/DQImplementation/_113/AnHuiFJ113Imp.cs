/*
 * Area 113 registration through AreaIdent that adds nothing to QDCommon, so every check and
 * conversion uses inherited behaviour.
 */
using Alvorio.ZTB.QingBiao.Hashtable;
using Alvorio.ZTB.QingBiao.Common;
using Alvorio.ZTB.QingBiao.Json;
using System.Xml.XPath;
using Alvorio.ZTB.QingBiao;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

namespace Alvorio.ZTB.QingBiao.DQImplementation._113
{
    [AreaIdent("113", "", "", "1", "", "")]
    class AnHuiFJ113Imp : QDCommon
    {
    }
}
