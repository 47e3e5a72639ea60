// The bill row: this part names 083's CostItem3 (the row 077's CloudFunction and ICalculate take) AssessmentRecord.
global using AssessmentRecord = Alvorio.WPF.ZaoJia.Model.CostItem3;
