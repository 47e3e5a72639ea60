using System.Diagnostics;
using System.IO;
using TorveRex.Bizlogic.Common;
using Xunit;

namespace TorveRexCore.Tests
{
    public class HelperProtocolTests
    {
        /// <summary>A helper program that answers every task with the given Message and echoes the task name.</summary>
        static string MakeHelper(string dir, int message)
        {
            string exe = Path.Combine(dir, "helper.sh");
            File.WriteAllText(exe, "#!/bin/sh\n" +
                "task=$(sed -n 's/.*\"TaskName\":\"\\([^\"]*\\)\".*/\\1/p' \"$1/log.json\")\n" +
                "printf '{\"Message\":" + message + ",\"Content\":\"%s done\"}' \"$task\" > \"$1/EtbpInfoByObject.json\"\n");
            Process.Start("chmod", "+x " + exe).WaitForExit();
            return exe;
        }

        [Fact]
        public void Task_reply_content_comes_back_and_a_failed_task_carries_the_error_prefix()
        {
            string dir = Db.TempDir();
            MakeHelper(dir, 1);
            var proxy = new ZtbCommonProxy { ZtbToolPath = dir, ZtbToolExeName = "helper.sh" };
            Assert.Equal("CAInit done", proxy.ExecuteZtbTool(new InteraInfo { TaskName = "CAInit", ParamData = "{}" }, 10000));

            string dir2 = Db.TempDir();
            MakeHelper(dir2, 0);
            var failing = new ZtbCommonProxy { ZtbToolPath = dir2, ZtbToolExeName = "helper.sh" };
            string reply = failing.ExecuteZtbTool(new InteraInfo { TaskName = "GetCertInfo", ParamData = "{}" }, 10000);
            Assert.StartsWith(ZtbCommonProxy.ErrorPrefix, reply);
        }

        [Fact]
        public void Missing_helper_program_throws()
        {
            var proxy = new ZtbCommonProxy { ZtbToolPath = Db.TempDir(), ZtbToolExeName = "IxviTo.exe" };
            Assert.Throws<FileNotFoundException>(() => proxy.ExecuteZtbTool(new InteraInfo { TaskName = "CAInit" }, 1000));
        }
    }
}
