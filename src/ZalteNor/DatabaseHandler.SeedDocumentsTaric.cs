/*
 * Seeds two lookup tables, NomDocuments with code/description pairs and NomTARIC with single
 * codes, each only when its row count is zero. Both methods take the same steps: they count rows
 * through query, build one multi-row INSERT with numbered @p placeholders, and pass the values to
 * noQuery as a flat object array. The placeholder numbering must therefore match the array order.
 */
using System;
using System.Data;
using System.Linq;

namespace ZalteNor
{
    public partial class DatabaseHandler
    {
        /// <summary>
        /// Document type codes of the VAT rules (the InvoiceType of a SAF-T invoice). Seeded only
        /// into an empty table, because the NomDocuments window edits it.
        /// </summary>
        private void populateNomDocuments()
        {
            DataTable r = query("SELECT COUNT(*) AS cnt FROM NomDocuments");
            int n = 0;
            // COUNT(*) always returns one row, so Rows[0] exists; if the value does not parse, n
            // stays 0 and the table is seeded as if it were empty.
            Int32.TryParse(r.Rows[0]["cnt"].ToString(), out n);

            if (n == 0)
            {
                string[,] docs = {
                    { "01", "Фактура" },
                    { "02", "Дебитно известие" },
                    { "03", "Кредитно известие" },
                    { "07", "Митническа декларация" },
                    { "09", "Протокол или друг документ" },
                    { "11", "Фактура - касова отчетност" },
                    { "12", "Дебитно известие - касова отчетност" },
                    { "13", "Кредитно известие - касова отчетност" },
                    { "81", "Отчет за извършените продажби" },
                    { "82", "Отчет за извършените продажби при специален ред на облагане" },
                    { "83", "Отчет за продажбите на хляб" },
                    { "84", "Отчет за продажбите на брашно" },
                    { "91", "Протокол за изискуемия данък по чл. 151в, ал. 3 от закона" },
                    { "92", "Протокол за данъчния кредит по чл. 151г, ал. 8 от закона" },
                    { "93", "Протокол за изискуемия данък по чл. 151в, ал. 7 от закона с получател, който не прилага специалния режим" },
                    { "94", "Протокол за изискуемия данък по чл. 151в, ал. 7 от закона с получател, който прилага специалния режим" },
                    { "95", "Протокол за безвъзмездно предоставяне на хранителни стоки" }
                };
                // GetLength(0) is the row count, 17 here, and each row gets two placeholders, so
                // row i uses @p(2i) and @p(2i+1): row 2 ("03") gets @p4 and @p5, and the last row
                // gets @p32 and @p33.
                int rows = docs.GetLength(0);
                var values = Enumerable.Range(0, rows).Select(i => $"(@p{2 * i}, @p{2 * i + 1})");
                // Cast<object>() walks the 2D array row by row, code then description, which
                // matches the placeholder numbering: 34 values for 34 parameters.
                noQuery($"INSERT INTO NomDocuments (Code, Descr) VALUES {string.Join(", ", values)};", docs.Cast<object>().ToArray());
            }
        }

        /// <summary>
        /// A sample of Combined Nomenclature (CN8) codes, not the full list. Seeded only into an
        /// empty table, so a fuller list loaded into NomTARIC stays.
        /// </summary>
        private void populateNomTARIC()
        {
            DataTable r = query("SELECT COUNT(*) AS cnt FROM NomTARIC");
            int n = 0;
            Int32.TryParse(r.Rows[0]["cnt"].ToString(), out n);

            if (n == 0)
            {
                object[] codes = {
                    "01012100", "02011000", "04011010", "04011090", "04090000", "07011000", "07019050", "07019090",
                    "07020000", "07031019", "07096010", "08039010", "08081080", "09011100", "09012100", "09021000",
                    "09023000", "10019900", "10059000", "12019000", "15121191", "17019910", "19059030", "22011011",
                    "22021000", "22030001", "22030009", "24022090", "27101241", "27101245", "27101249", "27101943",
                    "27112100", "27160000", "30049000", "39269097", "40111000", "48191000", "49019900", "61091000",
                    "73089098", "84713000", "85171300", "87032210", "94036010"
                };
                // One placeholder per code: the 45 codes become @p0 to @p44 in array order, all
                // inserted in a single statement.
                var values = Enumerable.Range(0, codes.Length).Select(i => $"(@p{i})");
                noQuery($"INSERT INTO NomTARIC (Code) VALUES {string.Join(", ", values)};", codes);
            }
        }
    }
}
