/*
 * Groups named string fields, two string arrays and a list of strings into one object, with no
 * behaviour of its own.
 */
using System.Collections.Generic;
namespace TorveRex.UI.TechCheck
{
    public class AnBiaoJson
    {
        public string XiaQuCode;
        public string MethodName;
        public string[] filePath;
        public string file;
        public string anbiaoFormatPath;
        public string DQArea;
        public string resultPath;
        public string DanWeiName;
        public List<string> DanWeiNameLst;
        public string[] pdfPath;
    }
}
