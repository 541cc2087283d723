/*
 * Add dialog for Acc and AccName, with AccountType as a drop-down whose choices are the
 * Util.getAllAccountType values joined by semicolons.
 */
namespace ZalteNor.noms
{
    public class NomAccNRANew : NomNewForm
    {
        public NomAccNRANew(NomAccNRA parent)
            : base("Нова сметка НАП", parent.insertAllVerify, parent.find, "Acc|Сметка", "AccName|Име",
                   "AccountType|Тип сметка|" + string.Join(";", Util.getAllAccountType()))
        {
        }
    }
}
