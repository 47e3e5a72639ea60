using Alvorio.ZTB.QingBiao.Common;

namespace Alvorio.ZTB.QingBiao.DQImplementation._295
{
    /// <summary>
    /// 新疆 公路
    /// </summary>
    [AreaIdent("295", "", "", "1", "", "")]
    class RalviLinGL295 : QDCommon
    {
    }
}
