using System;

namespace Bralerio.Shared
{
    /// <summary>
    /// Date helpers of the Bralerio shared library.
    /// </summary>
    public static class DateLibrary
    {
        /// <summary>
        /// Completed years between the birth date and the given date (today, or the date of death).
        /// </summary>
        /// <param name="nearestBirthday">Counts the age at the nearest birthday instead of the last one.</param>
        public static int CalculateAge(bool nearestBirthday, DateTime birthDate, DateTime onDate)
        {
            int age = onDate.Year - birthDate.Year;
            if (onDate.Month < birthDate.Month || (onDate.Month == birthDate.Month && onDate.Day < birthDate.Day))
            {
                age--;
            }
            if (nearestBirthday && onDate >= birthDate.AddYears(age).AddMonths(6))
            {
                age++;
            }
            return age;
        }
    }
}
