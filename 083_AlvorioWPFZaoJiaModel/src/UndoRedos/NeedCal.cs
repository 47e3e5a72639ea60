namespace Alvorio.WPF.ZaoJia.Model.UndoRedos
{
    public enum ObjType
    {
        /// <summary>
        /// Error is -1 so that valid kinds start at zero and run contiguously up to 24.
        /// </summary>
        Error = -1,
        Summary = 0,
        DailyLabor = 1,
        ChannelAdjustment = 2,
        WorkContent = 3,

        MaterialCalc = 4,
        JjcxList = 5,
        EstimateDetail = 6,

        Qtxm = 7,//其他项目

        Zlje = 8,
        Zygczg = 9,
        Jrg = 10,
        JrgFl = 11,

        Zcbfwf = 12,
        Spxcqz = 13,
        Tsxmzg = 14,
        Cgbgf = 15,
        Jysyf = 16,
        Qtfy = 17,
        RcjHz = 18,
        MaterialList = 19,
        Cetz = 20,
        ZstzItem = 21,
        UnitSummary = 22,
        ConversionInfo = 23,
        CustomTemplate = 24
    }
    public enum Operate
    {
        /// <summary>
        /// Del is -1, so Add rather than Del is the default value zero.
        /// </summary>
        Del = -1,
        Add = 0,
        Change = 1,
        ChangeAll = 2,
        Move = 3
    }
    public enum NeedCal
    {
        /// <summary>
        /// None is -1, leaving ParentAndChild as the zero default.
        /// </summary>
        None = -1,
        ParentAndChild = 0,
        Parent = 1,
        Children = 2
    }
}
