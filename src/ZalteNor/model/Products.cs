/*
 * Holds one product record for a FirmID. Every field other than id and FirmID is a string,
 * including UOMToUOMBaseConversionFactor, so the conversion factor is stored as text and has to be
 * parsed wherever it is used as a number.
 */
namespace ZalteNor.model
{
    public class Products
    {
        public int id { get; set; }
        public int FirmID { get; set; }
        public string ProductCode { get; set; }
        public string GoodsServicesID { get; set; }
        public string ProductGroup { get; set; }
        public string Description { get; set; }
        public string ProductCommodityCode { get; set; }
        public string ProductNumberCode { get; set; }
        public string ValuationMethod { get; set; }
        public string UOMBase { get; set; }
        public string UOMStandard { get; set; }
        public string UOMToUOMBaseConversionFactor { get; set; }
        public string Tax { get; set; }
    }
}
