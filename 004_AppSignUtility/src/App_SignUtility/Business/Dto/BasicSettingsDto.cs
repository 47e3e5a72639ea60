/*
 * Holds a service URL, platform code and control code as settable properties.
 */
namespace App_SignUtility.Business.Dto
{
    public class BasicSettingsDto
    {
       
        public string serviceUrl { get; set; }

        public string platformCode { get; set; }

        public string controlCode { get; set; }
    }
}
