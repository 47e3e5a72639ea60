/*
 * A ModelBase-derived connection setting whose equality and hash use IsNet, Ip and Port only, so
 * IsSense5 never affects either.
 */
using System.ComponentModel.DataAnnotations;

namespace Alvorio.WPF.ZaoJia.Model
{
    public class UserEvdebex_Dog : ModelBase
    {
        public bool IsNet
        {
            get;
            set;
        }

        public string Ip
        {
            get;
            set;
        }

        public int Port
        {
            get;
            set;
        }

        public bool IsSense5
        {
            get;
            set;
        }

        public override bool Equals(object obj)
        {
            UserEvdebex_Dog userEvdebex_Dog = obj as UserEvdebex_Dog;
            // The as cast yields null for null or other types, giving false; Ip uses string
            // equality, so two null Ips match.
            return userEvdebex_Dog != null && this.IsNet == userEvdebex_Dog.IsNet && this.Ip == userEvdebex_Dog.Ip && this.Port == userEvdebex_Dog.Port;
        }

        public override int GetHashCode()
        {
            int ipHash = this.Ip == null ? 0 : this.Ip.GetHashCode();
            // The multiplication binds before the XOR. For example, true, an Ip hash ending in 3
            // and port 8000 give (10^3)*8000 = 72000, while port 0 always gives 0.
            return (this.IsNet.GetHashCode() * 10 ^ (ipHash % 10)) * this.Port.GetHashCode();
        }
    }
}
