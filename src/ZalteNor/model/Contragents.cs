using System.Data;

namespace ZalteNor.model
{
    /// <summary>
    /// A NomContragents row. The property order gives the columns of a grid bound to a list of
    /// these: RegistrationNumber at 1 and Name at 2. CompanyStructure holds the XML of a
    /// BG.SAFT.Schema.XSD.CompanyStructure (root element without namespace). type: 0 both,
    /// 1 customer, 2 supplier.
    /// </summary>
    public class Contragents
    {
        public int id { get; set; }
        public string RegistrationNumber { get; set; }
        public string Name { get; set; }
        public string ID2 { get; set; }
        public int type { get; set; }
        public string CompanyStructure { get; set; }
        public int FirmID { get; set; }

        public DataTable exportEmptyTable()
        {
            var dt = new DataTable("NomContragents");
            dt.Columns.Add("id", typeof(int));
            dt.Columns.Add("RegistrationNumber", typeof(string));
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("ID2", typeof(string));
            dt.Columns.Add("type", typeof(int));
            dt.Columns.Add("CompanyStructure", typeof(string));
            dt.Columns.Add("FirmID", typeof(int));
            return dt;
        }

        public DataRow fillRow(DataRow row)
        {
            row["id"] = id;
            row["RegistrationNumber"] = RegistrationNumber ?? "";
            row["Name"] = Name ?? "";
            row["ID2"] = ID2 ?? "";
            row["type"] = type;
            row["CompanyStructure"] = CompanyStructure ?? "";
            row["FirmID"] = FirmID;
            return row;
        }
    }
}
