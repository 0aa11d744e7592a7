using System;
using MongoDB.Driver;

namespace Common.Tests
{
    // The database of the tests, on the server at MONGO_URL (default: the stand-in of stubs/mongo on 127.0.0.1:27017).
    public static class TestDatabase
    {
        public static MongoDatabaseBase Open()
        {
            var url = Environment.GetEnvironmentVariable("MONGO_URL") ?? "mongodb://127.0.0.1:27017";
            return (MongoDatabaseBase)new MongoClient(url).GetDatabase("CommonTests");
        }

        public static string NewCollectionName(string prefix)
        {
            // Format "N" gives 32 hex digits without hyphens, so each call names a new collection,
            // e.g. "cinemas-" followed by 32 digits.
            return prefix + "-" + Guid.NewGuid().ToString("N");
        }
    }
}
