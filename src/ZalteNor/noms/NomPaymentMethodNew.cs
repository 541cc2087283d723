/*
 * Add dialog with four text fields: the PaymentMethod and PaymentMechanism codes, each followed by
 * its description.
 */
namespace ZalteNor.noms
{
    public class NomPaymentMethodNew : NomNewForm
    {
        public NomPaymentMethodNew(NomPaymentMethod parent)
            : base("Нов механизъм за плащане", parent.insertAllVerify, parent.find, "PaymentMethod|Код за начин на плащане",
                   "Description1|Описание", "PaymentMechanism|Код за механизъм на плащане", "Description2|Описание")
        {
        }
    }
}
