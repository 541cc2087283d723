/*
 * Holds one account record: Acc, AccName and AccNra, alongside its id and FirmID.
 */
namespace ZalteNor.model
{
    public class AccClient
    {
        public int id { get; set; }
        public int FirmID { get; set; }
        public string Acc { get; set; }
        public string AccName { get; set; }
        public string AccNra { get; set; }
    }
}
