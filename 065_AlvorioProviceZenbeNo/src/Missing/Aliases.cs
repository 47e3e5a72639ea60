// Names this part gives the model's classes, joined to them (no copies).
// The bill row: this part names 083's CostItem3 (the row 077's CloudFunction and ICalculate take) AssessmentRecord.
global using AssessmentRecord = Alvorio.WPF.ZaoJia.Model.CostItem3;
// The general-contractor service fee row (总承包服务费), 083's ZaoJia_GC_Zcbfwf, which its print row Zcbfwf_Print tags.
global using GcCostService = Alvorio.WPF.ZaoJia.Model.ZaoJia_GC_Zcbfwf;
// The view model a charge-adjustment ribbon item opens: 046's IRibbonViewModel (IRibbonItem_Gzycz.ViewModel).
global using IInitGzycz = Alvorio.WPF.ZaoJia.Core.IRibbonViewModel;
// The resource-summary row (人材机汇总) the calculators take: 083's CostSummary (077's CalculateBase.CalDjtc…).
global using GcRecordSummary = Alvorio.WPF.ZaoJia.Model.CostSummary;
// The fee-standard row (取费标准): 083's ZaoJia_GC_Qfblb (Data_Gchz.gDicQfbl).
global using QuoteGroup = Alvorio.WPF.ZaoJia.Model.ZaoJia_GC_Qfblb;
