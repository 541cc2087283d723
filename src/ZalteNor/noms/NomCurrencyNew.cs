/*
 * Add dialog for a currency, with Code and Descr text fields.
 */
namespace ZalteNor.noms
{
    public class NomCurrencyNew : NomNewForm
    {
        public NomCurrencyNew(NomCurrency parent)
            : base("Нова валута", parent.insertAllVerify, parent.find, "Code|Код", "Descr|Описание")
        {
        }
    }
}
