/*
 * Holds one account record: Acc, AccName and AccountType, with no FirmID.
 */
namespace ZalteNor.model
{
    public class AccNRA
    {
        public int id { get; set; }
        public string Acc { get; set; }
        public string AccName { get; set; }
        public string AccountType { get; set; }
    }
}
