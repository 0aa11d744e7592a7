/*
 * Round-trips a person, a cinema, a series and a user's conversations through the three Utility
 * serializers, each built with nested lists, and checks a deep value on every copy. It also checks
 * that the DataContract path keeps derived types behind a base-typed list, and that the
 * XmlSerializer path rejects null and empty input with ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CineBot.Utilities;
using Common.SharedObject;
using Common.SharedObject.Filmography;
using Common.SharedObject.User;
using Xunit;

namespace Common.Tests
{
    public class SerializationTests
    {
        /// <summary>
        /// One fixed UTC instant fills every date field, so values do not depend on the local
        /// clock.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2016, 3, 2, 10, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Yields one copy per serializer, each made only when the foreach reaches it: JSON through
        /// ToJSON and FromJSON, the object overload of Serialize with a runtime type, then the
        /// generic overloads. new() is needed for the instance that FromJSON is called on.
        /// </summary>
        private static IEnumerable<T> RoundTrips<T>(T value) where T : class, new()
        {
            yield return new T().FromJSON(value.ToJSON());
            // The (object) cast selects the non-generic Serialize; the generic call on the next
            // line uses the other path.
            yield return (T)Utility.Deserialize(Utility.Serialize((object)value), typeof(T));
            yield return Utility.Deserialize<T>(Utility.Serialize(value));
        }

        [Fact]
        public void TheThreeSerializersRoundTripTheModel()
        {
            var person = new Person { FullName = "Jean Reno", Birth = Day };
            var award = new Award { Name = "César" };
            award.Items.Add(new AwardItem { Value = "Meilleur acteur", Film = new FilmBase { Name = "Léon" } });
            person.Awards.Add(award);
            person.MoviePhotos.Add(new Photo { Image = "leon.jpg", Length = 45, Date = Day });
            var item = new FilmographyItem();
            item.Children.Add(new FilmographyItemChild { Value = "Léon", Year = 1994 });
            person.Filmography.Add(item);

            // Angle brackets in the synopsis check that XML escaping survives the round trip.
            var cinema = new Cinema { Name = "Léon", Synopsis = "Un tueur <et> une enfant", ReleaseDate = Day };
            cinema.Actors.Add(new Actor { FullName = "Natalie Portman", Role = "Mathilda" });
            cinema.Categories.Add(new CategoryBase { Name = "Drame", Date = Day });
            var room = new ProjectingRoom { Name = "Gaumont" };
            room.Formats.Add(new ProjectingFormat { Name = "VF", Seances = new List<Seance> { new Seance { Time = "20:30" } } });
            cinema.ProjectingDays.Add(new ProjectingDay { Date = Day, Rooms = new List<ProjectingRoom> { room } });

            var series = new Series { Name = "Lost" };
            series.Creators.Add(new Creator { FullName = "J. J. Abrams" });
            var season = new Season { Name = "Saison 1", ProductionDate = Day };
            season.Episodes.Add(new Episode { Name = "Pilote", ProductionDate = Day });
            series.Seasons.Add(season);

            // The user carries the whole cinema built above, so its copy must rebuild the nested
            // object too.
            var user = new UserConversations("sender-1", ProviderConversationType.Skype) { CurrentConsultedCinema = cinema };
            user.AddConversation(ProviderConversationType.Skype, new Conversation { Message = "Bonjour", CreatedDate = Day });

            foreach (var copy in RoundTrips(person))
            {
                Assert.Equal("Jean Reno", copy.FullName);
                Assert.Equal("Léon", copy.Awards.Single().Items.Single().Film.Name);
                Assert.Equal(45, copy.MoviePhotos.Single().Length);
                Assert.Equal(1994, copy.Filmography.Single().Children.Single().Year);
            }
            foreach (var copy in RoundTrips(cinema))
            {
                Assert.Equal("Un tueur <et> une enfant", copy.Synopsis);
                Assert.Equal("Mathilda", copy.Actors.Single().Role);
                Assert.Equal("Drame", copy.Categories.Single().Name);
                Assert.Equal("20:30", copy.ProjectingDays.Single().Rooms.Single().Formats.Single().Seances.Single().Time);
            }
            foreach (var copy in RoundTrips(series))
            {
                Assert.Equal("J. J. Abrams", copy.Creators.Single().FullName);
                Assert.Equal("Pilote", copy.Seasons.Single().Episodes.Single().Name);
            }
            foreach (var copy in RoundTrips(user))
            {
                Assert.Equal("Bonjour", copy.GetConversations(ProviderConversationType.Skype).Single().Message);
                Assert.Equal("Léon", copy.CurrentConsultedCinema.Name);
            }
        }

        [Fact]
        public void DataContractXmlKeepsTheSubtypeOfAPersonBase()
        {
            // The list is typed as PersonBase but holds a Director and an Actor, and the copy must
            // bring both subtypes back.
            var xml = Utility.Serialize((object)new List<PersonBase> { new Director { FullName = "Luc Besson" }, new Actor { Role = "Léon" } });

            var copy = (List<PersonBase>)Utility.Deserialize(xml, typeof(List<PersonBase>));

            Assert.IsType<Director>(copy[0]);
            Assert.Equal("Léon", Assert.IsType<Actor>(copy[1]).Role);
        }

        [Fact]
        public void XmlSerializerRefusesNullAndEmptyInput()
        {
            // Assert.Throws needs exactly ArgumentException here, not a subtype.
            Assert.Throws<ArgumentException>(() => Utility.Serialize<Film>(null));
            Assert.Throws<ArgumentException>(() => Utility.Deserialize<Film>(""));
        }
    }
}
