// Own code no part holds (the user management's data access), written from 011's calls.
namespace Alvorio.Frame.UserManage2.DAO.DB
{
    public class Conn
    {
        /// <summary>The connectionStrings name actually in use for a configured name.</summary>
        public static string GetConnectionStringName(string ConnectionStringName)
        {
            return Alvorio.MisBizLogic2.Conn.GetConnectionStringName(ConnectionStringName);
        }
    }
}
