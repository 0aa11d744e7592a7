/*
 * Looks up and replaces Person documents in one MongoDB collection, in the same way as the cinema
 * factory. Lookups by link and name query the server. GetPersonsByNames loads every person and
 * filters in memory.
 */
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject;
using MongoDB.Driver;
using MongoDB.Driver.Linq;

namespace Common.CineData
{
    public class PersonCollectionFactory : CollectionFactory<Person>
    {
        public PersonCollectionFactory(MongoDatabaseBase db, string collectionName) : base(db, collectionName)
        {
        }

        public Person GetPersonByUrl(string link)
        {
            return GetCollectionQuery().SingleOrDefault(a => a.Link == link);
        }

        public Person GetPersonByName(string name)
        {
            // Compares FullName without case; only the argument is trimmed, and more than one
            // match throws.
            return GetCollectionQuery().SingleOrDefault(a => a.FullName.ToLower() == name.ToLower().Trim());
        }

        public List<Person> GetPersonsByNames(List<string> names)
        {
            return GetItems().Where(a => names.Any(b => a.FullName == b)).ToList();
        }

        public void Update(Person person)
        {
            // Replaces the whole stored document that has the same Id.
            var filter = Builders<Person>.Filter.Eq(s => s.Id, person.Id);
            var res = Db.GetCollection<Person>(CollectionName).ReplaceOneAsync(filter, person);
            res.Wait();
        }
    }
}
