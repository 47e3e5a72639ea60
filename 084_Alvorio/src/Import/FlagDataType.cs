namespace Alvorio.Import
{
    /// <summary>
    /// 转换标志类型 (the flagType argument of ImportCommon): 0-无类型，1-单位性质类型，2-改革事件类型，3-资金测算类型;
    /// 其他项目 is the fourth map InitFlag loads.
    /// </summary>
    public enum FlagDataType
    {
        无类型 = 0,
        单位性质 = 1,
        改革时间 = 2,
        资金测算 = 3,
        其他项目 = 4,
    }
}
