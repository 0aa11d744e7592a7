/*
 * Gives each collection wrapper blocking create, read, replace and delete calls for one named
 * MongoDB collection of T. Every call gets the collection from Db by CollectionName and waits on
 * the driver's task, so callers receive plain results, and a failure surfaces as an
 * AggregateException from Wait. Methods that work by Id cast T to SharedObject.Data to reach that
 * Id.
 */
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.Category;
using MongoDB.Bson;
using MongoDB.Driver;
using MongoDB.Driver.Linq;
using MoreLinq;

namespace Common.CineData
{
    public abstract class CollectionFactory<T> where T : new()
    {
        protected MongoDatabaseBase Db;
        protected string CollectionName;

        protected CollectionFactory(MongoDatabaseBase db, string collectionName)
        {
            Db = db;
            CollectionName = collectionName;
        }

        public List<T> GetItems()
        {
            // An empty BsonDocument filter matches every document, so this loads the whole
            // collection into memory.
            var resDoc = Db.GetCollection<T>(CollectionName).FindAsync(new BsonDocument());
            resDoc.Wait();
            var taskData = resDoc.Result.ToListAsync();
            taskData.Wait();
            return taskData.Result;
        }

        public void Add(T model)
        {
            var task = Db.GetCollection<T>(CollectionName).InsertOneAsync(model);
            task.Wait();
        }

        public void Add(ICollection<T> models)
        {
            var task = Db.GetCollection<T>(CollectionName).InsertManyAsync(models);
            task.Wait();
        }

        public void Update(ICollection<T> models)
        {
            // Builds one ReplaceOneModel per item, matched by Id, and sends them all in a single
            // bulk write.
            var full = models.Select(m => new ReplaceOneModel<T>(Builders<T>.Filter.Eq(x => (x as SharedObject.Data).Id, (m as SharedObject.Data).Id), m));
            var res = Db.GetCollection<T>(CollectionName).BulkWriteAsync(full);
            res.Wait();
        }

        public void Remove(T data)
        {
            var task = Db.GetCollection<T>(CollectionName).DeleteOneAsync(Builders<T>.Filter.Eq(s => (s as SharedObject.Data).Id, (data as SharedObject.Data).Id));
            task.Wait();
        }

        public T GetItem(ObjectId id)
        {
            // Scans the full in-memory list instead of querying by Id; a duplicate Id makes
            // SingleOrDefault throw.
            return GetItems().SingleOrDefault(a => (a as SharedObject.Data).Id == id);
        }

        public IMongoCollection<T> GetCollection()
        {
            return Db.GetCollection<T>(CollectionName);
        } 

        /// <summary>
        /// Returns a deferred query, so any filters added to it run on the server when it is
        /// enumerated.
        /// </summary>
        public IMongoQueryable<T> GetCollectionQuery()
        {
            return GetCollection().AsQueryable();
        }        
    }
}
