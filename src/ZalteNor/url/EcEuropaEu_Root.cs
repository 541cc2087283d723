namespace ZalteNor.url
{
    /// <summary>The part of the VIES VAT answer that the look-ups read.</summary>
    public class EcEuropaEu_Root
    {
        public string address { get; set; }
    }
}
