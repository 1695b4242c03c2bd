/*
 * These tests check two helpers from Bralerio.Shared against fixed inputs.
 * DateLibrary.CalculateAge must count completed years, including for a birth on a leap day.
 * NumberEx.ToWord must spell amounts in lakh and crore.
 */
using System;
using Bralerio.Shared;
using Xunit;

namespace MagicForms.Tests
{
    public class RulesTests
    {
        [Theory]
        [InlineData("1980-06-15", "2026-06-14", 45)]
        [InlineData("1980-06-15", "2026-06-15", 46)]
        [InlineData("2000-02-29", "2025-02-28", 24)]
        [InlineData("2000-02-29", "2025-03-01", 25)]
        public void CalculateAgeCountsCompletedYears(string birth, string on, int age)
        {
            Assert.Equal(age, DateLibrary.CalculateAge(false, DateTime.Parse(birth), DateTime.Parse(on)));
        }

        [Theory]
        [InlineData(0, "Zero")]
        [InlineData(305, "Three Hundred Five")]
        [InlineData(125000, "One Lakh Twenty Five Thousand")]
        [InlineData(45000019, "Four Crore Fifty Lakh Nineteen")]
        [InlineData(1000000000, "One Hundred Crore")]
        public void ToWordUsesIndianNumbering(double amount, string words)
        {
            Assert.Equal(words, NumberEx.ToWord(amount));
        }
    }
}
