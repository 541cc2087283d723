/*
 * A new-unit-of-measure form: the base form gets the parent list's insert-and-verify and search,
 * plus four fields.
 */
namespace ZalteNor.noms
{
    public class NomUOMNew : NomNewForm
    {
        public NomUOMNew(NomUOM parent)
            : base("Нова мерна единица", parent.insertAllVerify, parent.find, "Code|Код", "Descr|Описание",
                   "firmCode|Код на фирмата", "ratio|Коеф. на преобразуване мерни единици")
        {
        }
    }
}
