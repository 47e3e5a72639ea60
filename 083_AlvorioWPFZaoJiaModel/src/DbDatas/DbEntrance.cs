// Own code written for the build: the entrance to the quota-library data (IDekData), named by 040
// (DbEntrance.getInstance().RefreshDekID()). The one instance is built by the IFactory set here; no part holds an
// IDekData implementation or sets a factory, so getInstance fails until a program sets one.
namespace Alvorio.WPF.ZaoJia.Model.DbDatas
{
    public static class DbEntrance
    {
        public static IFactory Factory;

        private static IDekData instance;

        public static IDekData getInstance()
        {
            if (instance == null)
                instance = Factory.CreatDbEntity();
            return instance;
        }
    }
}
