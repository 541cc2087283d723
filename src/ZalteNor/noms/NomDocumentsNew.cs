/*
 * Add dialog for a document record, with Code and Descr text fields.
 */
namespace ZalteNor.noms
{
    public class NomDocumentsNew : NomNewForm
    {
        public NomDocumentsNew(NomDocuments parent)
            : base("Нов документ", parent.insertAllVerify, parent.find, "Code|Код", "Descr|Описание")
        {
        }
    }
}
