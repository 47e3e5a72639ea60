/*
 * Carries a Title and Url string plus an Extra flag that starts true.
 */
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.CloudFunctions
{
    public class AdvertiseMent : ModelBase
    {
        public string Title { get; set; }
        public string Url { get; set; }
        public bool Extra { get; set; } = true;

    }
}
