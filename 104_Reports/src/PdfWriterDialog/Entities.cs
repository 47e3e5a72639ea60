// Row entities the section writers fill from the bid database and read back; no part holds them.
// Fields as their callers use them (DwgcPdfReportWriter, StatementBuilder).
namespace PdfWriterDialog
{
    /// <summary>A unit-project tree row: its id, its parent (TreeID), status and title.</summary>
    public class Entity_Dwgc
    {
        public string ID;
        public string TreeID;
        public string bStatus;
        public string Title;
    }

    /// <summary>A quota (定额) row under a bill item: code, name, unit, quantity and its labour/material/machine costs.</summary>
    public class Entity_De
    {
        public string bFlag;
        public string Code;
        public string Name;
        public string Unit;
        public decimal Number;
        public decimal Rgf_C;
        public decimal Clf_C;
        public decimal Jxf_C;
    }

    /// <summary>A material (材料) row under a bill item: code, name, unit, used quantity and prices.</summary>
    public class Entity_Clb
    {
        public string TreeID;
        public string bFlag;
        public string Code;
        public string jcName;
        public string jcUnit;
        public decimal Number_xh;
        public decimal Price_S;
        public decimal Price_notax_sc;
    }
}

namespace AFJGgoDSjSS5XMVhe4
{
    /// <summary>An "other items" (其他项目明细) row: id, parent, title, code, unit, quantity, rate and result, as the writer fills it.</summary>
    public class Entity_Qtmx
    {
        public string ID;
        public string TreeID;
        public string Title;
        public string Code;
        public string Unit;
        public decimal Number;
        public decimal dRate;
        public decimal dResult;
    }
}

namespace GALVEVAN.TB
{
    /// <summary>A quota item of the bill-detail writer: its code and its quantity ratios (数量占比), one per occurrence.</summary>
    public class QuantityItem
    {
        public string Code;
        public System.Collections.Generic.List<decimal> Ratios = new System.Collections.Generic.List<decimal>();
    }
}
