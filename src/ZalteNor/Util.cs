/*
 * Static helpers shared by the Windows Forms screens: code-to-label tables with lookups, grid-row
 * and DataTable conversions, null-tolerant reads of LINQ to XML elements, a period string built
 * from an AuditFile header, prefix classification of contragent identifiers, and spreadsheet
 * column-letter arithmetic. The tables are public, static and mutable, so any edit to them is seen
 * by every caller. Most "code - label" tables feed combo boxes through the getAll* methods.
 * setComboValue then selects an entry by prefix, and getSimpleName or getFullName moves between a
 * bare code and its "code - label" text. The XElement helpers treat a missing element and a
 * whitespace-only one alike, and populateClientsXML relies on this to skip empty fields.
 */
using ZalteNor.model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using BG.SAFT.Schema.XSD;

namespace ZalteNor {
    public class Util {
        /// <summary>
        /// Two-letter codes that setTypeToContragentID checks against the upper-cased first two
        /// characters of an id; a match there yields the "11" prefix. The list uses "EL" and "XI",
        /// so "GR" and "GB" are not members, and such ids go on to the dictCountries check.
        /// </summary>
        public static List<string> euCountries = new List<string>()
        {
                "AT",
                "BE",
                "CY",
                "CZ",
                "DE",
                "DK",
                "EE",
                "EL",
                "ES",
                "FI",
                "FR",
                "HU",
                "IE",
                "IT",
                "LT",
                "LU",
                "LV",
                "MT",
                "NL",
                "PL",
                "PT",
                "RO",
                "SE",
                "SI",
                "SK",
                "HR",
                "XI"
        };

        /// <summary>
        /// Keys are six-digit codes, and each value repeats its key before " - ", so getSimpleName
        /// on a value returns the key again. getAllVatTaxTypes exposes the values, and
        /// getVatTaxType maps a key to its value, with "" for a null or unknown key.
        /// </summary>
        public static Dictionary<string, string> dictVatTaxTypes = new Dictionary<string, string>()
        {
                {  "100010", "100010 - Данъчно задължено лице, регистрирано за целите на ДДС" },
                {  "100020", "100020 - Всяко друго данъчно задължено лице" },
                {  "100030", "100030 - Данъчно незадължено лице"}
        };

        /// <summary>
        /// Same "key - label" shape as the VAT table; it is read through getAllTaxAccounts and
        /// getTaxAccount.
        /// </summary>
        public static Dictionary<string, string> dictTaxAccounts = new Dictionary<string, string>()
        {
            { "A", "A - за търговски предприятия" },
            { "BANK", "BANK - за кредитни институции и небанкови финансови институции" },
            { "INSURANCE", "INSURANCE - застрахователни компании" },
            { "P", "P - за бюджетни предприятия" }
        };

        /// <summary>
        /// File-type letters mapped to Bulgarian labels. dictFileTypeXML holds the exact reverse,
        /// so a label chosen from getAllHeaderComments can be turned back into its letter.
        /// formPeriodFromAF compares the header letter in lower case against "m".
        /// </summary>
        public static Dictionary<string, string> dictFileType = new Dictionary<string, string>()
        {
            { "M", "Месечен" },
            { "A", "Годишен" },
            { "D", "При поискване" }
        };
        /// <summary>
        /// Inverse of dictFileType, mapping label to letter. The two tables must be edited
        /// together, or a round trip from letter to label and back breaks.
        /// </summary>
        public static Dictionary<string, string> dictFileTypeXML = new Dictionary<string, string>()
        {
            { "Месечен", "M" },
            { "Годишен", "A" },
            { "При поискване", "D" }
        };

        /// <summary>
        /// Accepts either a Bulgarian label or an English element name as the key and always yields
        /// the Bulgarian label, so getAddressType normalizes both spellings. getAllAddressTypes
        /// returns the keys, so a combo filled from it lists all ten spellings.
        /// </summary>
        public static Dictionary<string, string> dictAddressType = new Dictionary<string, string>()
        {
            { "Адрес", "Адрес" },
            { "Пощенски адрес","Пощенски адрес" },
            { "Адрес за фактуриране","Адрес за фактуриране" },
            { "Адрес за доставка","Адрес за доставка" },
            { "Адрес на изпращача","Адрес на изпращача" },
            { "StreetAddress","Адрес" },
            { "PostalAddress","Пощенски адрес" },
            { "BillingAddress","Адрес за фактуриране" },
            { "ShipToAddress","Адрес за доставка" },
            { "ShipFromAddress","Адрес на изпращача" },
        };

        /// <summary>
        /// Counterpart of dictAddressType that normalizes both spellings to the English name; for
        /// example, "Адрес" and "StreetAddress" both give "StreetAddress".
        /// </summary>
        public static Dictionary<string, string> dictAddressTypeEN = new Dictionary<string, string>()
        {
            { "Адрес", "StreetAddress" },
            { "Пощенски адрес","PostalAddress" },
            { "Адрес за фактуриране","BillingAddress" },
            { "Адрес за доставка","ShipToAddress" },
            { "Адрес на изпращача","ShipFromAddress" },
            { "StreetAddress","StreetAddress" },
            { "PostalAddress","PostalAddress" },
            { "BillingAddress","BillingAddress" },
            { "ShipToAddress","ShipToAddress" },
            { "ShipFromAddress","ShipFromAddress" },
        };
        /// <summary>
        /// Same bilingual pattern as the address tables: "Bifunctional" and "Активно-пасивна" both
        /// map to the Bulgarian label.
        /// </summary>
        public static Dictionary<string, string> dictAccountType = new Dictionary<string, string>()
        {
            { "Активна", "Активна" },
            { "Пасивна","Пасивна" },
            { "Активно-пасивна","Активно-пасивна" },
            { "Active","Активна" },
            { "Passive","Пасивна" },
            { "Bifunctional","Активно-пасивна" },
        };

        /// <summary>
        /// Twin of dictAccountType that normalizes to English; "Активна" gives "Active".
        /// </summary>
        public static Dictionary<string, string> dictAccountTypeEN = new Dictionary<string, string>()
        {
            { "Активна", "Active" },
            { "Пасивна","Passive" },
            { "Активно-пасивна","Bifunctional" },
            { "Active","Active" },
            { "Passive","Passive" },
            { "Bifunctional","Bifunctional" },
        };

        /// <summary>
        /// Keys have the form "ItemN", and each value starts with the digit N, then " - " and a
        /// label.
        /// </summary>
        public static Dictionary<string, string> dictPartsOfGroup = new Dictionary<string, string>()
        {
            { "Item1", "1 - Централа на местна група" },
            { "Item2","2 - Централа на мултинационална група" },
            { "Item3","3 - Част от местна група" },
            { "Item4","4 - Част от мултинационална група" },
            { "Item5","5 - Не" },
        };

