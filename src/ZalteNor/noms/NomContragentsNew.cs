/*
 * Add dialog for a contragent. It overrides getTable so that the inserted row passes through
 * ContragentsExt.export and carries the full NomContragents column set instead of the base layout.
 */
using System.Data;
using ZalteNor.model;

namespace ZalteNor.noms
{
    /// <summary>
    /// Builds the partner's CompanyStructure and type as the contragents window stores them.
    /// </summary>
    public class NomContragentsNew : NomNewForm
    {
        private readonly int firmID;

        public NomContragentsNew(NomContragents parent, int firmID)
            : base("Нов контрагент", parent.insertAllVerify, parent.find, "RegistrationNumber|Уникален ИД на компанията", "Name|Име",
                   "ID2|ID2", "type|Вид|Клиент и доставчик;Клиент;Доставчик")
        {
            this.firmID = firmID;
        }

        protected override DataTable getTable()
        {
            // The first drop-down choice sets both flags, the second only Customer and the third
            // only Supplier, so export yields type 0, 1 or 2.
            Contragents c = new ContragentsExt
            {
                RegistrationNumber = value("RegistrationNumber"), Name = value("Name"), ID2 = value("ID2"),
                Customer = value("type") != "Доставчик", Supplier = value("type") != "Клиент"
            }.export();
            // export leaves FirmID unset, so the firm passed to the constructor is applied here.
            c.FirmID = firmID;
            DataTable dt = c.exportEmptyTable();
            dt.Rows.Add(c.fillRow(dt.NewRow()));
            return dt;
        }
    }
}
