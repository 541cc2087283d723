/*
 * Add dialog with three text fields, Acc, AccName and AccNra, inserted through the parent window.
 */
namespace ZalteNor.noms
{
    public class NomAccClientNew : NomNewForm
    {
        public NomAccClientNew(NomAccClient parent)
            : base("Нова сметка", parent.insertAllVerify, parent.find, "Acc|Сметка", "AccName|Име", "AccNra|Сметка НАП")
        {
        }
    }
}