        /// <summary>
        /// Keys are "BG-" plus two digits. getSimpleName splits on the spaced " - " separator, so
        /// the hyphen inside the key survives: "BG-01 - Благоевград" gives "BG-01".
        /// </summary>
        public static Dictionary<string, string> dictRegions = new Dictionary<string, string>()
        {
            { "BG-01","BG-01 - Благоевград" },
            { "BG-02","BG-02 - Бургас" },
            { "BG-08","BG-08 - Добрич" },
            { "BG-07","BG-07 - Габрово" },
            { "BG-26","BG-26 - Хасково" },
            { "BG-09","BG-09 - Кърджали" },
            { "BG-10","BG-10 - Кюстендил" },
            { "BG-11","BG-11 - Ловеч" },
            { "BG-12","BG-12 - Монтана" },
            { "BG-13","BG-13 - Пазарджик" },
            { "BG-14","BG-14 - Перник" },
            { "BG-15","BG-15 - Плевен" },
            { "BG-16","BG-16 - Пловдив" },
            { "BG-17","BG-17 - Разград" },
            { "BG-18","BG-18 - Русе" },
            { "BG-27","BG-27 - Шумен" },
            { "BG-19","BG-19 - Силистра" },
            { "BG-20","BG-20 - Сливен" },
            { "BG-21","BG-21 - Смолян" },
            { "BG-23","BG-23 - Софийска област" },
            { "BG-22","BG-22 - София" },
            { "BG-24","BG-24 - Стара Загора" },
            { "BG-25","BG-25 - Търговище" },
            { "BG-03","BG-03 - Варна" },
            { "BG-04","BG-04 - Велико Търново" },
            { "BG-05","BG-05 - Видин" },
            { "BG-06","BG-06 - Враца" },
            { "BG-28","BG-28 - Ямбол" },
        };

