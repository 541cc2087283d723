/*
 * Stores a static database file path for the DatabaseHandler partial class.
 */
using System.Data.SQLite;
using System.IO;

namespace ZalteNor
{
    public partial class DatabaseHandler
    {
        /// <summary>
        /// Set once when the type initializes, so later working-directory changes don't affect it.
        /// </summary>
        private static string dbFile = Directory.GetCurrentDirectory() + "\\as.db";


}
}
