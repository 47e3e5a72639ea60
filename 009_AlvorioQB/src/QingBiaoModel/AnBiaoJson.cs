/*
 * Plain data holder with public fields only and no behaviour; filePath and CheckedPoint are string
 * arrays, the rest single strings, and all stay null until assigned.
 */
namespace Alvorio.QB.QingBiaoModel
{
    using System.Runtime.CompilerServices;

    public class AnBiaoJson
    {
        public string XiaQuCode;
        public string MethodName;
        public string[] filePath;
        public string file;
        public string anbiaoFormatPath;
        public string DQArea;
        public string DanWeiName;
        public string[] CheckedPoint;
        public string OrderNumType;
    }
}
