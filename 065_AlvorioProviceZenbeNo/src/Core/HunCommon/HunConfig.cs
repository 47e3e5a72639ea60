// Own code written for the build: the ZenbeNo province's function settings that its quota functions
// (DezcFunctions_Hun) read: "1" locks the machinery fee (LockJh) or the main-material installation fee (LockAzl)
// to zero. No file shows where they are stored; unset, nothing is locked.
namespace Alvorio.Provice.ZenbeNo.Core.HunCommon
{
    public static class HunConfig
    {
        private static readonly HunFunSetting _hunFunSetting = new HunFunSetting();

        public static HunFunSetting HunFunSetting { get { return _hunFunSetting; } }
    }

    public class HunFunSetting
    {
        /// <summary>"1": the machinery fee (机械费) is locked to zero.</summary>
        public string LockJh { get; set; }

        /// <summary>"1": the installation fee (安装费) is locked to zero.</summary>
        public string LockAzl { get; set; }
    }
}
