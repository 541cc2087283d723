/*
 * Validates a 9- or 13-digit code by its check digits. The ninth digit is checked against digits
 * one to eight. For 13 digits, the thirteenth is also checked against the four digits starting at
 * the ninth. Both checks use checkDigit.
 */
using System;
using System.Linq;

namespace ZalteNor.auxl
{
    /// <summary>
    /// Bulgarian EIK/BULSTAT of 9 or 13 digits, checked by its check digits.
    /// </summary>
    public class EIK
    {
        private readonly string code;

        public EIK(string code)
        {
            if (code == null)
                throw new ArgumentException("Липсва ЕИК.");
            this.code = code.Trim();
        }

        public bool IsValid()
        {
            if ((code.Length != 9 && code.Length != 13) || !code.All(char.IsDigit))
                return false;
            var d = code.Select(c => c - '0').ToArray();

            if (checkDigit(d, 0, new[] { 1, 2, 3, 4, 5, 6, 7, 8 }, new[] { 3, 4, 5, 6, 7, 8, 9, 10 }) != d[8])
                return false;
            if (code.Length == 9)
                return true;

            // This check starts at index 8, so the ninth digit is weighted in as well.
            return checkDigit(d, 8, new[] { 2, 7, 3, 5 }, new[] { 4, 9, 5, 7 }) == d[12];
        }

        /// <summary>
        /// Takes the weighted sum of w1.Length digits starting at start, modulo 11. A remainder of
        /// 10 retries with the w2 weights, and a second 10 gives 0. Example: eight 1s with weights
        /// 1 to 8 sum to 36, and 36 mod 11 is 3.
        /// </summary>
        private static int checkDigit(int[] d, int start, int[] w1, int[] w2)
        {
            int sum = 0;
            for (int i = 0; i < w1.Length; i++)
                sum += d[start + i] * w1[i];
            int r = sum % 11;
            if (r != 10)
                return r;

            sum = 0;
            for (int i = 0; i < w2.Length; i++)
                sum += d[start + i] * w2[i];
            r = sum % 11;
            return r == 10 ? 0 : r;
        }
    }
}
