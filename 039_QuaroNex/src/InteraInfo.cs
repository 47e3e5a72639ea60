/*
 * Holds one message passed between processes as JSON: the task to run and its JSON parameters on
 * the way in, and a numeric status with result content on the way out.
 */
namespace QuaroNex
{
    public class InteraInfo
    {
        private int message;
        private string taskName;
        private string paramData;
        private string logFilePath;
        private string content;
        public int Message { get => message; set => message = value; }
        public string TaskName { get => taskName; set => taskName = value; }
        public string ParamData { get => paramData; set => paramData = value; }
        public string LogFilePath { get => logFilePath; set => logFilePath = value; }
        public string Content { get => content; set => content = value; }
    }
}
