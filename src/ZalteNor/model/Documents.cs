/*
 * Holds one document record: a Code and its Descr, with id.
 */
namespace ZalteNor.model
{
    public class Documents
    {
        public int id { get; set; }
        public string Code { get; set; }
        public string Descr { get; set; }
    }
}
