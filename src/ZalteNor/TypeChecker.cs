/*
 * Validates an audit file object tree against rules on text length, decimal digit counts, integer
 * and date formats, and collects readable error messages instead of stopping at the first problem.
 * The public helpers each take a field label and a string value, return false for a bad value and
 * pass a message back through errMsg; nearly all of them are thin wrappers over two core checks,
 * one for decimal digit counts and one for maximum text length. checkAF is the entry point: it
 * starts a fresh static error list, checks the header, picks the annual, on-demand or monthly
 * layout from the header comment, and descends through that layout. Every private check method
 * appends to that shared list, so they only make sense inside a checkAF call. A small StringWriter
 * subclass that reports UTF-8 sits alongside.
 */
#nullable disable
using BG.SAFT.Schema.XSD;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ZalteNor
{
    public class TypeChecker
    {
        /// <summary>
        /// Shared error list for the current checkAF run. checkAF replaces it at the start of each
        /// call, and every private check method adds to whichever list is current, so results from
        /// one call are only valid until the next call begins.
        /// </summary>
        private static List<string> errList;
        /// <summary>
        /// Private constructor: the class is used only through its static members.
        /// </summary>
        private TypeChecker()
        {
        }

        /// <summary>
        /// Core decimal check used by all the monetary, rate, quantity and weight wrappers. A value
        /// passes only if it parses as a decimal and its digit counts, split at the first '.', fit
        /// both limits: at most valLen characters in total before and after the point, and at most
        /// fract after it. With the defaults, "1234.56" gives 4 + 2 = 6 characters and passes,
        /// while "12.345" fails because 3 &gt; 2.
        /// </summary>
        public static Boolean isSAFmonetaryType(string fieldName, out string errMsg,
                                                       string val,
                                                       int fract = 2, // брой дробни цифри
                                                       int valLen = 18, // общ брой цифри
                                                       string beginErrMsg = "Парична сума")
        {
            // errMsg is cleared first so that it is empty on every successful return.
            errMsg = "";

            // описание на грешката за формата - десетично число
            string formErrMsg = String.Format(" -> {0} - {1} цифри макс, от които {2} могат да бъдат дробни цифри.",
                                              beginErrMsg, valLen, fract);

            // формат десетично число с десетична точка
            // XSD - неограничена дължина на числото
            // EU  - максимум 18 цифри, 2 от които могат да са дробни - excel

            // проверка за десетично число
            decimal val1;
            // The value is read with the invariant culture's '.', the same separator the digit split
            // below looks for. A value must pass both the parse and the length limits.
            if (!decimal.TryParse(val, NumberStyles.Number, CultureInfo.InvariantCulture, out val1))
            {
                // A null or non-numeric value ends here; the message still names the value,
                // printing nothing for null.
                errMsg = fieldName + ": " + val + formErrMsg;
                return false;
            }

            // проверка за дължина на десетичното число - разчупено на цяло и дробно число
            int intLen = 0;
            // The counts are taken from the raw text, not from the parsed number, so signs and
            // group separators that NumberStyles.Number accepts are counted too: "-1,234.50" gives
            // an integer part of 6 characters and a fraction part of 2.
            int fractLen = 0;
            int indx = val.IndexOf('.');
            // A value with no '.' counts entirely as integer part. Because the test is indx > 0, a
            // value that starts with '.' is also counted whole, so ".25" gives intLen 3 and
            // fractLen 0.
            if (indx > 0)
            {
                intLen = val.Substring(0, indx).Length;
                fractLen = val.Substring(indx + 1).Length;
            }
            else
                intLen = val.Length;

            // Total length limit: with valLen 18, a value of 17 integer digits and 2 fraction
            // digits (19) fails here.
            if ((intLen + fractLen) > valLen)
            {
                errMsg = fieldName + ": " + val + formErrMsg;
                return false;
            }

            // Fraction limit, checked after the total so that a value failing both gets the same
            // message either way.
            if (fractLen > fract)
            {
                errMsg = fieldName + ": " + val + formErrMsg;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Exchange rate: up to 4 digits after the point and 18 in total, so "1.2345" passes and
        /// "1.23456" fails on the fraction.
        /// </summary>
        public static Boolean isSAFexchangerateType(string fieldName, out string errMsg,
                                                           string val)
        {
            return isSAFmonetaryType(fieldName, out errMsg, val, 4, 18, "Парична сума");
        }

        /// <summary>
        /// Quantity: up to 6 fraction digits and 22 characters in total, e.g. "100.125" passes with
        /// 3 + 3 = 6.
        /// </summary>
        public static Boolean isSAFquantityType(string fieldName, out string errMsg,
                                                       string val)
        {
            return isSAFmonetaryType(fieldName, out errMsg, val, 6, 22, "Количество");
        }

        /// <summary>
        /// Weight: up to 3 fraction digits and 14 in total, so "12.5" passes and "12.5000" fails
        /// with 4 fraction digits.
        /// </summary>
        public static Boolean isSAFweightType(string fieldName, out string errMsg,
                                                       string val)
        {
            return isSAFmonetaryType(fieldName, out errMsg, val, 3, 14, "Тегло");
        }

        /// <summary>
        /// Core text check: only the length is tested, against valLen characters, with no check on
        /// content. The value must not be null, since val.Length is read directly; the header and
        /// record checks below test for blank values before calling this or its wrappers.
        /// </summary>
        public static Boolean isSAFcodeType(string fieldName, out string errMsg,
                                                      string val,
                                                       int valLen = 9,
                                                       string beginErrMsg = "Текст")
        {
            errMsg = "";

            // описание на грешката за формата - текст с дължина до
            string formErrMsg = String.Format(" -> {0} - {1} символа макс.", beginErrMsg, valLen);

            // Length counts UTF-16 characters, so a Cyrillic or Latin letter each counts as one;
            // with the default of 9, "ABCDEFGHI" passes and "ABCDEFGHIJ" fails.
            if (val.Length > valLen)
            {
                errMsg = fieldName + ": " + val + formErrMsg;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Short text: at most 18 characters.
        /// </summary>
        public static Boolean isSAFshorttextType(string fieldName, out string errMsg,
                                                       string val)
        {
            return isSAFcodeType(fieldName, out errMsg, val, 18, "Текст");
        }

        /// <summary>
        /// Middle text: at most 35 characters.
        /// </summary>
        public static Boolean isSAFmiddle1textType(string fieldName, out string errMsg,
                                                       string val)
        {
            return isSAFcodeType(fieldName, out errMsg, val, 35, "Текст");
        }

        /// <summary>
        /// Longer middle text: at most 70 characters.
        /// </summary>
        public static Boolean isSAFmiddle2textType(string fieldName, out string errMsg,
                                                       string val)
        {
            return isSAFcodeType(fieldName, out errMsg, val, 70, "Текст");
        }

        /// <summary>
        /// Long text: at most 256 characters.
        /// </summary>
        public static Boolean isSAFlongtextType(string fieldName, out string errMsg,
                                                       string val)
        {
            return isSAFcodeType(fieldName, out errMsg, val, 256, "Текст");
        }

        /// <summary>
        /// Country code: only the length (2 or fewer) is checked, so "BG" passes and "BGR" fails,
        /// but any two characters are accepted.
        /// </summary>
        public static Boolean isISOCountryCode(string fieldName, out string errMsg,
                                                    string val)
        {
            return isSAFcodeType(fieldName, out errMsg, val, 2, "Код на държава");
        }
        /// <summary>
        /// Currency code: only the length (3 or fewer) is checked, so "EUR" passes and "EURO"
        /// fails.
        /// </summary>
        public static Boolean isISOCurrencyCode(string fieldName, out string errMsg,
                                                    string val)
        {
            return isSAFcodeType(fieldName, out errMsg, val, 3, "Код на валута");
        }


        /// <summary>
        /// Checks that a string is exactly a date in yyyy-MM-dd form, or, when isDate is false,
        /// exactly a 24-hour time in HH:mm form. The parse is exact and culture-fixed, so
        /// "2023-02-28" passes, "2023-02-30" fails because there is no such day, "13:05" passes and
        /// "1:05 PM" fails.
        /// </summary>
        public static Boolean isDateTime(string fieldName, out string errMsg,
                                               string val, bool isDate = true)
        {
            // Cleared up front so a successful parse returns with an empty message.
            errMsg = "";

            if (isDate) // проверка за дата
            {
                // The parsed DateTime is discarded; only whether the text matches the pattern
                // matters.
                if (DateTime.TryParseExact(val,
                                            "yyyy-MM-dd",
                                            new System.Globalization.CultureInfo("en-US"),
                                            DateTimeStyles.None, out DateTime val1))
                    return true;
            }
            else // проверка за време
            {
                if (DateTime.TryParseExact(val,
                                            "HH:mm",
                                            new System.Globalization.CultureInfo("en-US"),
                                            DateTimeStyles.None, out DateTime val2))
                    return true;
            }

            // Reached only when the matching parse failed; the message tells which format was
            // expected.
            if (isDate)
                errMsg = fieldName + ": " + val + " -> Дата във формат ГГГГ-ММ-ДД";
            else
                errMsg = fieldName + ": " + val + " -> Време във формат HH:MM 24h";
            return false;
        }

        /// <summary>
        /// Accepts any decimal the current culture can parse, with no digit limits. Unlike
        /// isSAFmonetaryType this uses the machine's culture, so whether "1,5" or "1.5" passes
        /// depends on regional settings.
        /// </summary>
        public static Boolean isDecimal(string fieldName, out string errMsg,
                                              string val)
        {
            errMsg = "";

            if (decimal.TryParse(val, out decimal val1))
                return true;
            else
            {
                errMsg = fieldName + ": " + val + " -> Десетично число (рационално число) с произволна дължина";
                return false;
            }
        }

        /// <summary>
        /// Rate check built on the decimal rule: at most 3 digit characters in total and 2 after
        /// the point, so "1.00" and "0.5" pass while "10.00" fails on the total. No numeric range
        /// comparison is made; the label only appears in the message.
        /// </summary>
        public static Boolean isSAFBaseRate(string fieldName, out string errMsg,
                                                   string val)
        {
            return isSAFmonetaryType(fieldName, out errMsg, val, 2, 3, "Лимит: 0.00-1.00");
        }
        /// <summary>
        /// Account number check: the value must contain no '.' or ',' after its first character and
        /// must then parse as a decimal in the current culture, so "401" passes and "401.1" or
        /// "4,01" fail. No digit count is checked here.
        /// </summary>
        public static Boolean isSAFAccountType(string fieldName, out string errMsg,
                                                  string val)
        {
            errMsg = "";
            // A separator at index 0 is not caught by these two tests, since they require a
            // position greater than zero.
            if (val.IndexOf('.') > 0)
            {
                errMsg = fieldName + ": " + val + " -> Цяло число с три или повече разряда";
                return false;
            }
            if (val.IndexOf(',') > 0)
            {
                errMsg = fieldName + ": " + val + " -> Цяло число с три или повече разряда";
                return false;
            }

            // With separators already excluded, this parse mainly rejects letters and other
            // non-numeric text such as "40A".
            if(Decimal.TryParse(val, out decimal obj1))
            {
                return true;
            }
            else
            {
                errMsg = fieldName + ": " + val + " -> Цяло число с три или повече разряда";
                return false;
            }
        }

        /// <summary>
        /// Entry point. Returns the list of all problems found; an empty list means no rule failed.
        /// A null file or header stops the run at once with a single message, because everything
        /// after depends on the header.
        /// </summary>
        public static List<string> checkAF(AuditFile af)
        {
            // A new list each call; the private methods below write to this field rather than
            // receiving it as a parameter.
            errList = new List<string>();
            if (af == null)
            {
                errList.Add("AuditFile is null");
                return errList;
            }
            if (af.Header == null)
            {
                errList.Add("Header is null");
                return errList;
            }

            // 1. First check Header
            checkHeader(af.Header);

            // Check type:
            string type = "m";
            // The header comment chooses the layout: "A" or "a" selects annual, "D" or "d" on
            // demand, and anything else, including a missing or blank comment, falls through to
            // monthly. For example a comment of "M" or "monthly" both end in the monthly checks.
            if (af.Header.HeaderComment != null)
                if (!String.IsNullOrWhiteSpace(af.Header.HeaderComment.ToString()))
                    type = af.Header.HeaderComment.ToString().ToLower();

            // The header was checked before this switch, so header errors always come first in the
            // returned list.
            switch (type)
            {
                case "a":
                    checkAnnualAF(af);
                    break;

                case "d":
                    checkOnDemandAF(af);
                    break;

                default: // Monthly
                    checkMonthAF(af);
                    break;
            }

            return errList;
        }

        /// <summary>
        /// Annual layout: only confirms that both expected sections appear among the items; their
        /// contents are not examined.
        /// </summary>
        private static void checkAnnualAF(AuditFile af)
        {
            bool foundMasterFilesAnnual = false;
            bool foundSourceDocumentsAnnual = false;

            // Items holds the sections as plain objects, so each is identified by its runtime
            // type; duplicates simply keep the flag true.
            foreach (object item in af.Items)
            {
                foundMasterFilesAnnual |= (item is MasterFilesAnnual);
                foundSourceDocumentsAnnual |= (item is SourceDocumentsAnnual);
            }

            if (!foundMasterFilesAnnual)
                errList.Add("MasterFilesAnnual is null");
            if (!foundSourceDocumentsAnnual)
                errList.Add("SourceDocumentsAnnual is null");
        }

        /// <summary>
        /// Monthly layout: first confirms that the three required sections are present, then runs
        /// content checks on the master files and ledger entries.
        /// </summary>
        private static void checkMonthAF(AuditFile af)
        {
            bool foundMasterFilesMonthly = false;
            bool foundGeneralLedgerEntries = false;
            bool foundSourceDocumentsMonthly = false;
            bool foundCorrespondingAccountsReport = false;

            foreach (object item in af.Items)
            {
                // Each flag is ORed across all items, so the order of sections in the file does
                // not matter.
                foundMasterFilesMonthly |= (item is MasterFilesMonthly);
                foundGeneralLedgerEntries |= (item is GeneralLedgerEntries);
                foundSourceDocumentsMonthly |= (item is SourceDocumentsMonthly);

                foundCorrespondingAccountsReport |= (item is CorrespondingAccountsReport);
            }

            if (!foundMasterFilesMonthly)
                errList.Add("MasterFilesMonthly is null");
            if (!foundGeneralLedgerEntries)
                errList.Add("GeneralLedgerEntries is null");
            if (!foundSourceDocumentsMonthly)
                errList.Add("SourceDocumentsMonthly is null");

            // Second pass over the same items for content checks, matched by the simple type name.
            // Only master files and ledger entries have content checks; the other two named
            // sections are recognised and skipped, and unknown types are ignored.
            foreach (object item in af.Items)
            {
                switch (item.GetType().Name)
                {
                    case "MasterFilesMonthly":
                        checkMasterFilesMonthly((MasterFilesMonthly)item);
                        break;
                    case "GeneralLedgerEntries":
                        checkGeneralLedgerEntries((GeneralLedgerEntries)item);
                        break;
                    case "SourceDocumentsMonthly":
                        break;
                    case "CorrespondingAccountsReport":
                        break;
                }
            }
        }

        /// <summary>
        /// On-demand layout: like the annual one, only confirms that both required sections are
        /// present.
        /// </summary>
        private static void checkOnDemandAF(AuditFile af)
        {
            bool foundMasterFilesOnDemand = false;
            bool foundSourceDocumentsOnDemand = false;

            foreach (object item in af.Items)
            {
                foundMasterFilesOnDemand |= (item is MasterFilesOnDemand);
                foundSourceDocumentsOnDemand |= (item is SourceDocumentsOnDemand);
            }

            if (!foundMasterFilesOnDemand)
                errList.Add("MasterFilesOnDemand is null");
            if (!foundSourceDocumentsOnDemand)
                errList.Add("SourceDocumentsOnDemand is null");
        }

        /// <summary>
        /// Checks every header field in turn, adding one message per failing field and continuing,
        /// so a header can produce many messages. Required text fields get a "missing" message when
        /// blank and a length message otherwise; nested company, ownership and selection-criteria
        /// structures are delegated to their own checks.
        /// </summary>
        private static void checkHeader(AuditFileHeader s)
        {
            string mes;

            // 1. Tags, Type and Allowed values
            if (String.IsNullOrWhiteSpace(s.AuditFileVersion))
                errList.Add("Версия на файла(Header.AuditFileVersion) е невалидна!");
            else if (!isSAFcodeType("Версия на файла(Header.AuditFileVersion)", out mes, s.AuditFileVersion.ToString()))
                errList.Add(mes);

            // A DateTime left at its default formats as 0001-01-01, so that value is treated as an
            // unset creation date.
            if ((s.AuditFileDateCreated.ToString("yyyy-MM-dd")).Equals("0001-01-01"))
                errList.Add("Дата на създаване(Header.AuditFileDateCreated) е невалидна!");
            else if (!isDateTime("Дата на създаване(Header.AuditFileDateCreated)", out mes, s.AuditFileDateCreated.ToString("yyyy-MM-dd")))
                errList.Add(mes);

            if (String.IsNullOrWhiteSpace(s.SoftwareCompanyName))
                errList.Add("Име на софтуерната компания(Header.SoftwareCompanyName) е невалидно!");
            else if (!isSAFmiddle2textType("Име на софтуерната компания(Header.SoftwareCompanyName)", out mes, s.SoftwareCompanyName.ToString()))
                errList.Add(mes);

            if (String.IsNullOrWhiteSpace(s.SoftwareID))
                errList.Add("Име на софтуера(Header.SoftwareID) е невалидно!");
            else if (!isSAFlongtextType("Име на софтуера(Header.SoftwareID)", out mes, s.SoftwareID.ToString()))
                errList.Add(mes);

            if (String.IsNullOrWhiteSpace(s.SoftwareVersion))
                errList.Add("Версия на софтуера(Header.SoftwareVersion) е невалидна");
            else if (!isSAFshorttextType("Версия на софтуера(Header.SoftwareVersion)", out mes, s.SoftwareVersion.ToString()))
                errList.Add(mes);

            // The company, ownership and selection-criteria parts each report their own missing
            // message when null, and otherwise are checked field by field.
            if (s.Company == null)
                errList.Add("Име и/или адрес на фирмата(Header.Company) са невалидни!");
            else
                checkCompanyHeader(s.Company);

            if (s.Ownership == null)
                errList.Add("Структура на собствеността на фирмата(Header.Ownership) е невалидна!");
            else
                checkOwnership(s.Ownership);
         
            // The currency code is passed through ToString without a blank test and only has its
            // length checked, at most 3 characters.
            if (!isISOCurrencyCode("Трибуквен код на валута(Header.DefaultCurrencyCode)", out mes, s.DefaultCurrencyCode.ToString()))
                errList.Add(mes);

            if (s.SelectionCriteria == null)
                errList.Add("Критериите(Header.SelectionCriteria) са невалидни!");
            else
                checkSelectionCriteria(s.SelectionCriteria);
        }

        /// <summary>
        /// Checks the monthly master files: the ledger account list, customers and suppliers, tax
        /// table, unit-of-measure table and products. Each missing part adds one message and does
        /// not stop the others.
        /// </summary>
        private static void checkMasterFilesMonthly(MasterFilesMonthly s)
        {
            if (s.GeneralLedgerAccounts == null)
                errList.Add("Счетоводните записи(GeneralLedgerAccounts) липсват!");
            else
                checkGeneralLedgerAccountsAccount(s.GeneralLedgerAccounts);

            // Each list present is checked. An error is added only when both are missing.
            if (s.Customers == null)
            {
                if (s.Suppliers == null)
                {
                    errList.Add("Информацията за клиенти(Customers) и доставчици(Suppliers) липсва!");
                }
                else
                    checkSuppliers(s.Suppliers);
            }
            else
            {
                checkCustomers(s.Customers);
                if (s.Suppliers != null)
                    checkSuppliers(s.Suppliers);
            }

            if (s.TaxTable == null)
                errList.Add("Данъчната информация(TaxTable) липсва!");
            else
                checkTaxTable(s.TaxTable);
 
            if (s.UOMTable == null)
                errList.Add("Информацията за единиците мерки(UOMTable) липсва!");
            else
                checkUOMTable(s.UOMTable);


            if (s.Products == null)
                errList.Add("Информацията за продуктите(Products) липсва!");
            else
                checkProducts(s.Products);
        }

        /// <summary>
        /// Checks ledger entry totals and the journal. The entry count must parse as a whole number
        /// no lower than zero, so "0" and "15" pass while "1.5" and "-3" fail with different
        /// messages.
        /// </summary>
        private static void checkGeneralLedgerEntries(GeneralLedgerEntries s)
        {
            if (s == null)
            {
                errList.Add("Счетоводните записи(GeneralLedgerAccounts) липсват!");
                return;
            }

            string mes;

            // 1. Tags, Type and Allowed values
            if (String.IsNullOrWhiteSpace(s.NumberOfEntries))
                errList.Add("Брой Счетоводни записи(GeneralLedgerAccounts.NumberOfEntries) липсва!");
            else
            {
                if (!long.TryParse(s.NumberOfEntries, out long i))
                {
                    mes = "Брой Счетоводни записи(GeneralLedgerAccounts.NumberOfEntries) трябва да е цяло число!";
                    errList.Add(mes);
                }
                else if (i < 0)
                {
                    mes = "Брой Счетоводни записи(GeneralLedgerAccounts.NumberOfEntries) трябва да е положително число!";
                    errList.Add(mes);
                }
            }

            // The amount is checked through its invariant string form, so the digit counts follow
            // how ToString renders the decimal.
            if (!isSAFmonetaryType("Обща сума на дебитите(GeneralLedgerAccounts.TotalDebit)",
                                    out mes, s.TotalDebit.ToString(CultureInfo.InvariantCulture), 2, 18, "Парична сума"))
                errList.Add(mes);

            // Same rule for credits: a total of 1234.5 formats as "1234.5" and passes, while 1.125
            // fails with three fraction digits.
            if (!isSAFmonetaryType("Обща сума на кредитите(GeneralLedgerAccounts.TotalCredit)",
                                    out mes, s.TotalCredit.ToString(CultureInfo.InvariantCulture), 2, 18, "Парична сума"))
                errList.Add(mes);

            // Check journal transactions
            if (s.Journal == null)
                errList.Add("Информация за дневника(GeneralLedgerAccounts.Journal) липсва!");
            else
                checkJournal(s.Journal);
        }

        /// <summary>
        /// Checks each address for a city of at most 35 characters and a country code of at most 2.
        /// The header prefix is added only to the missing-value messages; length messages come from
        /// the helpers and carry only the field label.
        /// </summary>
        private static void checkAddressArr(AddressStructure[] s, string header = "")
        {
            string mes;

            foreach (AddressStructure a in s)
            {
                if (String.IsNullOrWhiteSpace(a.City))
                    errList.Add(header + "Населено място(Address[].City) е невалидно!");
                else if (!isSAFmiddle1textType("Населено място(Address[].City)",
                                             out mes, a.City.ToString()))
                    errList.Add(mes);

                if (String.IsNullOrWhiteSpace(a.Country))
                    errList.Add(header + "Двубуквен код на държава(Address[].Country) е невалиден!");
                else if (!isISOCountryCode("Двубуквен код на държава(Address[].Country)",
                                                out mes, a.Country.ToString()))
                    errList.Add(mes);
            }
        }

        /// <summary>
        /// Checks bank account entries. Items and ItemsElementName are read in step, where the name
        /// at index i says which kind of value sits at Items[i]; only account numbers and IBANs are
        /// length-checked, at 35 characters, and any other kind is passed over.
        /// </summary>
        private static void checkBankAccountArr(BankAccountStructure[] s)
        {
            string mes;
            foreach (BankAccountStructure ba in s)
            {
                if (ba.Items == null)
                    errList.Add("Банкови сметки на фирмата(BankAccountStructure[].Items(IBANNumber, AccountNumber,...)) са невалидни!");
                else
                {
                    for (int i = 0; i < ba.ItemsElementName.Length; i++)
                    {
                        switch (ba.ItemsElementName[i])
                        {
                            case ItemsChoiceType.AccountNumber:
                            case ItemsChoiceType.IBANNumber:
                                if (!isSAFmiddle1textType(
                                                "Банкови сметки на фирмата(BankAccountStructure[].Items(IBANNumber, AccountNumber,...))",
                                                out mes, ba.Items[i].ToString()))
                                {
                                    errList.Add(mes);
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks the reporting company: registration number up to 35 characters, name up to 70,
        /// then its addresses, contacts and bank accounts, each reporting its own missing message.
        /// </summary>
        private static void checkCompanyHeader(CompanyHeaderStructure s)
        {
            string mes;

            if (String.IsNullOrWhiteSpace(s.RegistrationNumber))
                errList.Add("Уникален идентификационен номер(CompanyHeader.RegistrationNumber) липсва!");
            else if (!isSAFmiddle1textType("Уникален идентификационен номер(CompanyHeader.RegistrationNumber)",
                                              out mes, s.RegistrationNumber.ToString()))
                errList.Add(mes);

            if (String.IsNullOrWhiteSpace(s.Name))
                errList.Add("Име(CompanyHeader.Name) липсва!");
            else if (!isSAFmiddle2textType("Име(CompanyHeader.Name)",
                                              out mes, s.Name.ToString()))
                errList.Add(mes);

            if (s.Address == null)
                errList.Add("Адрес(CompanyHeader.Address) липсва!");
            else
                checkAddressArr(s.Address, "CompanyHeader.");

            if (s.Contact == null)
                errList.Add("Контакт(CompanyHeader.Contact) липсва!");
            else
                checkContactInformationArr(s.Contact);

            if (s.BankAccount == null)
                errList.Add("Банкова сметка(CompanyHeader.BankAccount) липсва!");
            else
                checkBankAccountArr(s.BankAccount);
        }

        /// <summary>
        /// Checks a customer or supplier company: registration number and name must not be blank,
        /// addresses are checked when present, and the related-party value must be one the enum
        /// defines. Only blankness is tested for the two text fields, not length.
        /// </summary>
        private static void checkCompanyStructure(CompanyStructure s)
        {
            if (String.IsNullOrWhiteSpace(s.RegistrationNumber))
                errList.Add("Уникален идентификационен номер(CompanyStructure.RegistrationNumber) липсва!");
            // The company name is held in Item, so the message names it as Name.
            if (String.IsNullOrWhiteSpace(s.Item))
                errList.Add("Име(CompanyStructure.Name) липсва!");
            
            if (s.Address == null)
                errList.Add("Адрес(CompanyStructure.Address) липсва!");
            else
                checkAddressArr(s.Address, "CompanyStructure.");

            // Enum.IsDefined rejects numeric values that were cast into the enum but match none of
            // its members.
            if (!Enum.IsDefined(typeof(CompanyStructureRelatedParty), s.RelatedParty))
                errList.Add("CompanyStructure.RelatedParty не е валидна!");
        }

        /// <summary>
        /// Checks each contact: the person's name, each telephone number at up to 18 characters and
        /// each email at up to 70. A null telephone or email list gives one message; an empty list
        /// gives none.
        /// </summary>
        private static void checkContactInformationArr(ContactInformationStructure[] s)
        {
            string mes;

            foreach (ContactInformationStructure ci in s)
            {
                if (ci.ContactPerson == null)
                    errList.Add("Контакт(ContactInformation[].ContactPerson) е невалиден!");
                else
                    checkPersonName(ci.ContactPerson);

                if (ci.Telephone == null)
                    errList.Add("Контакт(ContactInformation[].Telephone) е невалиден!");
                else
                    foreach (string s1 in ci.Telephone)
                    {
                        if (!isSAFshorttextType("Контакт(ContactInformation[].Telephone)",
                                                  out mes, s1))
                            errList.Add(mes);
                    }

                if (ci.Email == null)
                    errList.Add("Контакт(ContactInformation[].Email) е невалиден!");
                else
                    foreach (string s1 in ci.Email)
                    {
                        if (!isSAFmiddle2textType("Контакт(ContactInformation[].Email)",
                                                     out mes, s1))
                            errList.Add(mes);
                    }
            }
        }

        /// <summary>
        /// Checks each customer: its company structure, an ID of up to 35 characters and an account
        /// ID that passes the account-number rule.
        /// </summary>
        private static void checkCustomers(CustomersCustomer[] ss)
        {
            string mes;

            foreach (CustomersCustomer s in ss)
            {
                if (s.CompanyStructure == null)
                    errList.Add("Информация за фирмата(Customers.CompanyStructure) липсва!");
                else
                    checkCompanyStructure(s.CompanyStructure);


                if (String.IsNullOrWhiteSpace(s.CustomerID))
                    errList.Add("Уникален номер(Customers.CustomerID) липсва!");
                else if (!isSAFmiddle1textType("Уникален номер(Customers.CustomerID)",
                                                out mes, s.CustomerID))
                    errList.Add(mes);


                if (String.IsNullOrWhiteSpace(s.AccountID))
                    errList.Add("Счетоводна сметка(Customers.AccountID) липсва!");
                else if (!isSAFAccountType("Счетоводна сметка(Customers.AccountID)",
                                               out mes, s.AccountID))
                    errList.Add(mes);
            }
        }

        /// <summary>
        /// Checks each ledger account: account ID by the account-number rule, description up to 256
        /// characters, taxpayer account ID up to 35 characters and an account type the enum
        /// defines.
        /// </summary>
        private static void checkGeneralLedgerAccountsAccount(GeneralLedgerAccountsAccount[] ss)
        {
            string mes;
            foreach (GeneralLedgerAccountsAccount s in ss)
            {
                if (String.IsNullOrWhiteSpace(s.AccountID))
                    errList.Add("Счетоводна сметка НАП(GeneralLedgerAccounts.AccountID) липсва!");
                else if (!isSAFAccountType("Счетоводна сметка НАП(Customers.AccountID)",
                                             out mes, s.AccountID))
                    errList.Add(mes);

                if (String.IsNullOrWhiteSpace(s.AccountDescription))
                    errList.Add("Наименование на сметка фирма(GeneralLedgerAccounts.AccountDescription) липсва!");
                else if (!isSAFlongtextType("Наименование на сметка фирма(GeneralLedgerAccounts.AccountDescription)",
                                              out mes, s.AccountDescription))
                    errList.Add(mes);

                if(String.IsNullOrWhiteSpace(s.TaxpayerAccountID))
                    errList.Add("Счетоводна сметка фирма(GeneralLedgerAccounts.TaxpayerAccountID) липсва!");
                else if (!isSAFmiddle1textType("Счетоводна сметка фирма(GeneralLedgerAccounts.TaxpayerAccountID)",
                                                out mes, s.TaxpayerAccountID))
                    errList.Add(mes);

                if (!Enum.IsDefined(typeof(GeneralLedgerAccountsAccountAccountType), s.AccountType))
                    errList.Add("Тип на сметката(GeneralLedgerAccounts.AccountType) не е валиден!");
            }
        }

        /// <summary>
        /// Each journal entry must carry a transaction list; the transactions themselves are
        /// checked one by one.
        /// </summary>
        private static void checkJournal(GeneralLedgerEntriesJournal[] s)
        {
            foreach (GeneralLedgerEntriesJournal j in s)
            {
                if (j.Transaction == null)
                    errList.Add("Информация за Счетоводни транзакции(GeneralLedgerAccounts.Journal.Transaction) липсва!");
                else
                    checkJournalTransaction(j.Transaction);
            }
        }

        /// <summary>
        /// Each transaction needs an ID of at most 70 characters; no other transaction field is
        /// checked here.
        /// </summary>
        private static void checkJournalTransaction(GeneralLedgerEntriesJournalTransaction[] s)
        {
            foreach (GeneralLedgerEntriesJournalTransaction t in s)
            {
                string mes;
                if (String.IsNullOrWhiteSpace(t.TransactionID))
                    errList.Add("Информация за Номер на трансакцията(GeneralLedgerAccounts.Journal.TransactionTransactionID) липсва!");
                else if (!isSAFmiddle2textType("Информация за Номер на трансакцията(GeneralLedgerAccounts.Journal.TransactionTransactionID)",
                                              out mes, t.TransactionID.ToString()))
                    errList.Add(mes);
            }
        }

        /// <summary>
        /// Checks the ownership indicator, and for Item3 or Item4 also requires the ultimate owner
        /// details. Each of those five lists must be non-null, and every entry in it is
        /// length-checked: names up to 70 characters, the identifier up to 35 and the country code
        /// up to 2.
        /// </summary>
        private static void checkOwnership(OwnershipStructure s)
        {
            if (!Enum.IsDefined(typeof(OwnershipStructureIsPartOfGroup), s.IsPartOfGroup))
                errList.Add("Индикаторът за част от група(OwnershipStructure.IsPartOfGroup) е невалиден!");

            // For any other indicator value the owner lists are not looked at, even when present.
            if (s.IsPartOfGroup.Equals(OwnershipStructureIsPartOfGroup.Item3)
                || s.IsPartOfGroup.Equals(OwnershipStructureIsPartOfGroup.Item4))
            {
                string mes;

                if (s.UltimateOwnerNameCyrillicBG == null)
                    errList.Add("Наименование на крайно предприятие майка(OwnershipStructure.UltimateOwnerNameCyrillicBG) е невалидно!");
                else 
                    foreach (string s1 in s.UltimateOwnerNameCyrillicBG)
                    {
                        if (!isSAFmiddle2textType("Наименование на крайно предприятие майка(OwnershipStructure.UltimateOwnerNameCyrillicBG)",
                                                        out mes, s1))
                            errList.Add(mes);
                    }

                if (s.UltimateOwnerUICBG == null)
                    errList.Add("ЕИК на крайно предприятие майка(OwnershipStructure.UltimateOwnerUICBG) е невалиден!");
                else
                    foreach (string s1 in s.UltimateOwnerUICBG)
                    {
                        if (!isSAFmiddle1textType("ЕИК на крайно предприятие майка(OwnershipStructure.UltimateOwnerUICBG)",
                                                out mes, s1))
                            errList.Add(mes);
                    }

                if (s.UltimateOwnerNameCyrillicForeign == null)
                    errList.Add("Наименование на крайно предприятие майка(OwnershipStructure.UltimateOwnerNameCyrillicForeign) е невалидно");
                else
                    foreach (string s1 in s.UltimateOwnerNameCyrillicForeign)
                    {
                        if (!isSAFmiddle2textType("Наименование на крайно предприятие майка(OwnershipStructure.UltimateOwnerNameCyrillicForeign)",
                                                out mes, s1))
                            errList.Add(mes);
                    }

                if (s.UltimateOwnerNameLatinForeign == null)
                    errList.Add("Наименование на крайно предприятие майка(OwnershipStructure.UltimateOwnerNameLatinForeign) е невалидно");
                else
                foreach (string s1 in s.UltimateOwnerNameLatinForeign)
                {
                    if (!isSAFmiddle2textType("Наименование на крайно предприятие майка(OwnershipStructure.UltimateOwnerNameLatinForeign)",
                                                out mes, s1))
                        errList.Add(mes);
                }

                if (s.CountryForeign == null)
                    errList.Add("Държава на регистрация на крайно предприятие майка(OwnershipStructure.CountryForeign) е невалидна!");
                else
                    foreach (string s1 in s.CountryForeign)
                    {
                        if (!isISOCountryCode("Държава на регистрация на крайно предприятие майка(OwnershipStructure.CountryForeign)",
                                                out mes, s1))
                            errList.Add(mes);
                    }
            }
        }

        /// <summary>
        /// Checks a person's name: first name up to 35 characters, last name up to 70, and each
        /// entry in the titles list up to 35. A null titles list gives a message, while an empty
        /// one passes.
        /// </summary>
        private static void checkPersonName(PersonNameStructure s)
        {
            string mes;

            if (String.IsNullOrWhiteSpace(s.FirstName))
                errList.Add("Име на лице(PersonName.FirstName) е невалидно!");
            else if (!isSAFmiddle1textType("Име на лице(PersonName.FirstName)",
                                              out mes, s.FirstName.ToString()))
                errList.Add(mes);

            if (String.IsNullOrWhiteSpace(s.LastName))
                errList.Add("Фамилия на лице(PersonName.LastName) е невалидна!");
            else if (!isSAFmiddle2textType("Фамилия на лице(PersonName.LastName)",
                                              out mes, s.LastName.ToString()))
                errList.Add(mes);

            if (s.OtherTitles == null)
                errList.Add("Длъжност на лице(PersonName.OtherTitles) е невалидна!");
            else
                foreach (string s1 in s.OtherTitles)
                {
                    if (!isSAFmiddle1textType("Длъжност на лице(PersonName.OtherTitles)",
                                                out mes, s1))
                        errList.Add(mes);
                }
        }

        /// <summary>
        /// Checks that each product has its code, description, commodity code and both unit fields
        /// filled in; only blankness is tested, not length.
        /// </summary>
        private static void checkProducts(ProductsProduct[] ss)
        {
            foreach (ProductsProduct s in ss)
            {
                if (String.IsNullOrWhiteSpace(s.ProductCode))
                    errList.Add("MasterFilesMonthly.Products.ProductCode is null");
                if (String.IsNullOrWhiteSpace(s.Description))
                    errList.Add("MasterFilesMonthly.Products.Description is null");
                if (String.IsNullOrWhiteSpace(s.ProductCommodityCode))
                    errList.Add("MasterFilesMonthly.Products.ProductCommodityCode is null");
                if (String.IsNullOrWhiteSpace(s.UOMBase))
                    errList.Add("MasterFilesMonthly.Products.UOMBase is null");
                if (String.IsNullOrWhiteSpace(s.UOMStandard))
                    errList.Add("MasterFilesMonthly.Products.UOMStandard is null");
            }
        }

        /// <summary>
        /// Checks that each tax entry of a product has both a tax type and a tax code filled in.
        /// </summary>
        private static void checkProductsProductTax(ProductsProductTax[] ss)
        {
            foreach (ProductsProductTax s in ss)
            {
                if (String.IsNullOrWhiteSpace(s.TaxType))
                    errList.Add("MasterFilesMonthly.Products.Tax.TaxType is null");
                if (String.IsNullOrWhiteSpace(s.TaxCode))
                    errList.Add("MasterFilesMonthly.Products.Tax.TaxCode is null");
            }
        }

        /// <summary>
        /// Checks the selection criteria, whose Items and ItemsElementName arrays are read in step
        /// by index. Period fields must parse as an int, so "12" passes and "Q1" fails; start and
        /// end dates must read as yyyy-MM-dd.
        /// </summary>
        private static void checkSelectionCriteria(SelectionCriteriaStructure s)
        {
            if (s.Items == null)
                errList.Add("Периода в Критериите(SelectionCriteria.Periods) е невалиден!");
            else
            {
                string mes;
                for (int i = 0; i < s.ItemsElementName.Length; i++)
                {
                    switch (s.ItemsElementName[i])
                    {
                        case ItemsChoiceType1.Period:
                        case ItemsChoiceType1.PeriodCount:
                        case ItemsChoiceType1.PeriodStart:
                        case ItemsChoiceType1.PeriodStartYear:
                            mes = "Счетоводният период трябва да е цяло положително число!";
                            if (!int.TryParse(s.Items[i].ToString(), out int j))
                                errList.Add(mes);
                            break;
                        case ItemsChoiceType1.SelectionStartDate:
                        case ItemsChoiceType1.SelectionEndDate:
                            // A date value may come boxed as a DateTime or as text; a DateTime is
                            // formatted first so that the exact-format check can read it back.
                            if (!isDateTime("Отчетният период в Критериите(SelectionCriteria.SelectionStartDate-EndDate)",
                                              out mes, s.Items[i] is DateTime d ? d.ToString("yyyy-MM-dd") : s.Items[i].ToString()))
                                errList.Add(mes);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Checks each supplier the same way as customers: company structure, an ID up to 35
        /// characters and an account ID by the account-number rule.
        /// </summary>
        private static void checkSuppliers(SuppliersSupplier[] ss)
        {
            string mes;
            foreach (SuppliersSupplier s in ss)
            {
                if (s.CompanyStructure == null)
                    errList.Add("Информация за доставчик(Suppliers.CompanyStructure) липсва!");
                else
                    checkCompanyStructure(s.CompanyStructure);


                if (String.IsNullOrWhiteSpace(s.SupplierID))
                    errList.Add("Уникален номер(Suppliers.SupplierID) липсва!");
                else if (!isSAFmiddle1textType("Уникален номер(Suppliers.SupplierID)",
                                                out mes, s.SupplierID))
                    errList.Add(mes);

                if (String.IsNullOrWhiteSpace(s.AccountID))
                    errList.Add("Счетоводна сметка(Suppliers.AccountID) липсва!");
                else if (!isSAFAccountType("Счетоводна сметка(Suppliers.AccountID)",
                                               out mes, s.AccountID))
                    errList.Add(mes);
            }
        }

        /// <summary>
        /// Checks each tax code detail: the code must be present and at most 9 characters, and the
        /// country must be a defined enum value whose name is at most 2 characters long.
        /// </summary>
        private static void checkTaxCodeDetails(TaxTableTaxTableEntryTaxCodeDetails[] ss)
        {
            string mes;
            foreach (TaxTableTaxTableEntryTaxCodeDetails td in ss)
            {
                if (String.IsNullOrWhiteSpace(td.TaxCode))
                    errList.Add("TaxCode референция(TaxTable.TaxCodeDetails.TaxCode) липсва!");
                else if (!isSAFcodeType("TaxCode референция(TaxTable.TaxCodeDetails.TaxCode)",
                                                out mes, td.TaxCode))
                        errList.Add(mes);

                // Because Country is an enum, the length check runs on its member name as text,
                // not on input from the file.
                if (!Enum.IsDefined(typeof(TaxTableTaxTableEntryTaxCodeDetailsCountry), td.Country))
                    errList.Add("Двубуквен код на страната(TaxTable.TaxCodeDetails.Country) липсва!");
                else if (!isISOCountryCode("Двубуквен код на страната(TaxTable.TaxCodeDetails.Country)",
                                                                        out mes, td.Country.ToString()))
                    errList.Add(mes);
            }
        }

        /// <summary>
        /// Checks each tax table entry: tax type up to 9 characters, description up to 256, then
        /// its code details. A missing details list gives an English message, unlike the Bulgarian
        /// ones around it.
        /// </summary>
        private static void checkTaxTable(TaxTableTaxTableEntry[] ss)
        {
            string mes;
            foreach (TaxTableTaxTableEntry s in ss)
            {
                if (String.IsNullOrWhiteSpace(s.TaxType))
                    errList.Add("TaxType референция(TaxTable.TaxType) липсва!");
                else if (!isSAFcodeType("TaxType референция(TaxTable.TaxType)",
                                            out mes, s.TaxType))
                    errList.Add(mes);

                if (String.IsNullOrWhiteSpace(s.Description))
                    errList.Add("Описание на TaxType(TaxTable.Description) липсва!");
                else if (!isSAFlongtextType("Описание на TaxType(TaxTable.Description)",
                                                out mes, s.Description))
                    errList.Add(mes);

                if (s.TaxCodeDetails == null)
                    errList.Add("MasterFilesMonthly.TaxTable.TaxCodeDetails is null");
                else
                    checkTaxCodeDetails(s.TaxCodeDetails);
            }
        }

        /// <summary>
        /// Checks each unit-of-measure entry: the unit code up to 9 characters and its description
        /// up to 256.
        /// </summary>
        private static void checkUOMTable(UOMTableUOMTableEntry[] ss)
        {
            string mes;
            foreach (UOMTableUOMTableEntry s in ss)
            {
                if (String.IsNullOrWhiteSpace(s.UnitOfMeasure))
                    errList.Add("Единица мярка(UOMTable.UnitOfMeasure) липсва!");
                else if (!isSAFcodeType("Единица мярка(UOMTable.UnitOfMeasure)",
                                            out mes, s.UnitOfMeasure))
                    errList.Add(mes);

                if (String.IsNullOrWhiteSpace(s.Description))
                    errList.Add("Описание на мерна единица(UOMTable.Description) липсва!");
                else if (!isSAFlongtextType("Описание на мерна единица(UOMTable.Description)",
                                                out mes, s.Description))
                    errList.Add(mes);
            }
        }
    }


    /// <summary>
    /// StringWriter reports UTF-16 as its encoding by default; overriding Encoding makes writers
    /// that read this property, such as an XmlWriter, declare UTF-8 in the output. The text itself
    /// is still held as an ordinary .NET string.
    /// </summary>
    public class Utf8StringWriter : StringWriter
    {
        public override Encoding Encoding { get { return Encoding.UTF8; } }
        
    }
}
