/*
 * Seeds the NomPaymentMethod lookup table with a fixed set of nine payment method rows, and
 * rebuilds it whenever its row count is not nine. The count is read through query, while the
 * delete and the batched inserts both go through noQuery.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SQLite;


namespace ZalteNor
{
    public partial class DatabaseHandler
    {
        /// <summary>
        /// Only the row count is checked, so nine rows with different contents are kept as they
        /// are; a table with, say, 12 rows is wiped and refilled.
        /// </summary>
        private void populateNomPaymentMethod()
        {
            DataTable r = query("SELECT COUNT(*) AS cnt FROM NomPaymentMethod");
            int n = 0;
            // If the count cannot be parsed, n stays 0 and the table is reseeded.
            Int32.TryParse(r.Rows[0]["cnt"].ToString(), out n);

            if (n != 9)
            {
                // Clear existing records if any
                noQuery(string.Format("DELETE FROM NomPaymentMethod"));

                // Insert new records without explicit Id
                string[] queries = {
                    "BEGIN TRANSACTION;",
                    "INSERT INTO NomPaymentMethod (PaymentMethod, Description1, PaymentMechanism, Description2) VALUES ('01', 'Пари в брой', '10', 'Пари в брой');",
                    "INSERT INTO NomPaymentMethod (PaymentMethod, Description1, PaymentMechanism, Description2) VALUES ('02', 'Прихващане', '97', 'Прихващане между контрагенти');",
                    "INSERT INTO NomPaymentMethod (PaymentMethod, Description1, PaymentMechanism, Description2) VALUES ('02', 'Прихващане', '98', 'Бартер');",
                    "INSERT INTO NomPaymentMethod (PaymentMethod, Description1, PaymentMechanism, Description2) VALUES ('02', 'Прихващане', '99', 'Подотчетни лица');",
                    "INSERT INTO NomPaymentMethod (PaymentMethod, Description1, PaymentMechanism, Description2) VALUES ('03', 'Безкасово плащане', '20', 'С чек');",
                    "INSERT INTO NomPaymentMethod (PaymentMethod, Description1, PaymentMechanism, Description2) VALUES ('03', 'Безкасово плащане', '42', 'Плащане по банкова сметка');",
                    "INSERT INTO NomPaymentMethod (PaymentMethod, Description1, PaymentMechanism, Description2) VALUES ('03', 'Безкасово плащане', '48', 'Банкова карта');",
                    "INSERT INTO NomPaymentMethod (PaymentMethod, Description1, PaymentMechanism, Description2) VALUES ('03', 'Безкасово плащане', '68', 'Услуги за онлайн плащане');",
                    "INSERT INTO NomPaymentMethod (PaymentMethod, Description1, PaymentMechanism, Description2) VALUES ('03', 'Безкасово плащане', '30', 'Ваучер');",
                    "COMMIT;"
                };

                // Joining the statements lets a single noQuery call run the whole BEGIN…COMMIT
                // batch; the DELETE above runs on its own, before it.
                string query2 = string.Join(" ", queries);
                noQuery(query2);
            }
        }
    }
}
