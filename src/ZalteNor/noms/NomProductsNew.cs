namespace ZalteNor.noms
{
    /// <summary>
    /// The tax is not asked for here: the products window sets it through its Tax button.
    /// </summary>
    public class NomProductsNew : NomNewForm
    {
        public NomProductsNew(NomProducts parent, int firmID)
            : base("Нов продукт", parent.insertAllVerify, parent.find, "ProductCode|Код", "GoodsServicesID|*Продукт/Услуга",
                   "ProductGroup|*Група", "Description|Описание", "ProductCommodityCode|Код по NC8_TARIC",
                   "ProductNumberCode|*EAN / баркод / код етикет", "ValuationMethod|*Метод за оценка", "UOMBase|Основна мерна единица",
                   "UOMStandard|Стандартна мерна единица", "UOMToUOMBaseConversionFactor|Коеф. на преобразуване мерни единици")
        {
        }
    }
}
