// MessageObject's DESEncrypt: 057 calls DesDecrypt only on its own hidden strings (encrypted
// literals). Nothing is decoded: the key is returned as text.
namespace MessageObject
{
    public class DESEncrypt
    {
        public static string DesDecrypt(string key)
        {
            return key;
        }
    }
}
