// Names this part gives the model's classes, joined to them (no copies).
// The bill row: this part names 083's CostItem3 (the row 077's CloudFunction and ICalculate take) AssessmentRecord.
global using AssessmentRecord = Alvorio.WPF.ZaoJia.Model.CostItem3;
// The general-contractor service fee row (总承包服务费), 083's ZaoJia_GC_Zcbfwf, which its print row Zcbfwf_Print tags.
global using GcCostService = Alvorio.WPF.ZaoJia.Model.ZaoJia_GC_Zcbfwf;
// The view model a charge-adjustment ribbon item opens: 046's IRibbonViewModel (IRibbonItem_Gzycz.ViewModel).
global using IInitGzycz = Alvorio.WPF.ZaoJia.Core.IRibbonViewModel;
// The resource-summary row (人材机汇总) the calculators take: 083's ResourceSummary, the row 077's
// CalculateBase.CalDjtc/CalCbfJcf/CeTzChange take (083's CostSummary is the cost-index lists, another thing).
global using GcRecordSummary = Alvorio.WPF.ZaoJia.Model.ResourceSummary;
// The cost line PrintData_Hun's ModelComparer compares: 083's CostItem, the cost row (chosen; nothing else names it).
global using CostLine = Alvorio.WPF.ZaoJia.Model.CostItem;
// The fee-standard row (取费标准): 083's ZaoJia_GC_Qfblb (Data_Gchz.gDicQfbl).
global using QuoteGroup = Alvorio.WPF.ZaoJia.Model.ZaoJia_GC_Qfblb;
// The other-items row (其他项目) whose print model Qtxm_Print lists its items and parent as: 083's ZaoJia_GC_Qtxm.
global using EntryRecord = Alvorio.WPF.ZaoJia.Model.ZaoJia_GC_Qtxm;
// The bill's composite-price row (综合单价) a pricing window's node QdZhysNode stands for: 083's ZaoJia_GC_Zhys.
global using ZhysTransaction = Alvorio.WPF.ZaoJia.Model.ZaoJia_GC_Zhys;
// The bid-material tables ZbclFunctions_Hun numbers: provisional-price materials (暂估价材料, 083's ZaoJia_GC_Zgjclb),
// price-difference materials (差额调整, ZaoJia_GC_Cetzb) and index-adjusted materials (指数调整, ZaoJia_GC_Zstzb).
global using GcMaterialList = Alvorio.WPF.ZaoJia.Model.ZaoJia_GC_Zgjclb;
global using MeasureItem = Alvorio.WPF.ZaoJia.Model.ZaoJia_GC_Cetzb;
global using TemporaryItem = Alvorio.WPF.ZaoJia.Model.ZaoJia_GC_Zstzb;
// The specialty (专业类别) and norm-specialty (定额专业类别) a unit's information grid (ZaoJia_Gc_Dwxx) shows:
// 083's EnumZYLB, the program's 项目类别/专业类别.
global using CostCategory = Alvorio.WPF.ZaoJia.Model.EnumZYLB;
global using EnumDeZylb = Alvorio.WPF.ZaoJia.Model.EnumZYLB;
// The installation-fee item (安装费用) the charge dialogs list: 046's ItemViewModel (AzfyViewModel's steps take it).
global using ZaoJia_Azfy = Alvorio.WPF.ZaoJia.Gzycz.ViewModels.ItemViewModel;
// The pricing-procedure list (计价程序) of a unit work whose fee rates JjcxFunctions_Hun sets: 083's ZaoJia_GC_JjcxList.
global using GcInquiryList = Alvorio.WPF.ZaoJia.Model.ZaoJia_GC_JjcxList;
