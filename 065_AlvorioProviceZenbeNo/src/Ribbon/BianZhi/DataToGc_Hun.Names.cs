// Names the import step DataToGc_Hun uses, joined to the model's classes (no copies).
// The bill's resource row (清单人材机) of a bill row's ListQdRcj: 083's ResourceListItem, the row of the unit's gDicQdRcj.
global using GcRecordEntry = Alvorio.WPF.ZaoJia.Model.ResourceListItem;
