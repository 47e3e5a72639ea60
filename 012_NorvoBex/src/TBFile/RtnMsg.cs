// NorvoBex.TBFile.RtnMsg, declared nowhere: the outcome of a
// scan-code request, written from its callers (095, 061, 081).
namespace NorvoBex.TBFile
{
    public class RtnMsg
    {
        public string RtnCode;
        public string RtnContent;
        public bool IsGood;

        /// <summary>A successful outcome with the service's code and reply.</summary>
        public RtnMsg(string code, string content)
        {
            RtnCode = code;
            RtnContent = content;
            IsGood = true;
        }

        public static RtnMsg Good
        {
            get { return new RtnMsg("", ""); }
        }

        public static RtnMsg Error(string code, string message)
        {
            RtnMsg msg = new RtnMsg(code, message);
            msg.IsGood = false;
            return msg;
        }
    }
}
