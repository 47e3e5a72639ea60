/*
 * Builds a 32-hex-digit GUID string without hyphens. It starts from a random GUID and overwrites
 * its last six bytes with two bytes of a day count since a fixed base date and four bytes of a
 * time-of-day count.
 */
using System;
using System.Linq;
using System.Text;

namespace App_SignUtility.Business
{
    public class CommTool
    {
        #region 【方法】获取GUID

        /// <summary>
        /// 获取GUID
        /// </summary>
        /// <returns>GUID</returns>
        public static string GenerateGuid()
        {
            byte[] guidArray = System.Guid.NewGuid().ToByteArray();

            DateTime baseDate = new DateTime(1900, 1, 1);
            DateTime now = DateTime.Now;

            TimeSpan days = new TimeSpan(now.Ticks - baseDate.Ticks);
            TimeSpan timeOfDay = now.TimeOfDay;

            byte[] bytes1 = BitConverter.GetBytes(days.Days);
            // Dividing milliseconds by 3.333333 counts about 300 units per second. For example,
            // noon is 43,200,000 ms, which gives about 12,960,000.
            byte[] bytes2 = BitConverter.GetBytes((long)(timeOfDay.TotalMilliseconds / 3.333333));

            // On a little-endian machine, reversing puts the most significant byte first, so the
            // tail copies below take the low-order bytes of each value.
            Array.Reverse(bytes1);
            Array.Reverse(bytes2);

            Array.Copy(bytes1, bytes1.Length - 2, guidArray, guidArray.Length - 6, 2);
            Array.Copy(bytes2, bytes2.Length - 4, guidArray, guidArray.Length - 4, 4);

            Guid slotID = new Guid(guidArray);
            return slotID.ToString("N");
        }

        #endregion
    }
}
