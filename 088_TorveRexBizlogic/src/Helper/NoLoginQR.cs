// Written for TorveRex.Bizlogic: what 081's frmLoginPro.RefreshQRImage uses to show the
// no-login QR code: the JSON post run off the UI thread (JsonHelper.PostJsonTask) through the post
// TBContext.DelegateHelper hands on, the code's encoding for the QR picture (EncryptHelper) and the
// picture itself (QRUtil). Written from that caller; only the members it calls.
using System;
using System.Drawing;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace TorveRex.Bizlogic.Helper
{
    public static partial class JsonHelper
    {
        /// <summary>
        /// Posts json to url with post on a worker task; a reply is parsed and handed to success, a
        /// failure to error (when given). No reply calls neither.
        /// </summary>
        public static Task PostJsonTask(string url, string json, Action<JObject> success, Action<Exception> error, Func<string, string, string> post)
        {
            return Task.Run(() =>
            {
                try
                {
                    string reply = post(url, json);
                    if (!string.IsNullOrEmpty(reply))
                    {
                        success?.Invoke(JObject.Parse(reply));
                    }
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error("PostJsonTask " + url, ex);
                    error?.Invoke(ex);
                }
            });
        }
    }

    /// <summary>The posts the forms hand to JsonHelper.PostJsonTask.</summary>
    public class DelegateHelper
    {
        /// <summary>Posts the JSON text and returns the reply (null for none), as JsonHelper.PostJson.</summary>
        public string JsonApiPost(string url, string json)
        {
            return JsonHelper.PostJson(url, json);
        }
    }

    public static class EncryptHelper
    {
        /// <summary>
        /// The text the no-login QR code carries for a bid's identity code: the code in Base64
        /// (nothing in the code gives another scheme; the scanning app reads it back the same way).
        /// </summary>
        public static string NoLoginQRInfoEncryption(string code)
        {
            return ComFunction.EncodeBase64(code);
        }
    }

    public static class QRUtil
    {
        /// <summary>The QR code of text as a size × size picture.</summary>
        public static Image GetQrImage(string text, int size)
        {
            ThoughtWorks.QRCode.Codec.QRCodeEncoder encoder = new ThoughtWorks.QRCode.Codec.QRCodeEncoder();
            encoder.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.BYTE;
            encoder.QRCodeVersion = 0;
            encoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.M;
            using (Bitmap code = encoder.Encode(text ?? ""))
            {
                return new Bitmap(code, new Size(size, size));
            }
        }
    }
}
