// Written for TorveRex.Bizlogic: the function codes a check or tool form passes as FuncCode
// (login parameters, licence module of the function). Constant strings, each its own name, so both
// FunctionCode.X and FunctionCode.X.ToString() give the code.
namespace TorveRex.Bizlogic.@global
{
    public class FunctionCode
    {
        public const string Common = "Common";
        public const string K2 = "K2";
        public const string BiaoShu = "BiaoShu";
        public const string BS_CHECK = "BS_CHECK";
        public const string BSBIDDERSCLAUSEANALYSIS = "BSBIDDERSCLAUSEANALYSIS";
        public const string MNCalScore = "MNCalScore";
        public const string AnalysisFile = "AnalysisFile";
        public const string zbwjck = "zbwjck";
        public const string 清单审核 = "清单审核";
        public const string 经济参数采集 = "经济参数采集";
    }

    /// <summary>Certificate condition a function asks at login (LoginParams.EffectiveType, as its number).</summary>
    public enum EffectiveType
    {
        /// <summary>The certificate must be valid on the server (081's check form sets "1" for it).</summary>
        后台证书有效 = 1
    }
}
