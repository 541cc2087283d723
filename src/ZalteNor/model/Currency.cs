/*
 * Holds one currency: its Code and Descr, with id and FirmID.
 */
namespace ZalteNor.model
{
    public class Currency
    {
        public int id { get; set; }
        public int FirmID { get; set; }
        public string Code { get; set; }
        public string Descr { get; set; }
    }
}