        /// <summary>
        /// Every value is the key, then " - ", then a name, which getFullName and getSimpleName
        /// rely on. The table holds both "EL" and "GR", and both "GB" and "XI".
        /// setTypeToContragentID uses these keys for the "12" prefix once the EU check has failed.
        /// </summary>
        public static Dictionary<string, string> dictCountries = new Dictionary<string, string>()
        {
            { "AD", "AD - Andorra" },
            { "AE", "AE - United Arab Emirates" },
            { "AF", "AF - Afghanistan" },
            { "AG", "AG - Antigua and Barbuda" },
            { "AI", "AI - Anguilla" },
            { "AL", "AL - Albania" },
            { "AM", "AM - Armenia" },
            { "AO", "AO - Angola" },
            { "AQ", "AQ - Antarctica" },
            { "AR", "AR - Argentina" },
            { "AS", "AS - American Samoa" },
            { "AT", "AT - Austria" },
            { "AU", "AU - Australia" },
            { "AW", "AW - Aruba" },
            { "AX", "AX - Åland Islands" },
            { "AZ", "AZ - Azerbaijan" },
            { "BA", "BA - Bosnia and Herzegovina" },
            { "BB", "BB - Barbados" },
            { "BD", "BD - Bangladesh" },
            { "BE", "BE - Belgium" },
            { "BF", "BF - Burkina Faso" },
            { "BG", "BG - Bulgaria" },
            { "BH", "BH - Bahrain" },
            { "BI", "BI - Burundi" },
            { "BJ", "BJ - Benin" },
            { "BL", "BL - Saint Barthélemy" },
            { "BM", "BM - Bermuda" },
            { "BN", "BN - Brunei Darussalam" },
            { "BO", "BO - Bolivia (Plurinational State of)" },
            { "BQ", "BQ - Bonaire, Sint Eustatius and Saba" },
            { "BR", "BR - Brazil" },
            { "BS", "BS - Bahamas" },
            { "BT", "BT - Bhutan" },
            { "BV", "BV - Bouvet Island" },
            { "BW", "BW - Botswana" },
            { "BY", "BY - Belarus" },
            { "BZ", "BZ - Belize" },
            { "CA", "CA - Canada" },
            { "CC", "CC - Cocos (Keeling) Islands" },
            { "CD", "CD - Congo, Democratic Republic of the" },
            { "CF", "CF - Central African Republic" },
            { "CG", "CG - Congo" },
            { "CH", "CH - Switzerland" },
            { "CI", "CI - Côte d'Ivoire" },
            { "CK", "CK - Cook Islands" },
            { "CL", "CL - Chile" },
            { "CM", "CM - Cameroon" },
            { "CN", "CN - China" },
            { "CO", "CO - Colombia" },
            { "CR", "CR - Costa Rica" },
            { "CU", "CU - Cuba" },
            { "CV", "CV - Cabo Verde" },
            { "CW", "CW - Curaçao" },
            { "CX", "CX - Christmas Island" },
            { "CY", "CY - Cyprus" },
            { "CZ", "CZ - Czechia" },
            { "DE", "DE - Germany" },
            { "DJ", "DJ - Djibouti" },
            { "DK", "DK - Denmark" },
            { "DM", "DM - Dominica" },
            { "DO", "DO - Dominican Republic" },
            { "DZ", "DZ - Algeria" },
            { "EC", "EC - Ecuador" },
            { "EE", "EE - Estonia" },
            { "EG", "EG - Egypt" },
            { "EH", "EH - Western Sahara" },
            { "ER", "ER - Eritrea" },
            { "ES", "ES - Spain" },
            { "ET", "ET - Ethiopia" },
            { "FI", "FI - Finland" },
            { "FJ", "FJ - Fiji" },
            { "FK", "FK - Falkland Islands (Malvinas)" },
            { "FM", "FM - Micronesia (Federated States of)" },
            { "FO", "FO - Faroe Islands" },
            { "FR", "FR - France" },
            { "GA", "GA - Gabon" },
            { "GB", "GB - United Kingdom of Great Britain (except Northern Ireland)" },
            { "GD", "GD - Grenada" },
            { "GE", "GE - Georgia" },
            { "GF", "GF - French Guiana" },
            { "GG", "GG - Guernsey" },
            { "GH", "GH - Ghana" },
            { "GI", "GI - Gibraltar" },
            { "GL", "GL - Greenland" },
            { "GM", "GM - Gambia" },
            { "GN", "GN - Guinea" },
            { "GP", "GP - Guadeloupe" },
            { "GQ", "GQ - Equatorial Guinea" },
            { "GR", "GR - Greece" },
            { "GS", "GS - South Georgia and the South Sandwich Islands" },
            { "GT", "GT - Guatemala" },
            { "GU", "GU - Guam" },
            { "GW", "GW - Guinea-Bissau" },
            { "GY", "GY - Guyana" },
            { "HK", "HK - Hong Kong" },
            { "HM", "HM - Heard Island and McDonald Islands" },
            { "HN", "HN - Honduras" },
            { "HR", "HR - Croatia" },
            { "HT", "HT - Haiti" },
            { "HU", "HU - Hungary" },
            { "ID", "ID - Indonesia" },
            { "IE", "IE - Ireland" },
            { "IL", "IL - Israel" },
            { "IM", "IM - Isle of Man" },
            { "IN", "IN - India" },
            { "IO", "IO - British Indian Ocean Territory" },
            { "IQ", "IQ - Iraq" },
            { "IR", "IR - Iran (Islamic Republic of)" },
            { "IS", "IS - Iceland" },
            { "IT", "IT - Italy" },
            { "JE", "JE - Jersey" },
            { "JM", "JM - Jamaica" },
            { "JO", "JO - Jordan" },
            { "JP", "JP - Japan" },
            { "KE", "KE - Kenya" },
            { "KG", "KG - Kyrgyzstan" },
            { "KH", "KH - Cambodia" },
            { "KI", "KI - Kiribati" },
            { "KM", "KM - Comoros" },
            { "KN", "KN - Saint Kitts and Nevis" },
            { "KP", "KP - Korea (Democratic People's Republic of)" },
            { "KR", "KR - Korea, Republic of" },
            { "KW", "KW - Kuwait" },
            { "KY", "KY - Cayman Islands" },
            { "KZ", "KZ - Kazakhstan" },
            { "LA", "LA - Lao People's Democratic Republic" },
            { "LB", "LB - Lebanon" },
            { "LC", "LC - Saint Lucia" },
            { "LI", "LI - Liechtenstein" },
            { "LK", "LK - Sri Lanka" },
            { "LR", "LR - Liberia" },
            { "LS", "LS - Lesotho" },
            { "LT", "LT - Lithuania" },
            { "LU", "LU - Luxembourg" },
            { "LV", "LV - Latvia" },
            { "LY", "LY - Libya" },
            { "MA", "MA - Morocco" },
            { "MC", "MC - Monaco" },
            { "MD", "MD - Moldova, Republic of" },
            { "ME", "ME - Montenegro" },
            { "MF", "MF - Saint Martin (French part)" },
            { "MG", "MG - Madagascar" },
            { "MH", "MH - Marshall Islands" },
            { "MK", "MK - North Macedonia" },
            { "ML", "ML - Mali" },
            { "MM", "MM - Myanmar" },
            { "MN", "MN - Mongolia" },
            { "MO", "MO - Macao" },
            { "MP", "MP - Northern Mariana Islands" },
            { "MQ", "MQ - Martinique" },
            { "MR", "MR - Mauritania" },
            { "MS", "MS - Montserrat" },
            { "MT", "MT - Malta" },
            { "MU", "MU - Mauritius" },
            { "MV", "MV - Maldives" },
            { "MW", "MW - Malawi" },
            { "MX", "MX - Mexico" },
            { "MY", "MY - Malaysia" },
            { "MZ", "MZ - Mozambique" },
            { "NA", "NA - Namibia" },
            { "NC", "NC - New Caledonia" },
            { "NE", "NE - Niger" },
            { "NF", "NF - Norfolk Island" },
            { "NG", "NG - Nigeria" },
            { "NI", "NI - Nicaragua" },
            { "NL", "NL - Netherlands" },
            { "NO", "NO - Norway" },
            { "NP", "NP - Nepal" },
            { "NR", "NR - Nauru" },
            { "NU", "NU - Niue" },
            { "NZ", "NZ - New Zealand" },
            { "OM", "OM - Oman" },
            { "PA", "PA - Panama" },
            { "PE", "PE - Peru" },
            { "PF", "PF - French Polynesia" },
            { "PG", "PG - Papua New Guinea" },
            { "PH", "PH - Philippines" },
            { "PK", "PK - Pakistan" },
            { "PL", "PL - Poland" },
            { "PM", "PM - Saint Pierre and Miquelon" },
            { "PN", "PN - Pitcairn" },
            { "PR", "PR - Puerto Rico" },
            { "PS", "PS - Palestine, State of" },
            { "PT", "PT - Portugal" },
            { "PW", "PW - Palau" },
            { "PY", "PY - Paraguay" },
            { "QA", "QA - Qatar" },
            { "RE", "RE - Réunion" },
            { "RO", "RO - Romania" },
            { "RS", "RS - Serbia" },
            { "RU", "RU - Russian Federation" },
            { "RW", "RW - Rwanda" },
            { "SA", "SA - Saudi Arabia" },
            { "SB", "SB - Solomon Islands" },
            { "SC", "SC - Seychelles" },
            { "SD", "SD - Sudan" },
            { "SE", "SE - Sweden" },
            { "SG", "SG - Singapore" },
            { "SH", "SH - Saint Helena, Ascension and Tristan da Cunha" },
            { "SI", "SI - Slovenia" },
            { "SJ", "SJ - Svalbard and Jan Mayen" },
            { "SK", "SK - Slovakia" },
            { "SL", "SL - Sierra Leone" },
            { "SM", "SM - San Marino" },
            { "SN", "SN - Senegal" },
            { "SO", "SO - Somalia" },
            { "SR", "SR - Suriname" },
            { "SS", "SS - South Sudan" },
            { "ST", "ST - Sao Tome and Principe" },
            { "SV", "SV - El Salvador" },
            { "SX", "SX - Sint Maarten (Dutch part)" },
            { "SY", "SY - Syrian Arab Republic" },
            { "SZ", "SZ - Eswatini" },
            { "TC", "TC - Turks and Caicos Islands" },
            { "TD", "TD - Chad" },
            { "TF", "TF - French Southern Territories" },
            { "TG", "TG - Togo" },
            { "TH", "TH - Thailand" },
            { "TJ", "TJ - Tajikistan" },
            { "TK", "TK - Tokelau" },
            { "TL", "TL - Timor-Leste" },
            { "TM", "TM - Turkmenistan" },
            { "TN", "TN - Tunisia" },
            { "TO", "TO - Tonga" },
            { "TR", "TR - Turkey" },
            { "TT", "TT - Trinidad and Tobago" },
            { "TV", "TV - Tuvalu" },
            { "TW", "TW - Taiwan, Province of China" },
            { "TZ", "TZ - Tanzania, United Republic of" },
            { "UA", "UA - Ukraine" },
            { "UG", "UG - Uganda" },
            { "UM", "UM - United States Minor Outlying Islands" },
            { "US", "US - United States of America" },
            { "UY", "UY - Uruguay" },
            { "UZ", "UZ - Uzbekistan" },
            { "VA", "VA - Holy See" },
            { "VC", "VC - Saint Vincent and the Grenadines" },
            { "VE", "VE - Venezuela (Bolivarian Republic of)" },
            { "VG", "VG - Virgin Islands (British)" },
            { "VI", "VI - Virgin Islands (U.S.)" },
            { "VN", "VN - Viet Nam" },
            { "VU", "VU - Vanuatu" },
            { "WF", "WF - Wallis and Futuna" },
            { "WS", "WS - Samoa" },
            { "YE", "YE - Yemen" },
            { "YT", "YT - Mayotte" },
            { "ZA", "ZA - South Africa" },
            { "ZM", "ZM - Zambia" },
            { "ZW", "ZW - Zimbabwe" },
            { "XI", "XI - United Kingdom (Northern Ireland)" },
            { "XK", "XK - Kosovo" },
            { "EL", "EL - Greece" },
        };

