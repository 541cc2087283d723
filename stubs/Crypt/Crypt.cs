// Stand-in for the maker's licence cipher, which is not part of this source and is not
// reproduced. It accepts no licence: Encrypt matches no line stored in table firms, and
// Decrypt refuses every stored line. Firms therefore never count as licensed.
using System;

namespace ZalteNor.auxl
{
    public static class Crypt
    {
        /// <summary>Returns null, which equals no stored firms line.</summary>
        public static string Encrypt(string text)
        {
            return null;
        }

        public static string Decrypt(string text)
        {
            throw new InvalidOperationException("Лицензът не може да бъде прочетен (the licence can't be read): this build has no licence cipher.");
        }
    }
}
