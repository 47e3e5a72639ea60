// Names this part gives the model's classes, joined to them (no copies).
// The bill row: this part names 083's CostItem3 (the row 077's CloudFunction and ICalculate take) AssessmentRecord.
global using AssessmentRecord = Alvorio.WPF.ZaoJia.Model.CostItem3;
// The general-contractor service fee row (总承包服务费), 083's ZaoJia_GC_Zcbfwf, which its print row Zcbfwf_Print tags.
global using GcCostService = Alvorio.WPF.ZaoJia.Model.ZaoJia_GC_Zcbfwf;
