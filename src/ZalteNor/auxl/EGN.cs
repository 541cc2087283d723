/*
 * Validates a 10-digit code in two steps. The first six digits must form a real date once the
 * month offset has picked the century. The tenth digit must equal the weighted sum of the first
 * nine modulo 11, with a remainder of 10 counting as 0.
 */
using System;
using System.Linq;

namespace ZalteNor.auxl
{
    /// <summary>
    /// Bulgarian EGN of 10 digits: a valid birth date (month +20 for 1800-1899, +40 for 2000-2099)
    /// and the check digit.
    /// </summary>
    public class EGN
    {
        private static readonly int[] weights = { 2, 4, 8, 5, 10, 9, 7, 3, 6 };
        private readonly string code;

        public EGN(string code)
        {
            if (code == null)
                throw new ArgumentException("Липсва ЕГН.");
            this.code = code.Trim();
        }

        public bool IsValid()
        {
            if (code.Length != 10 || !code.All(char.IsDigit))
                return false;
            var d = code.Select(c => c - '0').ToArray();

            int year = d[0] * 10 + d[1], month = d[2] * 10 + d[3], day = d[4] * 10 + d[5];
            // Example: the digits 02 45 17 give a month of 45, which is over 40, so the date
            // becomes year 2002, month 5, day 17.
            if (month > 40) { year += 2000; month -= 40; }
            else if (month > 20) { year += 1800; month -= 20; }
            else year += 1900;
            // DaysInMonth accounts for leap years, so day 29 of month 2 passes only in a leap
            // year.
            if (month < 1 || month > 12 || day < 1 || day > DateTime.DaysInMonth(year, month))
                return false;

            int sum = 0;
            for (int i = 0; i < 9; i++)
                sum += d[i] * weights[i];
            int r = sum % 11;
            return (r == 10 ? 0 : r) == d[9];
        }
    }
}