        /// <summary>
        /// Private, so the all-static class cannot be instantiated.
        /// </summary>
        private Util() {
        }

        /// <summary>
        /// A null grid and an out-of-range row index both count as empty, and a cell holding only
        /// whitespace counts as blank. The row is non-empty as soon as one cell's text has a
        /// non-space character.
        /// </summary>
        public static Boolean isGridRowEmpty(DataGridView grid, int row) {
            if (grid == null) return true;
            if (row < 0 || row >= grid.Rows.Count) return true;
            for (int i = 0; i < grid.Rows[row].Cells.Count; i++) {
                if (grid.Rows[row].Cells[i].Value != null && !grid.Rows[row].Cells[i].Value.ToString().Trim().Equals("")) return false;
            }

            return true;
        }

        /// <summary>
        /// Copies one grid row into a ContragentsExt by column name and returns what its export
        /// produces. Every named column must exist in the row's grid, or the cell lookup throws.
        /// Scalar fields are taken from cell values as text. The address, contact, tax and bank
        /// arrays are taken from the cell Tag, where they must already be stored as exactly those
        /// array types.
        /// </summary>
        public static Contragents fillStruct(DataGridViewRow row) {
            ContragentsExt c = new ContragentsExt();

            if (row.Cells["id"].Value != null) {
                int idInt = 0;
                // A non-numeric id leaves idInt at 0, so the record goes out with id 0 rather than
                // failing.
                int.TryParse(row.Cells["id"].Value.ToString(), out idInt);
                c.id = idInt;
            }

            if (row.Cells["RegistrationNumber"].Value != null) c.RegistrationNumber = row.Cells["RegistrationNumber"].Value.ToString();
            if (row.Cells["Name"].Value != null) c.Name = row.Cells["Name"].Value.ToString();
            if (row.Cells["NameLatin"].Value != null) c.NameLatin = row.Cells["NameLatin"].Value.ToString();
            if (row.Cells["Address"].Tag != null) c.Address = (AddressStructure[])row.Cells["Address"].Tag;
            if (row.Cells["Contact"].Tag != null) c.Contact = (ContactInformationStructure[])row.Cells["Contact"].Tag;
            if (row.Cells["TaxRegistration"].Tag != null) c.TaxRegistration = (TaxIDStructure[])row.Cells["TaxRegistration"].Tag;
            if (row.Cells["BankAccount"].Tag != null) c.BankAccount = (BankAccountStructure[])row.Cells["BankAccount"].Tag;
            if (row.Cells["RelatedParty"].Value != null) c.RelatedParty = row.Cells["RelatedParty"].Value.ToString();
            if (row.Cells["RelatedPartyStartDate"].Value != null) c.RelatedPartyStartDate = row.Cells["RelatedPartyStartDate"].Value.ToString();
            if (row.Cells["RelatedPartyEndDate"].Value != null) c.RelatedPartyEndDate = row.Cells["RelatedPartyEndDate"].Value.ToString();
            if (row.Cells["ID2"].Value != null) c.ID2 = row.Cells["ID2"].Value.ToString();
            // These casts unbox directly, so the cell must hold an actual bool; a string "True"
            // would throw InvalidCastException. A null value leaves the flag at its default.
            if (row.Cells["Customer"].Value != null) c.Customer = (Boolean)row.Cells["Customer"].Value;
            if (row.Cells["Supplier"].Value != null) c.Supplier = (Boolean)row.Cells["Supplier"].Value;

            return c.export();
        }

