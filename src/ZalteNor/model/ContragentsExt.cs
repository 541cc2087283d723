/*
 * Converts between a stored Contragents record, whose CompanyStructure column is XML text, and a
 * flat object that exposes the structure's parts as properties. The constructor copies the plain
 * fields, derives Customer and Supplier from type, and deserializes the XML when there is any.
 * export goes the other way: it rebuilds the CompanyStructure from the properties and serializes
 * it into a new Contragents. One static serializer serves both directions.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using BG.SAFT.Schema.XSD;

namespace ZalteNor.model
{
    /// <summary>
    /// A contragent with its CompanyStructure unpacked, as the contragents grid shows it.
    /// </summary>
    public class ContragentsExt
    {
        /// <summary>
        /// Built once and shared, because constructing an XmlSerializer on every call is costly.
        /// </summary>
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(CompanyStructure));

        public int id { get; set; }
        public string RegistrationNumber { get; set; }
        public string Name { get; set; }
        public string NameLatin { get; set; }
        public string ID2 { get; set; }
        public AddressStructure[] Address { get; set; }
        public ContactInformationStructure[] Contact { get; set; }
        public TaxIDStructure[] TaxRegistration { get; set; }
        public BankAccountStructure[] BankAccount { get; set; }
        public string RelatedParty { get; set; }
        public string RelatedPartyStartDate { get; set; }
        public string RelatedPartyEndDate { get; set; }
        public bool Customer { get; set; }
        public bool Supplier { get; set; }

        public ContragentsExt() { }

        public ContragentsExt(Contragents c)
        {
            id = c.id;
            RegistrationNumber = c.RegistrationNumber;
            Name = c.Name;
            ID2 = c.ID2;
            // Type 0 sets both flags, 1 sets only Customer and 2 sets only Supplier; any other
            // value also sets both.
            Customer = c.type != 2;
            Supplier = c.type != 1;
            if (string.IsNullOrWhiteSpace(c.CompanyStructure))
                return;

            CompanyStructure cs;
            using (var reader = new StringReader(c.CompanyStructure))
                cs = (CompanyStructure)serializer.Deserialize(reader);
            // Item holds either the name or the Latin name, as ItemElementName says. Only the
            // Latin one is copied here, since Name already came from the record.
            if (cs.ItemElementName == ItemChoiceType.NameLatin)
                NameLatin = cs.Item;
            Address = cs.Address;
            Contact = cs.Contact;
            TaxRegistration = cs.TaxRegistration;
            BankAccount = cs.BankAccount;
            RelatedParty = cs.RelatedParty.ToString();
            // Dates are copied only when their Specified flag is set, in the yyyy-MM-dd form that
            // export parses back with the invariant culture.
            if (cs.RelatedPartyStartDateSpecified)
                RelatedPartyStartDate = cs.RelatedPartyStartDate.ToString("yyyy-MM-dd");
            if (cs.RelatedPartyEndDateSpecified)
                RelatedPartyEndDate = cs.RelatedPartyEndDate.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Builds the table row: the CompanyStructure XML (Name, or NameLatin when Name is empty)
        /// and type 0 for both roles (or none), 1 for a customer only, 2 for a supplier only.
        /// </summary>
        public Contragents export()
        {
            var cs = new CompanyStructure();
            cs.RegistrationNumber = RegistrationNumber;
            // Example: a blank Name with NameLatin set picks NameLatin; every other case uses
            // Name, even when both are blank.
            cs.ItemElementName = string.IsNullOrWhiteSpace(Name) && !string.IsNullOrWhiteSpace(NameLatin) ? ItemChoiceType.NameLatin : ItemChoiceType.Name;
            cs.Item = cs.ItemElementName == ItemChoiceType.Name ? Name : NameLatin;
            cs.Address = Address;
            cs.Contact = Contact;
            cs.TaxRegistration = TaxRegistration;
            cs.BankAccount = BankAccount;
            CompanyStructureRelatedParty rp;
            // An empty or unparsable RelatedParty leaves the structure's default value in place.
            if (Enum.TryParse(RelatedParty, out rp))
                cs.RelatedParty = rp;
            DateTime dt;
            // The assignment inside the condition sets the Specified flag to the parse result, so
            // a blank or bad date is left out of the XML.
            if (cs.RelatedPartyStartDateSpecified = DateTime.TryParse(RelatedPartyStartDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                cs.RelatedPartyStartDate = dt;
            if (cs.RelatedPartyEndDateSpecified = DateTime.TryParse(RelatedPartyEndDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                cs.RelatedPartyEndDate = dt;

            var sw = new StringWriter();
            serializer.Serialize(sw, cs);

            // FirmID is not set here and stays 0, so callers fill it in.
            return new Contragents
            {
                id = id,
                RegistrationNumber = RegistrationNumber,
                Name = Name,
                ID2 = ID2,
                type = Customer == Supplier ? 0 : (Customer ? 1 : 2),
                CompanyStructure = sw.ToString()
            };
        }
    }
}
