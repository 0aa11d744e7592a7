/*
 * Drops and refills two collections, then runs each lookup kind of the cinema and person
 * factories, one update and one delete, and prints the results. Dropping the collections first
 * means each run starts from exactly the documents added here. The reads depend on the inserts
 * before them, and the update and delete act on what those reads returned. Page fetching runs only
 * when a command-line argument is given and uses nothing stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CineBot.Utilities;
using Common.CineData;
using Common.SharedObject;
using MongoDB.Driver;

namespace Common.Example
{
    // The library's example: stores cinemas and a person in MongoDB (MONGO_URL, default mongodb://127.0.0.1:27017)
    // and looks them up; given a URL, it also fetches that page and prints its status and its title.
    public static class Program
    {
        public static void Main(string[] args)
        {
            // The ?? falls back only when the variable is unset; an empty value still goes to
            // MongoClient.
            var url = Environment.GetEnvironmentVariable("MONGO_URL") ?? "mongodb://127.0.0.1:27017";
            var db = (MongoDatabaseBase)new MongoClient(url).GetDatabase("CommonExample");
            // Without these drops, a second run would add the same three cinemas and person again
            // beside the first copies.
            db.DropCollection("cinemas");
            db.DropCollection("persons");

            var cinemas = new CinemaCollectionFactory(db, "cinemas");
            cinemas.Add(new List<Cinema>
            {
                NewCinema("Léon", "/film/leon", "Drame", "Policier"),
                NewCinema("Le Grand Bleu", "/film/grand-bleu", "Drame"),
                NewCinema("Taxi", "/film/taxi", "Comédie", "Action")
            });
            var persons = new PersonCollectionFactory(db, "persons");
            persons.Add(new Person { FullName = "Jean Reno", Link = "/person/jean-reno" });

            // A URL with no match gives null, and the later .Name and update would then throw.
            var taxi = cinemas.GetCinemaByUrl("/film/taxi");
            Console.WriteLine("By URL /film/taxi: " + taxi.Name);
            // The query has lower case and outer spaces, yet it finds the cinema stored as "Léon",
            // as the tests also expect of name lookups.
            Console.WriteLine("By name ' léon ': " + cinemas.GetCinemaByName(" léon ").Link);
            // The leading space in " Drame" is ignored, so both cinemas tagged with that category
            // are printed.
            Console.WriteLine("By category drame: " + string.Join(", ", cinemas.GetCinemaByCategory(new List<string> { " Drame" }).Select(a => a.Name)));
            Console.WriteLine("Person by name 'JEAN RENO': " + persons.GetPersonByName("JEAN RENO").Link);

            taxi.Synopsis = "Un chauffeur de taxi marseillais";
            // The loaded object is written back whole, and the re-read below shows the stored
            // synopsis.
            cinemas.Update(taxi);
            Console.WriteLine("Updated: " + cinemas.GetCinemaByUrl("/film/taxi").Synopsis);

            cinemas.DeleteCinemasByUrls(new List<string> { "/film/grand-bleu" });
            Console.WriteLine("Left: " + string.Join(", ", cinemas.GetItems().Select(a => a.Name)));

            if (args.Length > 0)
            {
                var page = Utility.GetBodyNode(args[0]);
                // Node is checked because a failed fetch can leave it null; "//title" takes the
                // first title element anywhere in the page.
                var title = page.Node == null ? null : page.Node.SelectSingleNode("//title");
                Console.WriteLine(args[0] + ": " + page.StatusException + ", " + (title == null ? "no title" : title.InnerText.Trim()));
            }
        }

        /// <summary>
        /// Categories is filled with AddRange, so a new Cinema must already hold a list there.
        /// </summary>
        private static Cinema NewCinema(string name, string link, params string[] categories)
        {
            var cinema = new Cinema { Name = name, Link = link, ReleaseDate = DateTime.Today };
            cinema.Categories.AddRange(categories.Select(a => new CategoryBase { Name = a }));
            return cinema;
        }
    }
}
