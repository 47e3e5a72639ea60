// The operation log's MongoDB store, written from its callers:
// the database is the appSettings "MongoDBConnection" (a mongodb:// address, the database named in
// it, else "ZtbMisLog").
using System.Configuration;
using MongoDB.Driver;

namespace Alvorio.ZtbMis.Bizlogic.Common
{
    public static class MongoDBOperate
    {
        private static IMongoDatabase database;

        private static IMongoDatabase Database
        {
            get
            {
                if (database == null)
                {
                    MongoUrl url = new MongoUrl(ConfigurationManager.AppSettings["MongoDBConnection"]);
                    database = new MongoClient(url).GetDatabase(string.IsNullOrEmpty(url.DatabaseName) ? "ZtbMisLog" : url.DatabaseName);
                }
                return database;
            }
        }

        /// <summary>Adds the document to the collection.</summary>
        public static void InsertOne<T>(string collectionName, T document)
        {
            Database.GetCollection<T>(collectionName).InsertOne(document);
        }
    }
}
