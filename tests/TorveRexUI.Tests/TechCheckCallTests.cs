using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.UI.TechCheck;
using Xunit;

namespace TorveRexUI.Tests
{
    /// <summary>Plays the technical-bid checker library: CheckTechForm loads it by file name and calls
    /// Check(string) with the AnBiaoJson payload.</summary>
    public class FakeTechChecker
    {
        public string Check(string json)
        {
            JObject o = JObject.Parse(json);
            if ((string)o["MethodName"] == "GetResultToModel")
            {
                return "{\"anbiaoformat\":{\"sites\":[]}}";
            }
            return "checked:" + (string)o["MethodName"] + ":" + ((JArray)o["filePath"]).Count
                + ":" + (string)o["XiaQuCode"] + ":" + (string)o["anbiaoFormatPath"];
        }
    }

    public class TechCheckCallTests
    {
        // ReflectionFunction joins AppDomain.BaseDirectory and the file name as they are; under the test
        // host the base directory has no closing separator (on Windows it has one), so it is added here.
        private static readonly string ThisDll =
            (AppDomain.CurrentDomain.BaseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()) ? "" : Path.DirectorySeparatorChar.ToString())
            + Path.GetFileName(typeof(FakeTechChecker).Assembly.Location);

        [Fact]
        public void CheckerReceivesThePayloadUnderItsFieldNamesAndItsAnswerIsReturned()
        {
            string param = JSONHelper.JsonSerializer(new AnBiaoJson
            {
                MethodName = "CheckFormat",
                XiaQuCode = "320100",
                DQArea = "320100",
                filePath = new[] { "a.docx", "b.docx" },
                anbiaoFormatPath = "FBTStandard.anbiaoformat",
                resultPath = "tmp",
            });

            string answer = new ReflectionFunction().GetInvokeMethod(ThisDll, typeof(FakeTechChecker).FullName, param);

            Assert.Equal("checked:CheckFormat:2:320100:FBTStandard.anbiaoformat", answer);
        }

        [Fact]
        public void MissingCheckerLibraryGivesNullInsteadOfAnError()
        {
            string answer = new ReflectionFunction().GetInvokeMethod("NoSuchChecker.dll", "X.Y", "{}");

            Assert.Null(answer);
        }

        [Fact]
        public void ListCallLetsAMissingCheckerLibraryFail()
        {
            Assert.ThrowsAny<Exception>(() => new ReflectionFunction().GetInvokeMethod_List("NoSuchChecker.dll", "X.Y", "{}"));
        }

        [Fact]
        public void NewCheckerAnswerIsReadAsTheCheckResultModel()
        {
            string param = JSONHelper.JsonSerializer(new AnBiaoJson
            {
                MethodName = "GetResultToModel",
                filePath = new[] { "a.pdf" },
                DanWeiNameLst = new List<string> { "单位：测试公司" },
            });

            QBCheckResult result = new ReflectionFunction().GetInvokeMethod_ListNew(ThisDll, typeof(FakeTechChecker).FullName, param);

            Assert.NotNull(result.anbiaoformat);
            Assert.Empty(result.anbiaoformat.sites);
        }
    }
}
