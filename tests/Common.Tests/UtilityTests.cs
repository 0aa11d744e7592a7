/*
 * Checks Utility's helpers: relative French date text, ISO week numbers, enum descriptions and
 * parsing, number parsing, whitespace cleanup, shallow copying, retries, timing and member-name
 * extraction. Each test calls the helpers directly on small inputs, and the expected values double
 * as examples of each helper's ranges and fallbacks.
 */
using System;
using System.ComponentModel;
using System.Threading;
using CineBot.Utilities;
using Common.SharedObject;
using Xunit;

namespace Common.Tests
{
    public class UtilityTests
    {
        /// <summary>
        /// Vf has a Description attribute and Vo has none, so both branches of GetDescription are
        /// covered.
        /// </summary>
        private enum Described
        {
            [Description("Version française")]
            Vf,
            Vo
        }

        [Fact]
        public void FormateDateSaysHowLongAgoInFrench()
        {
            var now = DateTime.Now;
            var yesterday = now.AddHours(-30);

            // The result for 29.8 seconds ago is 30, so the count is not truncated to 29.
            Assert.Equal("Il y a 30 secondes", Utility.FormateDate(now.AddSeconds(-29.8)));
            Assert.Equal("Il y a 10 minutes", Utility.FormateDate(now.AddMinutes(-10)));
            // At 90 minutes the text is still "about one hour".
            Assert.Equal("Environ une heure", Utility.FormateDate(now.AddMinutes(-90)));
            Assert.Equal("Environ 5 heures", Utility.FormateDate(now.AddHours(-5)));
            // At 30 hours ago the day is yesterday, and that moment's hour and minute are shown
            // unpadded.
            Assert.Equal("Hier, à " + yesterday.Hour + "h" + yesterday.Minute, Utility.FormateDate(yesterday));
            // Three days back gives the DayOfWeek enum name, and the time is the same as now's.
            Assert.Equal(now.AddDays(-3).DayOfWeek + ", à " + now.Hour + "h" + now.Minute, Utility.FormateDate(now.AddDays(-3)));
            // 10 days gives one week, 15 gives two, 30 gives one month and 90 gives 3 months.
            Assert.Equal("il y a une semaine", Utility.FormateDate(now.AddDays(-10)));
            Assert.Equal("il y a deux semaines", Utility.FormateDate(now.AddDays(-15)));
            Assert.Equal("il y a un moi", Utility.FormateDate(now.AddDays(-30)));
            Assert.Equal("il y a 3 mois", Utility.FormateDate(now.AddDays(-90)));
        }

        [Fact]
        public void GetIso8601WeekOfYearCountsWeeksFromMonday()
        {
            // ISO weeks start on Monday, and week 1 holds the year's first Thursday, so early
            // January can fall in the previous year's week 53 and late December in week 1.
            Assert.Equal(53, new DateTime(2016, 1, 1).GetIso8601WeekOfYear());
            Assert.Equal(1, new DateTime(2018, 12, 31).GetIso8601WeekOfYear());
            Assert.Equal(10, new DateTime(2016, 3, 9).GetIso8601WeekOfYear());
        }

        [Fact]
        public void GetDescriptionReadsTheAttributeElseTheNameAndRefusesOtherTypes()
        {
            Assert.Equal("Version française", Described.Vf.GetDescription());
            Assert.Equal("Vo", Described.Vo.GetDescription());
            // An int is not an enum, so ArgumentException is thrown.
            Assert.Throws<ArgumentException>(() => 3.GetDescription());
        }

        [Fact]
        public void ToEnumParsesIgnoringCaseAndFallsBackToItsDefault()
        {
            // Parsing ignores case; empty or unknown text returns the given default.
            Assert.Equal(ProviderConversationType.Skype, "skype".ToEnum(ProviderConversationType.Facebook));
            Assert.Equal(ProviderConversationType.Facebook, "".ToEnum(ProviderConversationType.Facebook));
            Assert.Equal(ProviderConversationType.Facebook, "Telegram".ToEnum(ProviderConversationType.Facebook));
        }

        [Fact]
        public void ToNumberAndIsNumericParseOrSayNo()
        {
            Assert.Equal(42, "42".ToNumber<int>());
            // ToNumber returns a nullable, and null means the text did not parse.
            Assert.Null("4x2".ToNumber<int>());
            Assert.Null("".ToNumber<long>());
            Assert.True("12".IsNumeric());
            Assert.False("douze".IsNumeric());
        }

        [Fact]
        public void TextHelpersCleanSpaces()
        {
            // Any run of spaces, newlines or tabs becomes one space.
            Assert.Equal("a b c", "a   b\n\t c".DeleteExtraSpace());
            Assert.Equal("Léon", "\r\n  Léon \r\n".InnerTextCleaner());
            Assert.True("".IsNullOrEmpty());
            Assert.True(((string)null).IsNullOrEmpty());
            // A single space counts as not empty, unlike IsNullOrWhiteSpace.
            Assert.False(" ".IsNullOrEmpty());
        }

        [Fact]
        public void GetCopyCopiesEveryWritableProperty()
        {
            var film = new Film { Name = "Léon", Link = "/f/1", PressNote = 4.5 };

            var copy = film.GetCopy();

            Assert.NotSame(film, copy);
            Assert.Equal("Léon", copy.Name);
            Assert.Equal(4.5, copy.PressNote);
            // Same shows the copy is shallow: the Actors list object is shared.
            Assert.Same(film.Actors, copy.Actors);
        }

        [Fact]
        public void TryActionRetriesThenRethrowsOnItsLastTry()
        {
            var calls = 0;
            // With two tries, a first failure followed by a success returns false after two calls.
            Assert.False(Utility.TryAction(() => { if (++calls == 1) throw new InvalidOperationException(); }, 2));
            Assert.Equal(2, calls);

            calls = 0;
            // With one try, the exception is rethrown after a single call.
            Assert.Throws<InvalidOperationException>(() => Utility.TryAction(() => { calls++; throw new InvalidOperationException(); }, 1));
            Assert.Equal(1, calls);
        }

        [Fact]
        public void GetExecutionTimesAndGetMemberName()
        {
            var film = new Film();

            // The range fits a 200 ms sleep measured in seconds.
            Assert.InRange(Utility.GetExecutionTimes(() => Thread.Sleep(200)), 0.19, 5);
            // The name is read from the lambda's member expression, not from its value.
            Assert.Equal("Synopsis", Utility.MemberInfoGetting.GetMemberName(() => film.Synopsis));
        }
    }
}
