/*
 * Checks the person factory against MongoDB: nested awards survive storage, single-name lookups
 * ignore case and outer spaces, and an update is written back.
 */
using System.Collections.Generic;
using System.Linq;
using Common.CineData;
using Common.SharedObject;
using Xunit;

namespace Common.Tests
{
    public class PersonCollectionFactoryTests
    {
        /// <summary>
        /// A new instance and a GUID-named collection for each test keep the data apart.
        /// </summary>
        private readonly PersonCollectionFactory _persons = new PersonCollectionFactory(TestDatabase.Open(), TestDatabase.NewCollectionName("persons"));

        [Fact]
        public void StoresLooksUpAndUpdatesPeople()
        {
            var person = new Person { FullName = "Jean Reno", Link = "/person/reno" };
            person.Awards.Add(new Award { Name = "César" });
            _persons.Add(person);
            _persons.Add(new Person { FullName = "Luc Besson", Link = "/person/besson" });

            var stored = _persons.GetPersonByUrl("/person/reno");
            Assert.Equal("César", stored.Awards.Single().Name);
            Assert.Equal(stored.Id, _persons.GetPersonByName(" JEAN reno ").Id);
            // A partial name finds nothing.
            Assert.Null(_persons.GetPersonByName("Reno"));
            // Unlike GetPersonByName, the batch lookup skips "jean reno" here, so it matches case
            // exactly.
            Assert.Equal(new[] { "Luc Besson" }, _persons.GetPersonsByNames(new List<string> { "Luc Besson", "jean reno" }).Select(a => a.FullName));

            stored.Biography = "Acteur français";
            _persons.Update(stored);
            Assert.Equal("Acteur français", _persons.GetPersonByUrl("/person/reno").Biography);
        }
    }
}