        /// <summary>
        /// Builds a "dd.MM.yyyy - dd.MM.yyyy" text from the header's selection criteria, and
        /// HeaderComment picks the branch; a missing or blank comment counts as "m". Items and
        /// ItemsElementName are parallel arrays, so the element name at index i tells how to read
        /// the item at the same index. Both DateTime locals start as DateTime.Now and change only
        /// when a parse writes them; a failed TryParseExact sets its out value to
        /// DateTime.MinValue.
        /// </summary>
        public static String formPeriodFromAF(AuditFile af) {
            String strPeriod = "";
            DateTime dt_start = DateTime.Now;
            DateTime dt_end = DateTime.Now;

            String headerComment = "m";
            if (af.Header.HeaderComment != null && !string.IsNullOrWhiteSpace(af.Header.HeaderComment.ToString())) headerComment = af.Header.HeaderComment.ToString().ToLower();

            // In the monthly branch, text from SelectionStartDate and SelectionEndDate is only a
            // fallback, which a valid month pair overrides below.
            if (headerComment.Equals("m")) { //  месечен файл
                int prdStart = 0;
                int prdStartY = 0;

                int prdEnd = 0;
                int prdEndY = 0;
                // Month and year items are parsed from their text. An item that is not an integer
                // leaves its variable at 0, which the month range check below rejects.
                for (var i = 0; i < af.Header.SelectionCriteria.ItemsElementName.Count(); i++)
                    switch (af.Header.SelectionCriteria.ItemsElementName[i]) {
                        case ItemsChoiceType1.PeriodStart:
                            int.TryParse(af.Header.SelectionCriteria.Items[i].ToString(), out prdStart);
                            break;
                        case ItemsChoiceType1.PeriodStartYear:
                            int.TryParse(af.Header.SelectionCriteria.Items[i].ToString(), out prdStartY);
                            break;
                        case ItemsChoiceType1.PeriodEnd:
                            int.TryParse(af.Header.SelectionCriteria.Items[i].ToString(), out prdEnd);
                            break;
                        case ItemsChoiceType1.PeriodEndYear:
                            int.TryParse(af.Header.SelectionCriteria.Items[i].ToString(), out prdEndY);
                            break;
                        case ItemsChoiceType1.SelectionStartDate:
                            // Selection dates here must be plain "yyyy-MM-dd" text; surrounding
                            // whitespace is allowed.
                            if (DateTime.TryParseExact(af.Header.SelectionCriteria.Items[i].ToString(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out dt_start)) strPeriod = dt_start.ToString("dd.MM.yyyy");
                            break;
                        case ItemsChoiceType1.SelectionEndDate:
                            if (DateTime.TryParseExact(af.Header.SelectionCriteria.Items[i].ToString(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out dt_start)) strPeriod += " - " + dt_start.ToString("dd.MM.yyyy");
                            break;
                    }

                // The period is replaced only when both months are from 1 to 12. For example,
                // PeriodStart 3 and PeriodEnd 5 with both years Y give 01.03.Y to 31.05.Y, the end
                // day coming from DaysInMonth. The years are not range-checked, and DateTime
                // throws ArgumentOutOfRangeException for year 0, so both year items must be
                // present and valid whenever the months are.
                if (prdEnd > 0 && prdEnd < 13) {
                    if (prdStart > 0 && prdStart < 13) {
                        dt_start = new DateTime(prdStartY, prdStart, 1);
                        dt_end = new DateTime(prdEndY, prdEnd, DateTime.DaysInMonth(prdEndY, prdEnd));
                        strPeriod = string.Format("{0} - {1}", dt_start.ToString("dd.MM.yyyy"), dt_end.ToString("dd.MM.yyyy"));
                    }
                }
            }
            else {
                // Files that are not monthly use only the selection start and end dates (DateTime
                // items, or "yyyy-MM-dd" text).
                for (int i = 0; i < af.Header.SelectionCriteria.ItemsElementName.Length; i++)
                    switch (af.Header.SelectionCriteria.ItemsElementName[i]) {
                        case ItemsChoiceType1.SelectionStartDate:
                            if (DateTime.TryParseExact(string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd}", af.Header.SelectionCriteria.Items[i]), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out dt_start)) strPeriod = dt_start.ToString("dd.MM.yyyy");
                            break;
                        case ItemsChoiceType1.SelectionEndDate:
                            if (DateTime.TryParseExact(string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd}", af.Header.SelectionCriteria.Items[i]), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out dt_end)) strPeriod += dt_end.ToString("dd.MM.yyyy");
                            break;
                    }

                // This line replaces whatever the loop built, so the result always shows both
                // dates. A date with no matching item keeps DateTime.Now.
                strPeriod = string.Format("{0} - {1}", dt_start.ToString("dd.MM.yyyy"), dt_end.ToString("dd.MM.yyyy"));
            }

            return strPeriod;
        }

        /// <summary>
        /// FindString does a case-insensitive prefix match and returns the first item whose text
        /// starts with element, so "BG" selects "BG - Bulgaria" in a country combo. Null or blank
        /// input leaves the selection untouched and returns false.
        /// </summary>
        public static Boolean setComboValue(ComboBox cmb, String element) {
            Int32 index = -1;

            if (element != null && element.Trim() != "") {
                index = cmb.FindString(element);
                if (index > -1) cmb.SelectedIndex = index;
            }
            return (index > -1);
        }

        /// <summary>
        /// When no item matches, the raw text is added as a new item and selected, so a value
        /// missing from the list still shows. Blank input changes nothing.
        /// </summary>
        public static void setInsertComboValue(ComboBox cmb, String element) {
            if (element != null && element.Trim() != "") {
                if (!setComboValue(cmb, element)) {
                    cmb.Items.Add(element);
                    cmb.SelectedIndex = cmb.Items.Count - 1;
                }
            }
        }

        /// <summary>
        /// XElement.Value joins all descendant text, so a parent counts as present if any child
        /// under it has non-blank text.
        /// </summary>
        public static Boolean elementExists(XElement element) {
            if (element == null) return false;
            if (element.Value.Trim().Equals("")) return false;
            return true;
        }

        /// <summary>
        /// True if any element in the sequence has non-blank text; the loop visits every element. A
        /// null sequence gives false.
        /// </summary>
        public static Boolean elementExists(IEnumerable<XElement> collection) {
            if (collection == null) return false;

            Boolean b = false;
            foreach (var element in collection) {
                if (elementExists(element)) b = true;
            }

            return b;
        }

        /// <summary>
        /// Expects exactly "yyyy-MM-dd", and any other text falls back to today's date. Callers
        /// that must tell invalid input from today should check isDate first. A null element
        /// throws.
        /// </summary>
        public static DateTime parseDate(XElement element) {
            if (!DateTime.TryParseExact(element.Value, "yyyy-MM-dd", null, DateTimeStyles.None, out DateTime result)) result = DateTime.Today;

            return result;
        }

        public static Boolean isDate(XElement element) {
            return DateTime.TryParseExact(element.Value, "yyyy-MM-dd", null, DateTimeStyles.None, out DateTime result);
        }

        /// <summary>
        /// Parses with the current culture's number format, and unparsable text yields 0, so pair
        /// this with isDecimal wherever 0 is a real value.
        /// </summary>
        public static decimal parseDecimal(XElement element) {
            decimal.TryParse(element.Value, out decimal result);

            return result;
        }

        public static Boolean isDecimal(XElement element) {
            return decimal.TryParse(element.Value, out _);
        }


        /// <summary>
        /// Returns the values in the dictionary's enumeration order; it supplies combo contents
        /// that show "code - label" text.
        /// </summary>
        private static String[] getAllFromDict(Dictionary<String, String> dict) {
            List<String> list = new List<String>();
            foreach (KeyValuePair<String, String> pair in dict) list.Add(pair.Value);
            return list.ToArray();
        }

        /// <summary>
        /// Key counterpart of getAllFromDict, for tables whose keys are themselves the display
        /// texts, as in the bilingual tables.
        /// </summary>
        private static String[] getKeysFromDict(Dictionary<String, String> dict) {
            List<String> list = new List<String>();
            foreach (KeyValuePair<String, String> pair in dict) list.Add(pair.Key);
            return list.ToArray();
        }

        /// <summary>
        /// Compares initials with the part of each entry before the first " - " and returns the
        /// whole entry. For example, "AT" with getAllCountries() gives "AT - Austria". Null
        /// initials, no match or an empty array all give "". The comparison is case-sensitive.
        /// </summary>
        public static String getFullName(String initials, String[] collection) {
            string[] stringSeparators = new string[] { " - " };
            foreach (String element in collection) {
                String[] elt = element.Split(stringSeparators, StringSplitOptions.None);
                if (initials != null)
                    if (initials.Equals(elt[0])) return element;
            }
            return "";
        }

        /// <summary>
        /// String.Split always returns at least one element, so text without " - " comes back
        /// unchanged.
        /// </summary>
        public static String getSimpleName(String element) {
            string[] stringSeparators = new string[] { " - " };
            String[] elt = element.Split(stringSeparators, StringSplitOptions.None);
            return (elt.Length > 0) ? elt[0] : "";
        }

        /// <summary>
        /// A case-insensitive Enum.Parse; an unknown name throws ArgumentException.
        /// </summary>
        public static T parseEnum<T>(string value) {
            return (T)Enum.Parse(typeof(T), value, true);
        }

        /// <summary>
        /// Returns a boxed int, or null when the element is missing, blank or not an integer, so
        /// callers can tell "absent" from 0.
        /// </summary>
        public static object setIntObject(XElement element) {
            if (element != null) {
                if (int.TryParse(getXElementValue(element), out int res)) return res;
            }

            return null;
        }

        public static String[] getAllAccountType() { return getKeysFromDict(dictAccountType); }
        /// <summary>
        /// A null key gives null and an unknown key gives "". getRegion, getTaxAccount and
        /// getVatTaxType instead return "" in both cases.
        /// </summary>
        public static String getAccountType(String key) { return (key == null) ? null : dictAccountType.ContainsKey(key) ? dictAccountType[key] : ""; }

        public static String getAccountTypeEN(String key) { return (key == null) ? null : dictAccountTypeEN.ContainsKey(key) ? dictAccountTypeEN[key] : ""; }

        public static String[] getAllAddressTypes() { return getKeysFromDict(dictAddressType); }
        public static String getAddressType(String key) { return (key == null) ? null : dictAddressType.ContainsKey(key) ? dictAddressType[key] : ""; }

        public static String getAddressTypeEN(String key) { return (key == null) ? null : dictAddressTypeEN.ContainsKey(key) ? dictAddressTypeEN[key] : ""; }

        public static String[] getAllCountries() { return getAllFromDict(dictCountries); }
        public static String getCountry(String key) { return (key == null) ? null : dictCountries.ContainsKey(key) ? dictCountries[key] : ""; }

        public static String[] getAllHeaderComments() { return getAllFromDict(dictFileType); }
        public static String getHeaderComment(String key) { return (key == null) ? null : dictFileType.ContainsKey(key) ? dictFileType[key] : ""; }

        public static String[] getAllPartsOfGroup() { return getAllFromDict(dictPartsOfGroup); }
        public static String getPartsOfGroup(String key) { return (key == null) ? null : dictPartsOfGroup.ContainsKey(key) ? dictPartsOfGroup[key] : ""; }

        public static String[] getAllRegions() { return getAllFromDict(dictRegions); }
        public static String getRegion(String key) { return (key == null) ? "" : dictRegions.ContainsKey(key) ? dictRegions[key] : ""; }

        public static String[] getAllTaxAccounts() { return getAllFromDict(dictTaxAccounts); }
        public static String getTaxAccount(String key) { return (key == null) ? "" : dictTaxAccounts.ContainsKey(key) ? dictTaxAccounts[key] : ""; }

        public static String[] getAllVatTaxTypes() { return getAllFromDict(dictVatTaxTypes); }
        public static String getVatTaxType(String key) { return (key == null) ? "" : dictVatTaxTypes.ContainsKey(key) ? dictVatTaxTypes[key] : ""; }

        /// <summary>
        /// Uses the same blank test as elementExists, so whitespace-only text reads as null.
        /// </summary>
        public static String getXElementValue(XElement element) { return elementExists(element) ? element.Value : null; }

        /// <summary>
        /// Returns only the non-blank values, in sequence order. When none is left, callers get
        /// null rather than an empty array.
        /// </summary>
        public static String[] getAllXElementValues(IEnumerable<XElement> Еlements) {
            if (!elementExists(Еlements)) return null;

            List<String> list = new List<String>();
            foreach (XElement element in Еlements) {
                if (!elementExists(element)) {
                    continue;
                }

                list.Add(element.Value);
            }

            return (list.Count > 0) ? list.ToArray() : null;
        }

        /// <summary>
        /// Unlike getAllXElementValues, blank values are kept, and an empty sequence gives an empty
        /// collection. Only a null sequence gives null.
        /// </summary>
        public static Collection<String> getAllXElementValuesCollection(IEnumerable<XElement> Еlements) {
            if (Еlements == null) return null;

            Collection<String> collection = new Collection<String>();
            foreach (XElement element in Еlements) {
                collection.Add(element.Value);
            }

            return collection;
        }

        /// <summary>
        /// Returns a screen point near the given cell's row. The Y comes from the displayed cell
        /// rectangle and X is replaced by the grid's Left. The point is then converted with the
        /// grid's PointToScreen and shifted 25 pixels right and down. A cell that is not on display
        /// has an empty rectangle, so Y starts at 0.
        /// </summary>
        public static Point getCellXY(DataGridView grid, int rowIndex, int colIndex) {
            Point p = grid.GetCellDisplayRectangle(colIndex, rowIndex, false).Location;
            p.X = grid.Left;
            Point cord = grid.PointToScreen(p);
            cord.X += 25;
            cord.Y += 25;
            return cord;
        }

        /// <summary>
        /// Snapshots the grid into a DataTable: one column per grid column, named by the column's
        /// Name, with cells copied by ColumnIndex. Column names must be unique, or Columns.Add
        /// throws DuplicateNameException.
        /// </summary>
        public static DataTable getDataTableFromGrid(DataGridView grid) {
            DataTable dataTable = new DataTable();

            // създаваме колоните
            foreach (DataGridViewColumn col in grid.Columns) {
                dataTable.Columns.Add(col.Name);
            }

            // и добавяме ред по ред
            foreach (DataGridViewRow row in grid.Rows) {
                Boolean hasAnyValue = false;

                // createing a new row
                DataRow dataRow = dataTable.NewRow();

                // copy data from row cells
                foreach (DataGridViewCell cell in row.Cells) {
                    dataRow[cell.ColumnIndex] = cell.Value;
                    // Only a null cell counts as missing here, unlike in isGridRowEmpty. A row
                    // whose cells are all null is dropped, while a row holding an empty string is
                    // kept.
                    if (cell.Value != null) hasAnyValue = true;
                }

                // add row to data table
                if (hasAnyValue) dataTable.Rows.Add(dataRow);
            }

            return dataTable;
        }

        /// <summary>
        /// An index below zero or above the column count falls back to column 0.
        /// source.Equals(object) is string equality, so a cell holding a number never matches, even
        /// when its text would. A null source throws.
        /// </summary>
        public static Boolean existsInGridCol(String source, DataGridView grid, int col) {
            if (col < 0 || col > grid.Columns.Count) col = 0;

            for (int i = 0; i < grid.Rows.Count; i++) {
                if (source.Equals(grid.Rows[i].Cells[col].Value)) return true;
            }

            return false;
        }

        /// <summary>
        /// Adds one grid row from a client element's CompanyStructure, filling cells by fixed
        /// position: 0 registration number, 1 name, 2 Latin name, 3 address text, 4 contact, 5 tax
        /// registration, 6 IBAN, 7 to 9 the related-party fields. The element must contain
        /// CompanyStructure, because later lookups chain on it without null checks. Only the first
        /// child of each name is read.
        /// </summary>
        public static void populateClientsXML(DataGridView grid, XElement element, XNamespace xn) {
            if (!elementExists(element.Element(xn + "CompanyStructure").Element(xn + "RegistrationNumber"))) return;
            String customerID = element.Element(xn + "CompanyStructure").Element(xn + "RegistrationNumber").Value;
            // Column 0 is the duplicate key: a registration number already in the grid ends the
            // call, so importing the same client repeatedly still leaves one row.
            if (existsInGridCol(customerID, grid, 0)) return;

            // Row 0 is the template for the new row's cells, so the grid needs at least one row
            // before this is called.
            DataGridViewRow target = (DataGridViewRow)grid.Rows[0].Clone();
            target.Cells[0].Value = customerID;

            if (elementExists(element.Element(xn + "CompanyStructure").Element(xn + "Name"))) {
                target.Cells[1].Value = element.Element(xn + "CompanyStructure").Element(xn + "Name").Value;
            }

            if (elementExists(element.Element(xn + "CompanyStructure").Element(xn + "NameLatin"))) {
                target.Cells[2].Value = element.Element(xn + "CompanyStructure").Element(xn + "NameLatin").Value;
            }

            if (elementExists(element.Element(xn + "CompanyStructure").Element(xn + "Address"))) {
                // Builds "City StreetName Number" from whichever parts are non-blank; City "X",
                // StreetName "Y" and Number "5" give "X Y 5". Without a City, the placeholder word
                // comes first and the street and number follow it.
                String strAddr = "Адрес";
                if (elementExists(element.Element(xn + "CompanyStructure").Element(xn + "Address").Element(xn + "City")))
                    strAddr = element.Element(xn + "CompanyStructure").Element(xn + "Address").Element(xn + "City").Value;
                if (elementExists(element.Element(xn + "CompanyStructure").Element(xn + "Address").Element(xn + "StreetName")))
                    strAddr += " " + element.Element(xn + "CompanyStructure").Element(xn + "Address").Element(xn + "StreetName").Value;
                if (elementExists(element.Element(xn + "CompanyStructure").Element(xn + "Address").Element(xn + "Number")))
                    strAddr += " " + element.Element(xn + "CompanyStructure").Element(xn + "Address").Element(xn + "Number").Value;

                target.Cells[3].Value = strAddr;
            }

            if (elementExists(element.Element(xn + "CompanyStructure").Element(xn + "Contact"))) {
                // As with the address, a Contact or TaxRegistration element without its detail
                // field still fills the cell, using a placeholder word. A bank account without an
                // IBAN leaves "".
                String strContact = "Контакт";
                if (elementExists(element.Element(xn + "CompanyStructure").Element(xn + "Contact").Element(xn + "Telephone")))
                    strContact = element.Element(xn + "CompanyStructure").Element(xn + "Contact").Element(xn + "Telephone").Value;

                target.Cells[4].Value = strContact;
            }

            if (elementExists(element.Element(xn + "CompanyStructure").Element(xn + "TaxRegistration"))) {
                String strTax = "Регистрация";
                if (elementExists(element.Element(xn + "CompanyStructure").Element(xn + "TaxRegistration").Element(xn + "TaxRegistrationNumber"))) strTax = element.Element(xn + "CompanyStructure").Element(xn + "TaxRegistration").Element(xn + "TaxRegistrationNumber").Value;

                target.Cells[5].Value = strTax;
            }

            if (elementExists(element.Element(xn + "CompanyStructure").Element(xn + "BankAccount"))) {
                String strBank = "";
                if (elementExists(element.Element(xn + "CompanyStructure").Element(xn + "BankAccount").Element(xn + "IBANNumber")))
                    strBank = element.Element(xn + "CompanyStructure").Element(xn + "BankAccount").Element(xn + "IBANNumber").Value;
                target.Cells[6].Value = strBank;
            }

            if (elementExists(element.Element(xn + "CompanyStructure").Element(xn + "RelatedParty"))) {
                target.Cells[7].Value = element.Element(xn + "CompanyStructure").Element(xn + "RelatedParty").Value;
            }

            if (elementExists(element.Element(xn + "CompanyStructure").Element(xn + "RelatedPartyStartDate"))) {
                target.Cells[8].Value = element.Element(xn + "CompanyStructure").Element(xn + "RelatedPartyStartDate").Value;
            }

            if (elementExists(element.Element(xn + "CompanyStructure").Element(xn + "RelatedPartyEndDate"))) {
                target.Cells[9].Value = element.Element(xn + "CompanyStructure").Element(xn + "RelatedPartyEndDate").Value;
            }

            grid.Rows.Add(target);
        }

        /// <summary>
        /// Releases a COM wrapper through Marshal.ReleaseComObject. On failure it shows a message
        /// box and rethrows, so callers still see the exception, and GC.Collect in finally runs on
        /// both paths. A non-COM object makes ReleaseComObject throw ArgumentException, which takes
        /// the failure path.
        /// </summary>
        public static void releaseObject(Object obj) {
            try {
                Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex) {
                obj = null;
                MessageBox.Show("Unable to release the Object " + ex.ToString());
                throw;
            }
            finally {
                GC.Collect();
            }
        }

        /// <summary>
        /// Reverses UTF-16 code units one by one, so any surrogate pair comes out with its halves
        /// in swapped order.
        /// </summary>
        public static String ReverseArray(String text) {
            char[] arr = text.ToCharArray();
            Array.Reverse(arr);
            return new String(arr);
        }

        /// <summary>
        /// Gives the same result as ReverseArray ("abc" becomes "cba") by swapping mirrored
        /// characters with three XORs. The j &lt; i condition keeps the two indexes distinct, since
        /// an XOR swap of a slot with itself would zero it. The middle character of an odd-length
        /// string stays in place.
        /// </summary>
        public static String ReverseXor(String s) {
            char[] charArray = s.ToCharArray();
            for (int i = s.Length - 1, j = 0; j < i; j++, i--) {
                charArray[j] ^= charArray[i];
                charArray[i] ^= charArray[j];
                charArray[j] ^= charArray[i];
            }
            return new String(charArray);
        }

        /// <summary>
        /// Classifies an identifier and returns it with a two-digit type prefix. When the cleaned
        /// id is shorter than nine characters or no check matches, the cleaned id comes back
        /// without a prefix.
        /// </summary>
        public static String setTypeToContragentID(String id) {
            /* ако трябва да се премахнат определени символи (ако например на входа има такива) */
            String t_id = id;
            // Drops every character that is not an ASCII letter or digit, so "BG 123-456-789"
            // becomes "BG123456789", which the BG check then returns as "10123456789". A null id
            // throws here.
            Regex regex = new Regex("[^a-zA-Z0-9]");
            t_id = regex.Replace(t_id, "");

            // The checks run in a fixed order and the first match wins: nine leading 9s, a BG
            // prefix, an id accepted by auxl.EIK, an EU code, any other country code, then an id
            // accepted by auxl.EGN or isLN4, and finally a "307" start. The order matters: "BG" is
            // a dictCountries key, so testing BG after the country check would give such ids "12"
            // instead of "10".
            if (t_id.Length >= 9) {
                /* проверка за НП - 999999999... */
                var is_NP = true;
                for (int i = 0; i < 9; i++) {
                    if (!t_id[i].Equals('9')) {
                        is_NP = false;
                        break;
                    }
                }
                // For an id starting with nine 9s, only the last 13 characters are kept, by
                // reversing, cutting to 13 and reversing back. "99999999912345678" becomes
                // "9999912345678" and is returned as "159999912345678". An id of 9 to 13
                // characters passes through unchanged.
                if (is_NP) {
                    t_id = ReverseXor(t_id);
                    t_id = t_id.Substring(0, Math.Min(13, t_id.Length));
                    t_id = ReverseXor(t_id);

                    return "15" + t_id;
                }

                /* проверка за ДДС */
                if (t_id.Substring(0, 2).ToUpper().Equals("BG")) return "10" + t_id.Substring(2);

                /* проверка за ЕИК */
                decimal numericValue;
                // Only an all-digit id passes this test, since letters survive the cleaning and
                // make decimal.TryParse fail. An ArgumentException from the auxl.EIK constructor
                // is logged to the console, and the checks go on.
                if (decimal.TryParse(t_id, out numericValue)) {
                    try {
                        auxl.EIK eik = new auxl.EIK(t_id);
                        if (eik.IsValid()) return "10" + t_id;
                    }
                    catch (ArgumentException e) {
                        Console.WriteLine("Грешка при проверка на ЕИК: \n" + e.Message + "\n" + e.InnerException);
                    }
                }

                /* проверка за ЕС */

                if (euCountries.Contains(t_id.Trim().Substring(0, 2).ToUpper())) return "11" + t_id;

                /* проверка за друида ДДС държава */
                if (dictCountries.Keys.Contains(t_id.Trim().Substring(0, 2).ToUpper())) return "12" + t_id;

                /* проверка за ЕГН / ЛНЧ */
                if (decimal.TryParse(t_id, out numericValue)) {
                    // auxl.EGN is tried only at exactly 10 digits, and isLN4 at 9 or 10. Any
                    // exception from either, including isLN4's rethrow, is logged, and the final
                    // "307" test still runs.
                    try {
                        if (t_id.Length == 10) {
                            auxl.EGN egn = new auxl.EGN(t_id);
                            if (egn.IsValid()) return "13" + t_id;
                        }

                        if (t_id.Length >= 9 && t_id.Length <= 10) {
                            if (isLN4(t_id)) return "13" + t_id;
                        }
                    }
                    catch (Exception e) {
                        Console.WriteLine("Грешка при проверка на ЕГН / ЛНЧ: \n" + e.Message + "\n" + e.InnerException);
                    }
                }

                /* проверка за матчен номер */
                if (t_id.Substring(0, 3).ToUpper().Equals("307")) return "16" + t_id;
            }

            return t_id;
        }

        /// <summary>
        /// A check-digit test over ten digits. The number's decimal digits fill n from the right,
        /// so a nine-digit id gets a leading 0. The first nine digits are weighted, summed and
        /// taken mod 10, and the result must equal the last digit. For example, "1000000001" sums
        /// to 21, mod 10 gives 1, which matches the final 1, so it passes, while "1000000000"
        /// fails. Text that is not a non-negative integer makes Convert.ToUInt64 throw, which is
        /// logged and rethrown.
        /// </summary>
        public static bool isLN4(string id) {
            byte[] n = new byte[10];
            byte[] weights = { 21, 19, 17, 13, 11, 9, 7, 3, 1 };

            try {
                ulong number = Convert.ToUInt64(id);
                if (number < 9952319999) {
                    for (int i = 9; i >= 0; i--) {
                        n[i] = (byte)(number % 10);
                        number = number / 10;
                    }
                }
            }
            catch (Exception e) {
                Console.WriteLine(e.Message);
                throw e;
            }

            int sum = 0;
            for (int i = 0; i < 9; i++) {
                sum += n[i] * weights[i];
            }
            int controlDigit = sum % 10;

            if (controlDigit != n[9]) {
                return false;
            }
            else return true;
        }

        /// <summary>
        /// Maps each DataTable row to a new T by reflection. Every public instance property whose
        /// name equals a column name (case-sensitive) receives the cell value. DBNull cells are
        /// skipped, so those properties keep their defaults, and columns with no matching property
        /// are ignored. T needs a public parameterless constructor, and each cell's runtime type
        /// must be assignable to its property, or SetValue throws ArgumentException.
        /// </summary>
        public static List<T> ToListOf<T>(DataTable dt) {
            var columnNames = dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            var objectProperties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            var list = dt.AsEnumerable().Select(dataRow => {
                var classObj = Activator.CreateInstance<T>();

                foreach (var properties in objectProperties.Where(properties => columnNames.Contains(properties.Name) && dataRow[properties.Name] != DBNull.Value)) {
                    properties.SetValue(classObj, dataRow[properties.Name], null);
                }

                return classObj;
            }).ToList();
            return list;
        }

        /// <summary>
        /// Bijective base 26 over letters: each step multiplies by 26 and adds the letter's 1-based
        /// position, so "AB" gives 1*26+2 = 28. Lower case is upper-cased first, and null or blank
        /// gives 0.
        /// </summary>
        public static int xlsColNameToNum(string columnName) {
            int sum = 0;
            if (!string.IsNullOrWhiteSpace(columnName)) {
                columnName = columnName.ToUpperInvariant();

                for (int i = 0; i < columnName.Length; i++) {
                    sum *= 26;
                    sum += (columnName[i] - 'A' + 1);
                }
            }

            return sum;
        }

        /// <summary>
        /// Inverse of xlsColNameToNum. For 28, modulo is 27%26 = 1, which prepends "B", and the
        /// number becomes (28-1)/26 = 1; then modulo 0 prepends "A", giving "AB". Zero or a
        /// negative input returns "".
        /// </summary>
        public static string xlsNumToColName(int columnNumber) {
            string columnName = String.Empty;
            while (columnNumber > 0) {
                int modulo = (columnNumber - 1) % 26;
                columnName = Convert.ToChar('A' + modulo) + columnName;
                columnNumber = ((columnNumber - modulo) / 26);
            }
            return columnName;
        }

        /// <summary>
        /// Writes column letters into row 0, counting only visible columns, so the letters stay
        /// contiguous: visible, hidden, visible gives "A" and "B", and the hidden column's cell is
        /// left unchanged. The grid needs at least one row.
        /// </summary>
        public static void xlsSetColNamesToGrid(DataGridView dgv) {
            int shift = 1;
            for (int i = 0; i < dgv.Columns.Count; i++) {
                if (dgv.Columns[i].Visible) {
                    dgv.Rows[0].Cells[i].Value = xlsNumToColName(shift++);
                }
            }
        }
    }
}
