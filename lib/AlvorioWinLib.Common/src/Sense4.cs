// Stand-in for AlvorioWinLib.Common.Sense4, the wrapper of the fourth-generation (Senseshield)
// dongle driver. Written from its callers (001 frmScreen.CheckSoft, 052 LocalZiLiaoSelector,
// 031 GetHuiYuanInfo): GetDogNum(), GetDogsInfo(ref dogNum, dogNums), GetProductYXQ(dogNums, bool).
// A dongle device: none is attached here, so it reports no dongle, no number and no expiry date.
namespace AlvorioWinLib.Common
{
    public class Sense4
    {
        /// <summary>Number of the dongle attached: none.</summary>
        public static string GetDogNum()
        {
            return "";
        }

        /// <summary>Whether one of the dongles named by dogNums is attached (its number into dogNum): none is.</summary>
        public static bool GetDogsInfo(ref string dogNum, string dogNums)
        {
            return false;
        }

        /// <summary>Expiry date stored in the dongle: no dongle, no date.</summary>
        public string GetProductYXQ(string dogNums, bool isCheck)
        {
            return "";
        }
    }
}
