/*
 * Checks the cinema factory against a live MongoDB: storing, each lookup, update, delete by URL
 * and removal by id. Each test adds its own documents, queries them and asserts on names, links or
 * counts. The expected lists follow insertion order and also pin down how names and categories are
 * matched: case, outer spaces, whole names and unknown values.
 */
using System.Collections.Generic;
using System.Linq;
using Common.CineData;
using Common.SharedObject;
using MongoDB.Driver;
using MongoDB.Driver.Linq;
using Xunit;

namespace Common.Tests
{
    public class CinemaCollectionFactoryTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, and each gets a GUID-suffixed collection, so
        /// no test sees another's documents.
        /// </summary>
        private readonly CinemaCollectionFactory _cinemas = new CinemaCollectionFactory(TestDatabase.Open(), TestDatabase.NewCollectionName("cinemas"));

        private static Cinema NewCinema(string name, string link, params string[] categories)
        {
            var cinema = new Cinema { Name = name, Link = link };
            cinema.Categories.AddRange(categories.Select(a => new CategoryBase { Name = a }));
            return cinema;
        }

        /// <summary>
        /// The later Equal assertions expect results in this insertion order.
        /// </summary>
        private void AddThree()
        {
            _cinemas.Add(new List<Cinema>
            {
                NewCinema("Léon", "/film/leon", "Drame", "Policier"),
                NewCinema("Le Grand Bleu", "/film/grand-bleu", "Drame"),
                NewCinema("Taxi", "/film/taxi", "Comédie")
            });
        }

        [Fact]
        public void StoresLooksUpUpdatesAndDeletesCinemas()
        {
            var cinema = NewCinema("Léon", "/film/leon", "Drame");
            var room = new ProjectingRoom { Name = "Gaumont" };
            room.Formats.Add(new ProjectingFormat { Name = "VF", Seances = new List<Seance> { new Seance { Time = "20:30" } } });
            // Days, rooms, formats and seances are nested one deep each, so the read-back checks
            // that the whole tree survives storage.
            cinema.ProjectingDays.Add(new ProjectingDay { Rooms = new List<ProjectingRoom> { room } });
            _cinemas.Add(cinema);

            var stored = _cinemas.GetCinemaByUrl("/film/leon");
            Assert.Equal("20:30", stored.ProjectingDays.Single().Rooms.Single().Formats.Single().Seances.Single().Time);
            // Upper case with an accent and a trailing space still gives the same document.
            Assert.Equal(stored.Id, _cinemas.GetCinemaByName("LÉON ").Id);

            stored.Synopsis = "Un tueur à gages";
            _cinemas.Update(stored);
            Assert.Equal("Un tueur à gages", _cinemas.GetItem(stored.Id).Synopsis);

            _cinemas.DeleteCinemasByUrls(new List<string> { "/film/leon" });
            Assert.Empty(_cinemas.GetItems());
        }

        [Fact]
        public void NameLookUpsIgnoreCaseAndOuterSpacesOnlyAndGiveNullWhenNothingMatches()
        {
            AddThree();

            Assert.Equal("/film/grand-bleu", _cinemas.GetCinemaByName("  le grand BLEU ").Link);
            // "Grand Bleu" is part of a stored name but returns null, so matching is on whole
            // names, not substrings.
            Assert.Null(_cinemas.GetCinemaByName("Grand Bleu"));
            Assert.Null(_cinemas.GetCinemaByUrl("/film/nikita"));
            // Unknown "Nikita" is skipped, and the result follows stored order (Léon, Taxi) rather
            // than request order (Taxi, Léon).
            Assert.Equal(new[] { "Léon", "Taxi" }, _cinemas.GetCinemasByNames(new List<string> { "Taxi", "Léon", "Nikita" }).Select(a => a.Name));
        }

        [Fact]
        public void GetCinemaByCategoryMatchesLowerCasedTrimmedNamesAndLeavesOutTheOthers()
        {
            AddThree();

            // " DRAME " is trimmed and case-folded, and it matches the two cinemas that list it.
            Assert.Equal(new[] { "Léon", "Le Grand Bleu" }, _cinemas.GetCinemaByCategory(new List<string> { " DRAME " }).Select(a => a.Name));
            // Several categories act as an OR: one cinema matches on policier, another on comédie.
            Assert.Equal(new[] { "Léon", "Taxi" }, _cinemas.GetCinemaByCategory(new List<string> { "policier", "comédie" }).Select(a => a.Name));
            // No match gives an empty list, not null.
            Assert.Empty(_cinemas.GetCinemaByCategory(new List<string> { "Western" }));
        }

        [Fact]
        public void DeleteCinemasByUrlsDeletesOnlyTheMatchingCinemas()
        {
            AddThree();

            // A URL that matches nothing deletes nothing, so the count stays 3.
            _cinemas.DeleteCinemasByUrls(new List<string> { "/film/nikita" });
            Assert.Equal(3, _cinemas.GetItems().Count);

            // Two of the three URLs match, so only the grand-bleu cinema remains.
            _cinemas.DeleteCinemasByUrls(new List<string> { "/film/leon", "/film/taxi", "/film/nikita" });
            Assert.Equal("Le Grand Bleu", _cinemas.GetItems().Single().Name);
        }

        [Fact]
        public void RemoveAndGetItemGoById()
        {
            AddThree();
            var taxi = _cinemas.GetCinemaByUrl("/film/taxi");

            _cinemas.Remove(taxi);

            Assert.Null(_cinemas.GetItem(taxi.Id));
            // Counting on the driver collection itself shows the document is gone from storage,
            // not just hidden from GetItem.
            Assert.Equal(2, _cinemas.GetCollection().CountDocuments(FilterDefinition<Cinema>.Empty));
            Assert.Equal("Léon", _cinemas.GetItem(_cinemas.GetCinemaByUrl("/film/leon").Id).Name);
        }

        [Fact]
        public void UpdateOfManyWritesEachModelOverItsStoredDocument()
        {
            AddThree();
            var changed = _cinemas.GetItems().Where(a => a.Link != "/film/taxi").ToList();
            changed.ForEach(a => a.Synopsis = "Besson, " + a.Name);

            // The cast selects the Update overload that takes ICollection<Cinema>.
            _cinemas.Update((ICollection<Cinema>)changed);

            // Ordering is by binary comparison, so "Le Grand Bleu" comes before "Léon": at the
            // second character 'e' sorts below 'é'.
            var stored = _cinemas.GetCollectionQuery().Where(a => a.Synopsis != null).OrderBy(a => a.Name).ToList();
            Assert.Equal(new[] { "Besson, Le Grand Bleu", "Besson, Léon" }, stored.Select(a => a.Synopsis));
            // The taxi cinema was not in the changed list, so its synopsis stays null.
            Assert.Null(_cinemas.GetCinemaByUrl("/film/taxi").Synopsis);
        }
    }
}
