/*
 * Holds three fixed GUID strings as public static fields that other code reads as identifiers.
 */
namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    public class WaitHandle_ChaoQi
    {
        public WaitHandle_ChaoQi()
        {
        }

        public static string PVIGuid_ChaoQiSubmit = "478a6ce3-6c3b-4a6a-80fd-2e10d591315e";
        public static string PVIGuid_ChaoQiAudit = "d428698a-692f-4956-ba77-9fd9552e7b70";
        public static string ProcessGuid_ChaoQi = "067f99aa-9bfb-4c86-bcc1-e40046a6b57c";
    }
}
