/*
 * Carries one request's inputs into ValuesController and its result back out. Which fields are
 * read depends on functionName, and the unused ones keep their defaults.
 */
namespace QingBiao_Core.Controllers
{
    public class ParameterClass
    {
        public string functionName;

        //输入
        public string area;

        public string dbType;
        public string dbConnStr;
        public string zbPath;
        public string tbPath;
        public string kzjPath = null; //五个文件默认路径调整

        public string bdGuid;
        public string dwGuid;
        public string dwName;
        //输入
        public string ztbPath;

        public bool isDelData;
        public bool isImportDe;
        public bool isImportDezc;

        public string fileType;

        public bool isZb;

        public string pdfoutpath;
        public string fmpath;
        public string smpath;
        public string dqInfo;
        public bool needZhdjfx;
        public string[] arrPdfPath;
    }

    public class RetClass
    {
        /// <summary>
        /// 0 on success. CallVm stores 1, 2, -1, -2 or -4 here.
        /// </summary>
        public int ret = 0;
        public string message = "";//错误信息 有可能是多个错误信息整理出来的，所以用字符串
        public string msgex = "";//错误异常信息，但不建议返回异常信息给用户，包括stacktrace
    }
}
