/*
 * Exit status that timer2_Tick polls when appVersion is 0: exit "01", or a non-empty pid or tid,
 * aborts the scan.
 */
namespace alnedor.Business.Vo
{
    public class ExitSignStatusVo : HttpBaseModelVo
    {
        public string exitType;

        public string createTime;

        public string pid;

        public string id;

        public string useStatus;

        public string source;
        public string platformCode;

        public string exit;

        public string msg;

        public string tid;
    }
}
