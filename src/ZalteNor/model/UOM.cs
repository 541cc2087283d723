/*
 * Holds one UOM record for a FirmID: Code, Descr, firmCode, and a ratio stored as text.
 */
namespace ZalteNor.model
{
    public class UOM
    {
        public int id { get; set; }
        public int FirmID { get; set; }
        public string Code { get; set; }
        public string Descr { get; set; }
        public string firmCode { get; set; }
        public string ratio { get; set; }
    }
}
