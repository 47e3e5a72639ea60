/*
 * Declares the command, edit, refresh and mode codes used for project data; each enum is a plain
 * value set, not bit flags.
 */
namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
    /// <summary>
    /// Starts at 1, so the default value 0 names no command.
    /// </summary>
    public enum CmdFlag
    {
        Add = 1,
        Del = 2,
        Edit = 3,
        JiaDel = 4,
        EditBh = 5,
    }

    /// <summary>
    /// NeedEditSl is zero, so an unset field of this type means editing is needed.
    /// </summary>
    public enum EnumAfterOp_EditSl
    {
        NeedEditSl = 0,
        NotNeedEditSl = 1,
    }

    /// <summary>
    /// Same rule: default(EnumAfterOp_Invalidate) is NeedInvalidateDezc.
    /// </summary>
    public enum EnumAfterOp_Invalidate
    {
        NeedInvalidateDezc = 0,
        NotNeedInvalidateDezc = 1,
    }

    public enum EnumDezcColumn
    {
        Mc = 0,
        Gg = 1,
    }

    public enum EnumFindXxSwitch
    {
        QdTab = 0,
        DeTab = 1,
        RcjTab = 2,
        PbTab = 3,
        MyClkTab = 4,
        YRcjTab = 5,
    }

    public enum EnumFtzc
    {
        NotFtzc = 0,
        Ftzc = 1,
    }

    public enum EnumFzShow
    {
        tabItemBz = 1,
        tabItemMbgj = 2,
        tabItemPb = 3,
        tabItemHuansuan = 4,
        tabItemDjzc = 5,
        tabItemJjcx = 6,
        tabItemGcl = 7,
        tabItemTzGznr = 8,
        tabItemQdZy = 9,
        tabItemCgf = 10,
        tabItemDegznr = 11,
        tabItemJsSh = 12,
        tabItemBzhs = 13,
        tabItemAzfy = 14,
        tabItemGlBnQd = 15,
        tabItemCzysmx = 16,
        tabHtInfo = 17,
    }

    /// <summary>
    /// Values are declared out of numeric order (MbMode 2, GjMode 1), and zero names no mode.
    /// </summary>
    public enum EnumMbGj
    {
        MbMode = 2,
        GjMode = 1,
    }

    public enum EnumThOrFs
    {
        ThFlag = 0,
        FsFlag = 1,
    }

    public enum EnumTz
    {
        DjTz = 0,
        HjTz = 1,
    }

    public enum EnumUnReRefreshFz
    {
        Bz = 1,
        MgGj = 2,
        Jjcx = 3,
        Glsj = 4,
        Dezc = 5,
    }

    public enum GjDealAllCondition
    {
        DefaultValue = 0,
        DelGj = 1,
        DelHbGj = 2,
        AddGj = 3,
    }

    /// <summary>
    /// Runs from 1 to 14 with no zero member.
    /// </summary>
    public enum HsFlag
    {
        Insert = 1,
        Add = 2,
        Del = 3,
        EditBh = 4,
        EditMc = 5,
        EditGg = 6,
        EditDw = 7,
        EditDej = 8,
        EditSl = 9,
        EditRcjLbMx = 10,
        Sl_De = 11,
        EditXxj = 12,
        EditXxjHs = 13,
        EditTzxs = 14,
    }

    public enum MbDealAllCondition
    {
        DefaultValue = 0,
        DelMb = 1,
        DelHbMb = 2,
        AddMb = 3,
        /// <summary>
        /// Combined cases have their own values rather than OR-ed bits: AddMb|DelMb is 3|1=3, which
        /// reads back as AddMb, so 4 and 5 must be used.
        /// </summary>
        AddMbAndDelMb = 4,
        AddMbAndDelHbMb = 5,
    }
}
