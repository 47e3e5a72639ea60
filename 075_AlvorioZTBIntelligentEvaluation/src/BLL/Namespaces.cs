// Namespace CalcParameterKey.cs imports (a using line) but of which no type is in the repo.
namespace Alvorio.ZTBIntelligentEvaluation.BLL.XmlEntity { }
