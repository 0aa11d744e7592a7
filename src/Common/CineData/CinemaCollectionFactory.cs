/*
 * Reads, replaces and deletes Cinema documents in one MongoDB collection, using the generic
 * CollectionFactory base. Lookups by link or name run as server-side queries. The list lookups and
 * the bulk delete first load the whole collection through GetItems and then filter in memory. Each
 * write blocks until its task finishes.
 */
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject;
using MongoDB.Driver;
using MongoDB.Driver.Linq;
using MoreLinq;

namespace Common.CineData
{
    public class CinemaCollectionFactory : CollectionFactory<Cinema>
    {
        public CinemaCollectionFactory(MongoDatabaseBase db, string collectionName) : base(db, collectionName)
        {
        }

        public Cinema GetCinemaByUrl(string link)
        {
            // Runs on the server; if two cinemas share this link, SingleOrDefault throws.
            return GetCollectionQuery().SingleOrDefault(a => a.Link == link);
        }

        public void Update(Cinema cinema)
        {
            var filter = Builders<Cinema>.Filter.Eq(s => s.Id, cinema.Id);
            var res = Db.GetCollection<Cinema>(CollectionName).ReplaceOneAsync(filter, cinema);
            res.Wait();
        }

        public Cinema GetCinemaByName(string name)
        {
            // Only the argument is trimmed, so " Rex " matches a stored "REX" but not a stored
            // "Rex ".
            return GetCollectionQuery().SingleOrDefault(a => a.Name.ToLower() == name.ToLower().Trim());
        }

        public List<Cinema> GetCinemasByNames(List<string> names)
        {
            // Names must match exactly, including case.
            return GetItems().Where(a => names.Any(b => a.Name == b)).ToList();
        }

        public List<Cinema> GetCinemaByCategory(List<string> categories)
        {
            // The input is lowered and trimmed once here, but stored category names are only
            // lowered.
            categories = categories.Select(a => a.ToLower().Trim()).ToList();
            return GetItems().Where(a => a.Categories.Any(b => categories.Contains(b.Name.ToLower()))).ToList();
        }

        public void DeleteCinemasByUrls(List<string> urls)
        {
            // GetItems returns an already loaded list, so Any and ForEach walk memory and delete
            // one document by Id per match.
            var res = GetItems().Where(a => urls.Any(b => b == a.Link));
            if (!res.Any())
                return;

            res.ForEach(cinema =>
            {
                var delRes = Db.GetCollection<Cinema>(CollectionName).DeleteOneAsync(Builders<Cinema>.Filter.Eq(s => s.Id, cinema.Id));
                delRes.Wait();
            });  

        }
    }
}
