/*
 * Holds one record that pairs a PaymentMethod code and a PaymentMechanism code, each with its own
 * description.
 */
namespace ZalteNor.model
{
    public class PaymentMethods
    {
        public int id { get; set; }
        public string PaymentMethod { get; set; }
        public string Description1 { get; set; }
        public string PaymentMechanism { get; set; }
        public string Description2 { get; set; }
    }
}
