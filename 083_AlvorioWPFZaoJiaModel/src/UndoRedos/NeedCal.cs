/*
 * Declares three integer-coded enums: ObjType for the kind of object a record refers to, Operate
 * for the edit performed, and NeedCal for how far a recalculation reaches. ObjType and NeedCal
 * give -1 to Error and None, while Operate gives -1 to Del.
 */
namespace Alvorio.WPF.ZaoJia.Model.UndoRedos
{
    public enum ObjType
    {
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
        CustomTemplate = 24,
        // Kinds the undo records name (UnReDataEx.GetType, UndoRedoData).
        ZaoJia_Project = 25,
        ZaoJia_GC = 26,
        ZaoJia_GC_Sgfa = 27,
        ZaoJia_GC_Jjcx = 28,
        ZaoJia_GC_Zhys = 29,
        ZaoJia_Property = 30,
        Unknown = 31,
        None = 32
    }
    public enum Operate
    {
        Del = -1,
        Add = 0,
        Change = 1,
        ChangeAll = 2,
        Move = 3,
        // Names the undo records use: the same operations as Add/Del/Change, and the other edits.
        New = Add,
        Insert = Add,
        Delete = Del,
        Edit = Change,
        Update = Change,
        /// <summary>
        /// Cut continues at 4, after Move, so none of the later operations collides with an earlier
        /// value.
        /// </summary>
        Cut = 4,
        Indent = 5,
        Copy = 6,
        Alone = 7,
        Hide = 8
    }
    public enum NeedCal
    {
        None = -1,
        ParentAndChild = 0,
        Parent = 1,
        Children = 2,
        // The recalculation a replayed record asks for (UnReDataEx.Undo/Redo).
        NotNeed = 3,
        NeedJjcx = 4,
        NeedGc = 5,
        NeedProject = 6,
        NeedHandle = 7
    }
}
