// Written for TorveRex.Bizlogic: what 081's Pro windows use: a list shown as one text, the
// control skin, the panel images (blank placeholders, as the other images of this assembly), the
// resource of the information-field definitions, the region record of the ZFGAS tool's data.ini,
// and the browser handlers of the file-analysis page.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorveRex.Bizlogic.Entities;

namespace TorveRex.Bizlogic
{
    public partial class ComFunction
    {
        /// <summary>The items as one text, separated by ',' (a tender's several sections; separator chosen); "" for none.</summary>
        public static string ConvertArrayToString(string[] items)
        {
            return items == null ? "" : string.Join(",", items);
        }
    }

    /// <summary>Gives a control the program's skin: its font and white background.</summary>
    public static class SkinUtil
    {
        public static void SetControlSkin(Control control)
        {
            control.Font = new Font("微软雅黑", 9F);
            control.BackColor = Color.White;
        }
    }
}

namespace TorveRex.Bizlogic.Properties
{
    /// <summary>The skin's panel images (the image files are not in the repository: blank placeholders).</summary>
    public static class DrawImage
    {
        public static Bitmap Control { get { return new Bitmap(1, 1); } }
        public static Bitmap PanelBackGround { get { return new Bitmap(1, 1); } }
        public static Bitmap SearchInput { get { return new Bitmap(1, 1); } }
        public static Bitmap DialogMenu { get { return new Bitmap(1, 1); } }
        public static Bitmap DialogHeader { get { return new Bitmap(1, 1); } }
    }

    public static partial class Resources
    {
        public static Bitmap arrowDown { get { return new Bitmap(1, 1); } }

        /// <summary>
        /// The information-field definitions of the custom information view (JSON: a list of
        /// {Type, TitleKey}). Their content is not in the sources: an empty list, as the other
        /// configurations here.
        /// </summary>
        public static byte[] ZiLiaoField { get { return System.Text.Encoding.UTF8.GetBytes("[]"); } }
    }
}

namespace TorveRex.Bizlogic.Entities
{
    /// <summary>The region as the ZFGAS tool writes it to its data.ini (section Prefecture).</summary>
    public class Prefecture
    {
        public string prefectureguid;
        public string name;
    }
}

namespace TorveRex.Bizlogic.Helper
{
    /// <summary>
    /// File-dialog handler of the file-analysis page. The browser engine is a stand-in here, which
    /// opens no dialog; the handler only marks the page as one whose files AnalysisHelper reads.
    /// </summary>
    public class CefDialogHandler : CefSharp.IDialogHandler
    {
    }

    /// <summary>Drag handler of the file-analysis page (the stand-in browser raises no drags).</summary>
    public class CefDragHandler : CefSharp.IDragHandler
    {
    }
}

namespace TorveRex.Bizlogic.Service
{
    public partial class Service_Platform
    {
        /// <summary>Saves the user's home-page tiles of a kind (the constructor's arguments, with the chosen application guids).</summary>
        public bool SaveHomepageAppConfig(List<string> applicationGuids)
        {
            return Post<Newtonsoft.Json.Linq.JToken>("savehomepageappconfig", new Dictionary<string, string> { { "applicationguids", string.Join(";", applicationGuids) } }) != null;
        }
    }
}
