namespace ZalteNor.model
{
    /// <summary>
    /// A row of the amount grid; the grid's DataPropertyNames (Amount, CurrencyCode, ...) bind
    /// to these properties without regard to case.
    /// </summary>
    public class Amount
    {
        public decimal amount { get; set; }
        public string currencyCode { get; set; }
        public decimal currencyAmount { get; set; }
        public decimal exchangeRate { get; set; }
    }
}
