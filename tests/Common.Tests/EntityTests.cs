/*
 * Checks in-memory model behaviour with no storage involved. It covers conversations kept per
 * provider, ordering and equality of categories and series by name, equality of photos by image,
 * and the ToString text of a category summary and a season. Assert.Throws<Exception> in xUnit
 * requires exactly Exception, so those cases also check that no subtype is thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject;
using Common.SharedObject.Category;
using Xunit;

namespace Common.Tests
{
    public class EntityTests
    {
        /// <summary>
        /// The theory runs once for each of the three provider values.
        /// </summary>
        [Theory]
        [InlineData(ProviderConversationType.Facebook)]
        [InlineData(ProviderConversationType.MicrosoftEmulator)]
        [InlineData(ProviderConversationType.Skype)]
        public void GetConversationsGivesWhatWasAddedForTheUsersProvider(ProviderConversationType provider)
        {
            var user = new UserConversations("sender-1", provider);
            var conversation = new Conversation { Message = "Quels films ce soir ?", CreatedDate = DateTime.Now };

            user.AddConversation(provider, conversation);

            // Same checks reference identity: the stored conversation is the added object itself.
            Assert.Same(conversation, user.GetConversations(provider).Single());
        }

        [Fact]
        public void CategoriesSortAndCompareByName()
        {
            var categories = new List<CategoryBase>
            {
                new CategoryBase { Name = "Drame" }, new CategoryResum { Name = "Action" }, new CategoryBase { Name = "Comédie" }
            };

            // Sort calls CompareTo, which orders CategoryBase and CategoryResum together by name.
            categories.Sort();

            Assert.Equal(new[] { "Action", "Comédie", "Drame" }, categories.Select(a => a.Name));
            // Comparing with null gives 1, so any category sorts after null.
            Assert.Equal(1, categories[0].CompareTo(null));
            Assert.Throws<Exception>(() => categories[0].CompareTo("Action"));
            // A CategoryResum equals a CategoryBase with the same name; ElementsNumber is ignored.
            Assert.True(categories[1].Equals(new CategoryResum { Name = "Comédie", ElementsNumber = 3 }));
            Assert.False(categories[1].Equals(categories[2]));
            Assert.False(categories[1].Equals(null));
        }

        [Fact]
        public void SeriesSortByNameAndRefuseAnotherType()
        {
            var series = new List<Series> { new Series { Name = "Lost" }, new Series { Name = "Dexter" } };

            series.Sort();

            Assert.Equal("Dexter", series[0].Name);
            Assert.Equal(1, series[0].CompareTo(null));
            // A Film with the same name is still refused, because comparison is limited to Series.
            Assert.Throws<Exception>(() => series[0].CompareTo(new Film { Name = "Lost" }));
        }

        [Fact]
        public void PhotosAreEqualByImage()
        {
            var photo = new Photo { Image = "leon.jpg", Link = "/a" };

            // Only Image decides equality, and differing Link values do not matter.
            Assert.True(photo.Equals(new Photo { Image = "leon.jpg", Link = "/b" }));
            Assert.False(photo.Equals(new Photo { Image = "lost.jpg", Link = "/a" }));
            Assert.False(photo.Equals(null));
        }

        [Fact]
        public void CategoryResumAndSeasonDescribeThemselves()
        {
            var season = new Season { Name = "Saison 1" };
            season.Episodes.Add(new Episode());
            season.Episodes.Add(new Episode());

            Assert.Equal("Drame - 12", new CategoryResum { Name = "Drame", ElementsNumber = 12 }.ToString());
            // The episode count comes from the Episodes list, here 2.
            Assert.Equal("Saison 1 - 2 episodes", season.ToString());
        }
    }
}
