/*
 * Assigns each flush kind an explicit integer code. Declares the Functions contract, whose DoFlush
 * takes an undo record, a tab index and a list of FlushType values, so one call can request
 * several kinds at once. DoUnDo and DoReDo report their outcome as a bool.
 */
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model.UndoRedos
{
    public enum FlushType
    {
        /// <summary>
        /// None takes the implicit value 0, which is below every numbered kind.
        /// </summary>
        None,
        Estimate = 10,//基价测算
        EstimateDetail = 11,
        JjcxFltz = 12,
        JjcxEditFl = 13,

        Summary = 50,
        ZhysQdMove = 51,
        EnumUnReRefreshFz_Bz=80,//刷新
        EnumUnReRefreshFz_Jjcx = 81,//基价测算
        EnumUnReRefreshFz_MgGj = 82,//每公估价
        EnumUnReRefreshFz_Dezc = 83,//定额支出
        EnumUnReRefreshFz_Bzhs = 84,//标准换算
        EnumUnReRefreshFz_Qdtz = 85,//清单调整
        EnumUnReRefreshFz_Degznr = 86,//定额工作内容
        EnumUnReRefreshFz_ShowDezc = 87,//显示定额支出
        ProjectItems = 100,
        /// <summary>
        /// From 150 the codes rise in steps of three, up to Qtfy at 180.
        /// </summary>
        OtherItems = 150,
        Zlje = 153,

        Zygczg = 156,
        Tsxmzg = 159,
        Jrg = 162,

        Zcbfwf = 165,
        Spxcqz = 168,

        SpxcqzQt = 171,

        Cgbgf = 174,
        Jysyf = 177,

        Qtfy = 180,

        Rcjhz = 200,//人材机小计，上述分栏合计
        Rcjhz_1 = 201,
        Rcjhz_2 = 202,
        Rcjhz_3 = 203,
        Rcjhz_4 = 204,
        Rcjhz_5 = 205,
        Rcjhz_6 = 206,
        Rcjhz_7 = 207,
        Rcjhz_8 = 208,
        //刷新所有
        ProjectTotal = 250
    }
    public interface Functions
    {
        bool DoUnDo(UnReDataEx data);
        bool DoReDo(UnReDataEx data);
        void DoFlush(UnReDataEx obj, int tabindex, List<FlushType> ft);

    }
}
