// 043's report writers name the unit-project record ReportData (DataBaseInterFace.Model.ReportData in the newer model):
// the same record as 091's Dwgc (Bh, Mc, Lb, DicData, Zzj, Children, ListFbfx/ListCsxm/ListQtxm/ListQtxmEx/ListDwhz/
// ListGfsj/ListJjcx/ListRcjhzMx), which is what XmData.gGcList holds and 079's writers take. Joined by this alias.
// Files in namespace Alvorio.CreatePdf still find 079's own ReportData class (ReportData.cs) first.
global using ReportData = DataBaseInterFace.Model.Dwgc;

// The renamed writers (PdfReports/ReportPdfWriter*.cs) name the same unit record ProjectData as well, and name
// ReportDefinition and PdfDocumentContext (UhD7nMWKUL1bYE1eVg, Nr7Mws4G36gabSCEvn) without importing their namespaces
// in most pieces.
global using ProjectData = DataBaseInterFace.Model.Dwgc;
global using UhD7nMWKUL1bYE1eVg;
global using Nr7Mws4G36gabSCEvn;
