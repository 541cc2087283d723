/*
 * Builds a fixed sample audit file in memory and writes it to a file the user picks. The reporting
 * month and year come from the form's Period string, or from the current clock when Period is too
 * short, and they fill the header's selection criteria. Three sections are then added in order:
 * master data (chart of accounts, customers, suppliers, tax table, units, products), general
 * ledger entries for three balanced transactions, and source documents (one sales invoice, one
 * payment, one purchase invoice). Balances, ledger lines and documents are matched to one another
 * by account IDs, transaction IDs, party IDs and amounts, so changing one figure means changing
 * its counterparts. The AuditFile's own Save method writes the file.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.Layout;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Net.Http;
using BG.SAFT.Schema.XSD;
using ZalteNor.interfaces;
using ZalteNor.auxl;
using Newtonsoft.Json;
namespace ZalteNor
{
    public partial class MainForm : Form, IExcelProps
    {
        /// <summary>
        /// Takes no parameters: it reads Period, FirmRegNumber and FirmName from the form and sets
        /// XmlFile as a side effect. All amounts, codes and IDs below are literals, so only the
        /// month and year change from one run to the next.
        /// </summary>
        private void zTestFile()
        {
            // Stays null unless the guard below passes, and nothing outside the guarded block
            // reads it.
            AuditFile xmlAuditFile0 = null;
            // If any of the three form values is null, the method ends having done nothing: no
            // file, no dialog and no message.
            if (Period !=null && FirmRegNumber !=null && FirmName != null)
            {
                // The header comes from setHeader first, and its SelectionCriteria is overwritten
                // a few lines below, so whatever setHeader puts in that property does not survive.
                xmlAuditFile0 = new AuditFile();
                xmlAuditFile0.Header = setHeader();
                // items and itemsChoiceTypes are parallel lists: entry i of itemsChoiceTypes names
                // the field that value i of items fills, so they must be appended in pairs and in
                // the same order, or every later value gets the wrong tag.
                List<string> items = new List<string>();
                List<ItemsChoiceType1> itemsChoiceTypes = new List<ItemsChoiceType1>();

                // Defaults to the current month as a string without a leading zero, for example
                // "7" in July. It is used when Period is too short to hold a month.
                string FirstMonthS = DateTime.Now.Month.ToString();
                // A length above 4 guarantees that characters 3 and 4 exist. For a Period shaped
                // like dd.MM.yyyy those two characters are the month, and int.Parse drops a
                // leading zero, so "07" becomes "7". int.Parse throws if either character is not a
                // digit, and nothing here catches the exception.
                if (Period.Length > 4)
                {
                    FirstMonthS = int.Parse(Period.Substring(3, 2)).ToString();
                }
                // The year is taken from characters 6 to 9 only when Period has at least ten
                // characters. A Period of 5 to 9 characters therefore combines a parsed month with
                // the current year.
                string YearS = DateTime.Now.Year.ToString();
                if (Period.Length > 9) YearS = Period.Substring(6, 4);
                // The start and the end of the selection use the same month and year, so the file
                // covers exactly one month.
                items.Add(FirstMonthS);
                itemsChoiceTypes.Add(ItemsChoiceType1.PeriodStart);
                items.Add(YearS);
                itemsChoiceTypes.Add(ItemsChoiceType1.PeriodStartYear);

                items.Add(FirstMonthS);
                itemsChoiceTypes.Add(ItemsChoiceType1.PeriodEnd);
                items.Add(YearS);
                itemsChoiceTypes.Add(ItemsChoiceType1.PeriodEndYear);

                // The arrays are snapshots of the two lists: four values and four matching tags.
                xmlAuditFile0.Header.SelectionCriteria = new SelectionCriteriaStructure()
                {
                    Items = items.ToArray(),
                    ItemsElementName = itemsChoiceTypes.ToArray(),
                };
                // Collects the three top-level sections. The order in which they are added here
                // (master files, ledger entries, source documents) is their order in the Items
                // array.
                List<object> auditItems = new List<object>();
                // Added to auditItems before it is filled. The list holds this same object, so the
                // assignments below still reach the file.
                var masterFilesMonthly0 = new MasterFilesMonthly();
                auditItems.Add(masterFilesMonthly0);

                // 1.1 Сметкоплан Фирма:
                List<GeneralLedgerAccountsAccount> accounts = new List<GeneralLedgerAccountsAccount>
                {
                    new GeneralLedgerAccountsAccount()
                    {
                        // Every opening balance is zero, so each closing balance is the net of
                        // that account's ledger lines. 401 gets a 120 credit from transaction 001
                        // and a 10 debit from transaction 300, which leaves a 110 credit. 60201,
                        // 4531, 411, 703 and 4532 each carry one line (100, 20, 120, 100 and 20).
                        // 503 takes the 10 credit from the payment. Item holds the opening figure
                        // and ItemElementName says whether it is a debit or a credit balance;
                        // Item1 and Item1ElementName do the same for the closing figure.
                        AccountID = "401",
                        AccountDescription = "Доставчици",
                        TaxpayerAccountID = "401/1",
                        AccountType = GeneralLedgerAccountsAccountAccountType.Bifunctional,
                        Item = 0.00m,
                        ItemElementName = ItemChoiceType2.OpeningCreditBalance,
                        Item1 = 110.00m,
                        Item1ElementName = Item1ChoiceType.ClosingCreditBalance,
                    },
                    new GeneralLedgerAccountsAccount()
                    {
                        AccountID = "60201",
                        AccountDescription = "Разходи за външни услуги",
                        TaxpayerAccountID = "602/1",
                        AccountType = GeneralLedgerAccountsAccountAccountType.Active,
                        Item = 0.00m,
                        ItemElementName = ItemChoiceType2.OpeningDebitBalance,
                        Item1 = 100.00m,
                        Item1ElementName = Item1ChoiceType.ClosingDebitBalance,
                    },
                    new GeneralLedgerAccountsAccount()
                    {
                        AccountID = "4531",
                        AccountDescription = "Начислен ДДС за покупки",
                        TaxpayerAccountID = "453/1",
                        AccountType = GeneralLedgerAccountsAccountAccountType.Active,
                        Item = 0.00m,
                        ItemElementName = ItemChoiceType2.OpeningDebitBalance,
                        Item1 = 20.00m,
                        Item1ElementName = Item1ChoiceType.ClosingDebitBalance,
                    },
                    new GeneralLedgerAccountsAccount()
                    {
                        AccountID = "411",
                        AccountDescription = "Клиенти",
                        TaxpayerAccountID = "411/1",
                        AccountType = GeneralLedgerAccountsAccountAccountType.Bifunctional,
                        Item = 0.00m,
                        ItemElementName = ItemChoiceType2.OpeningDebitBalance,
                        Item1 = 120.00m,
                        Item1ElementName = Item1ChoiceType.ClosingDebitBalance,
                    },
                    new GeneralLedgerAccountsAccount()
                    {
                        AccountID = "703",
                        AccountDescription = "Приходи от продажби на услуги",
                        TaxpayerAccountID = "703",
                        AccountType = GeneralLedgerAccountsAccountAccountType.Passive,
                        Item = 0.00m,
                        ItemElementName = ItemChoiceType2.OpeningCreditBalance,
                        Item1 = 100.00m,
                        Item1ElementName = Item1ChoiceType.ClosingCreditBalance,
                    },
                    new GeneralLedgerAccountsAccount()
                    {
                        AccountID = "4532",
                        AccountDescription = "Начислен ДДС за продажби",
                        TaxpayerAccountID = "453/2",
                        AccountType = GeneralLedgerAccountsAccountAccountType.Passive,
                        Item = 0.00m,
                        ItemElementName = ItemChoiceType2.OpeningCreditBalance,
                        Item1 = 20.00m,
                        Item1ElementName = Item1ChoiceType.ClosingCreditBalance,
                    },
                    new GeneralLedgerAccountsAccount()
                    {
                        AccountID = "503",
                        AccountDescription = "Разплащателна сметка",
                        TaxpayerAccountID = "503",
                        AccountType = GeneralLedgerAccountsAccountAccountType.Active,
                        Item = 0.00m,
                        ItemElementName = ItemChoiceType2.OpeningCreditBalance,
                        Item1 = 10.00m,
                        Item1ElementName = Item1ChoiceType.ClosingCreditBalance,
                    },
                };
                // The chart holds these seven accounts, and every AccountID used below in
                // customers, suppliers, ledger lines, invoices and the payment line is one of
                // them.
                masterFilesMonthly0.GeneralLedgerAccounts = accounts.ToArray();

                // 1.2 Клиенти
                List<CustomersCustomer> customers = new List<CustomersCustomer>();
                // Customer records are told apart by AccountID. The same party appears twice, once
                // for each account it touches, and each record copies its balances from the chart
                // entry for 411 or 703.
                CustomersCustomer cust = new CustomersCustomer();
                // Each record gets its own CompanyStructure and address array instead of sharing
                // one instance. The later blocks rebuild them from scratch in the same way.
                CompanyStructure acc = new CompanyStructure();
                acc.RegistrationNumber = "123456789";
                acc.Item = "Примерна Фирма ООД";
                // ItemElementName marks Item as the company's name. The same value-plus-tag
                // pairing is used on every Item/ItemElementName pair in this method.
                acc.ItemElementName = ItemChoiceType.Name;
                List<AddressStructure> addresses = new List<AddressStructure>();
                // A single address with only a city and a country code; the array form allows more
                // than one.
                addresses.Add(new AddressStructure()
                {
                    City = "София",
                    Country = "BG",
                });
                acc.Address = addresses.ToArray();
                acc.RelatedParty = CompanyStructureRelatedParty.N;
                cust.CompanyStructure = acc;
                // This is the ID that ledger transaction 002 and the sales invoice give as the
                // customer, so the three must stay in step.
                cust.CustomerID = "10123456789";
                cust.AccountID = "411";
                cust.Item = 0.00m;
                // An opening balance of 0 and a closing debit of 120 mirror account 411 in the
                // chart.
                cust.ItemElementName = ItemChoiceType3.OpeningDebitBalance;
                cust.Item1 = 120.00m;
                cust.Item1ElementName = Item1ChoiceType1.ClosingDebitBalance;

                customers.Add(cust);

                // same customer again but with closing credit balance on another account
                cust = new CustomersCustomer();
                acc = new CompanyStructure();
                acc.RegistrationNumber = "123456789";
                acc.Item = "Примерна Фирма ООД";
                acc.ItemElementName = ItemChoiceType.Name;
                addresses = new List<AddressStructure>();
                addresses.Add(new AddressStructure()
                {
                    City = "София",
                    Country = "BG",
                });
                acc.Address = addresses.ToArray();
                acc.RelatedParty = CompanyStructureRelatedParty.N;
                cust.CompanyStructure = acc;
                cust.CustomerID = "10123456789";
                // The second record for the same party is on 703, with the 100 credit closing
                // balance that 703 has in the chart.
                cust.AccountID = "703";
                cust.Item = 0.00m;
                cust.ItemElementName = ItemChoiceType3.OpeningCreditBalance;
                cust.Item1 = 100.00m;
                cust.Item1ElementName = Item1ChoiceType1.ClosingCreditBalance;

                customers.Add(cust);

                // The two records share a CustomerID and differ only in AccountID and balances.
                masterFilesMonthly0.Customers = customers.ToArray();

                // 1.3 Доставчици
                List<SuppliersSupplier> suppliers = new List<SuppliersSupplier>();
                // Supplier records follow the customer pattern, one per account: 401 with a 110
                // credit closing balance and 60201 with a 100 debit closing balance, both matching
                // the chart.
                SuppliersSupplier suppl = new SuppliersSupplier();
                acc = new CompanyStructure();
                acc.RegistrationNumber = "123456789";
                acc.Item = "Примерна Фирма ООД";
                acc.ItemElementName = ItemChoiceType.Name;
                addresses = new List<AddressStructure>();
                addresses.Add(new AddressStructure()
                {
                    City = "София",
                    Country = "BG",
                });
                acc.Address = addresses.ToArray();
                acc.RelatedParty = CompanyStructureRelatedParty.N;
                suppl.CompanyStructure = acc;
                // The same ID string as the customer above. Transactions 001 and 300 and the
                // purchase invoice use it as the supplier.
                suppl.SupplierID = "10123456789";
                suppl.AccountID = "401";
                suppl.Item = 0.00m;
                suppl.ItemElementName = ItemChoiceType4.OpeningCreditBalance;
                suppl.Item1 = 110.00m;
                suppl.Item1ElementName = Item1ChoiceType2.ClosingCreditBalance;

                suppliers.Add(suppl);

                // same supplier again but with closing debit balance on another account
                suppl = new SuppliersSupplier();
                acc = new CompanyStructure();
                acc.RegistrationNumber = "123456789";
                acc.Item = "Примерна Фирма ООД";
                acc.ItemElementName = ItemChoiceType.Name;
                addresses = new List<AddressStructure>();
                addresses.Add(new AddressStructure()
                {
                    City = "София",
                    Country = "BG",
                });
                acc.Address = addresses.ToArray();
                acc.RelatedParty = CompanyStructureRelatedParty.N;
                suppl.CompanyStructure = acc;
                suppl.SupplierID = "10123456789";
                suppl.AccountID = "60201";
                suppl.Item = 0.00m;
                suppl.ItemElementName = ItemChoiceType4.OpeningDebitBalance;
                suppl.Item1 = 100.00m;
                suppl.Item1ElementName = Item1ChoiceType2.ClosingDebitBalance;

                suppliers.Add(suppl);

                masterFilesMonthly0.Suppliers = suppliers.ToArray();
                // tax table
                // 1.4 Данъчна таблица entries

                List<TaxTableTaxTableEntry> taxentries = new List<TaxTableTaxTableEntry>();
                // The two tax table entries share TaxType "100" and differ only in their single
                // TaxCodeDetails code. Both codes appear later: "100211" on ledger and sales
                // lines, and "100331" on the purchase invoice line.
                TaxTableTaxTableEntry taxentry = new TaxTableTaxTableEntry();
                taxentry.TaxType = "100"; // ДДС
                taxentry.Description = "ДДС";
                List<TaxTableTaxTableEntryTaxCodeDetails> taxdetails = new List<TaxTableTaxTableEntryTaxCodeDetails>();
                TaxTableTaxTableEntryTaxCodeDetails taxdet = new TaxTableTaxTableEntryTaxCodeDetails();
                taxdet.TaxCode = "100331";
                taxdet.Country = TaxTableTaxTableEntryTaxCodeDetailsCountry.BG;
                taxdetails.Add(taxdet);
                // Each entry's detail array comes from a fresh list, so the two entries do not
                // share arrays.
                taxentry.TaxCodeDetails = taxdetails.ToArray();

                taxentries.Add(taxentry);

                // same tax entry again but different taxcode
                taxentry = new TaxTableTaxTableEntry();
                taxentry.TaxType = "100"; // ДДС
                taxentry.Description = "ДДС";
                taxdetails = new List<TaxTableTaxTableEntryTaxCodeDetails>();
                taxdet = new TaxTableTaxTableEntryTaxCodeDetails();
                taxdet.TaxCode = "100211";
                taxdet.Country = TaxTableTaxTableEntryTaxCodeDetailsCountry.BG;
                taxdetails.Add(taxdet);
                taxentry.TaxCodeDetails = taxdetails.ToArray();

                taxentries.Add(taxentry);

                masterFilesMonthly0.TaxTable = taxentries.ToArray();
                // 1.5 - Мерни единици
                List<UOMTableUOMTableEntry> UOMs = new List<UOMTableUOMTableEntry>();
                // The unit code defined here is the UOMStandard that both products refer to, so
                // renaming it means changing the products too.
                UOMTableUOMTableEntry UOM = new UOMTableUOMTableEntry();
                UOM.UnitOfMeasure = "H87";
                UOM.Description = "бройка";

                UOMs.Add(UOM);
                masterFilesMonthly0.UOMTable = UOMs.ToArray();
                // 1.6 Продукти
                List<ProductsProduct> products = new List<ProductsProduct>();
                ProductsProduct prod = new ProductsProduct();
                // Product codes "1" and "2" are the ProductCode values on the sales invoice line
                // and the purchase invoice line, in that order.
                prod.ProductCode = "1"; // абонамент
                prod.Description = "Абонамент";
                prod.ProductCommodityCode = "00000000";
                // UOMBase is free text, while UOMStandard carries the coded unit from the UOM
                // table.
                prod.UOMBase = "брой";
                prod.UOMStandard = "H87";
                // A factor of 1 makes one standard unit equal to one base unit, so a Quantity of 1
                // on an invoice line means one item either way.
                prod.UOMToUOMBaseConversionFactor = 1m;
                products.Add(prod);

                prod = new ProductsProduct();
                prod.ProductCode = "2"; // услуга
                prod.Description = "Услуга";
                prod.ProductCommodityCode = "00000000";
                prod.UOMBase = "брой";
                prod.UOMStandard = "H87";
                prod.UOMToUOMBaseConversionFactor = 1m;
                products.Add(prod);
                masterFilesMonthly0.Products = products.ToArray();

                //GeneralLedgerEntries
                GeneralLedgerEntries LedgerEntries = new GeneralLedgerEntries();
                // Added before it is filled, like the master files, so the ledger entries stay
                // second in the list.
                auditItems.Add(LedgerEntries);
                // Counts transactions, not lines: 001, 002 and 300 in the single journal below.
                LedgerEntries.NumberOfEntries = "3"; // 2 фактури и 1 плащане
                // Traced line by line, the debits are 101 (100), 102 (20), 201 (120) and 3002
                // (10), which sum to 250. The credits are 103 (120), 202 (20), 203 (100) and 3001
                // (10), also 250. Any change to a line amount has to be reflected in both totals.
                LedgerEntries.TotalDebit = 250.00m; // 100 + 20 + 100 + 20 + 10
                LedgerEntries.TotalCredit = 250.00m; // 100 + 20 + 100 + 20 + 10

                // One journal holds all three transactions. jrnTrans collects them, and the
                // journal receives them as an array at the end.
                List<GeneralLedgerEntriesJournal> journals = new List<GeneralLedgerEntriesJournal>();
                GeneralLedgerEntriesJournal jrn = new GeneralLedgerEntriesJournal();
                List<GeneralLedgerEntriesJournalTransaction> jrnTrans = new List<GeneralLedgerEntriesJournalTransaction>();
                List<GeneralLedgerEntriesJournalTransactionTransactionLine> trline = new List<GeneralLedgerEntriesJournalTransactionTransactionLine>();
                GeneralLedgerEntriesJournalTransaction jrnTran = new GeneralLedgerEntriesJournalTransaction();


                // 001	Фактура покупка
                jrnTran.TransactionID = "001";

                // Turns the month back into two digits, so "7" becomes "07". The year stays as the
                // four characters taken from Period or from the clock.
                jrnTran.Period = int.Parse(FirstMonthS).ToString("00");
                jrnTran.PeriodYear = YearS;
                // transaction date - DD-MM-YYYY
                jrnTran.TransactionDate = new DateTime(int.Parse(YearS), int.Parse(FirstMonthS), 5);
                jrnTran.Description = "Ф-ра покупка";
                // The entry date and the posting date reuse the transaction date, the 5th of the
                // selected month. The DateTime constructor throws if the parsed month is outside 1
                // to 12.
                jrnTran.SystemEntryDate = jrnTran.TransactionDate;
                jrnTran.GLPostingDate = jrnTran.TransactionDate;
                // "0" fills whichever party ID does not apply. A purchase has a supplier but no
                // customer, so CustomerID is "0" and SupplierID is the supplier's ID.
                jrnTran.CustomerID = "0";
                jrnTran.SupplierID = "10123456789";

                trline = new List<GeneralLedgerEntriesJournalTransactionTransactionLine>();
                // Transaction 001 books a purchase: an expense of 100 and tax of 20 on the debit
                // side, against a 120 credit to 401, so it balances at 120.
                GeneralLedgerEntriesJournalTransactionTransactionLine ledgerentry = new GeneralLedgerEntriesJournalTransactionTransactionLine();
                // RecordIDs are prefixed by their transaction (101 to 103, 201 to 203, 3001 and
                // 3002), so no two lines in the file share one.
                ledgerentry.RecordID = "101"; // записите са глобални в xml-a
                ledgerentry.AccountID = "60201";
                ledgerentry.TaxpayerAccountID = "602/1";
                ledgerentry.CustomerID = "0";
                ledgerentry.SupplierID = "10123456789";
                ledgerentry.Description = "покупка";
                AmountStructure amount = new AmountStructure();
                amount.Amount = 100.00m;
                amount.CurrencyCode = "EUR";
                // CurrencyAmount copies Amount, so both figures are in the same currency at a rate
                // of 1.
                amount.CurrencyAmount = amount.Amount;
                ledgerentry.Item = amount;
                // ItemElementName decides whether Item is written as a debit amount or a credit
                // amount. The transaction balances only when the debit and credit tags are set as
                // traced in the totals above.
                ledgerentry.ItemElementName = ItemChoiceType5.DebitAmount;


                // Every ledger line carries exactly one tax entry. Lines with no tax get type
                // "000", code "000000" and a zero amount, while lines that carry tax give the tax
                // code and the amount.
                List<TaxInformationStructure> taxinfolist = new List<TaxInformationStructure>();
                TaxInformationStructure taxinfo = new TaxInformationStructure();
                taxinfo.TaxType = "000"; // тип на данъка
                taxinfo.TaxCode = "000000"; // код на данъчна ставка
                amount = new AmountStructure();
                amount.Amount = 0.00m; // сума
                amount.CurrencyCode = "EUR"; // валута
                amount.CurrencyAmount = amount.Amount;
                taxinfo.TaxAmount = amount;
                taxinfolist.Add(taxinfo);
                ledgerentry.TaxInformation = taxinfolist.ToArray();

                trline.Add(ledgerentry);

                // НДС за получени доставки 4531 453/1 - по дебит
                ledgerentry = new GeneralLedgerEntriesJournalTransactionTransactionLine();
                // On this tax line the line Amount (20) equals the TaxAmount, because the whole
                // line is the tax.
                ledgerentry.RecordID = "102"; // записите са глобални в xml-a
                ledgerentry.AccountID = "4531";
                ledgerentry.TaxpayerAccountID = "453/1";
                ledgerentry.CustomerID = "0";
                ledgerentry.SupplierID = "10123456789";
                ledgerentry.Description = "покупка";
                amount = new AmountStructure();
                amount.Amount = 20.00m;
                amount.CurrencyCode = "EUR";
                amount.CurrencyAmount = amount.Amount;
                ledgerentry.Item = amount;
                ledgerentry.ItemElementName = ItemChoiceType5.DebitAmount;

                taxinfolist = new List<TaxInformationStructure>();
                taxinfo = new TaxInformationStructure();
                taxinfo.TaxType = "100"; // тип на данъка
                taxinfo.TaxCode = "100211"; // код на данъчна ставка - 20% ДДС
                amount = new AmountStructure();
                amount.Amount = 20.00m; // сума
                amount.CurrencyCode = "EUR"; // валута
                amount.CurrencyAmount = amount.Amount;
                taxinfo.TaxAmount = amount;
                taxinfolist.Add(taxinfo);
                ledgerentry.TaxInformation = taxinfolist.ToArray();

                trline.Add(ledgerentry);

                // The credit side of the purchase is a single line for the gross 120, which equals
                // the 100 + 20 on the two debit lines above.
                ledgerentry = new GeneralLedgerEntriesJournalTransactionTransactionLine();
                ledgerentry.RecordID = "103"; // записите са глобални в xml-a
                                              // само 1 запис по кредит
                // 401, 401/1
                ledgerentry.AccountID = "401";
                ledgerentry.TaxpayerAccountID = "401/1";
                ledgerentry.CustomerID = "0";
                ledgerentry.SupplierID = "10123456789";
                ledgerentry.Description = "покупка";
                amount = new AmountStructure();
                amount.Amount = 120.00m;
                amount.CurrencyCode = "EUR";
                amount.CurrencyAmount = amount.Amount;
                ledgerentry.Item = amount;
                // The credit tag is what balances 001. Tagged as a debit, this line would leave
                // the transaction at 240 debit and 0 credit.
                ledgerentry.ItemElementName = ItemChoiceType5.CreditAmount;

                taxinfolist = new List<TaxInformationStructure>();
                taxinfo = new TaxInformationStructure();
                taxinfo.TaxType = "000"; // тип на данъка
                taxinfo.TaxCode = "000000"; // код на данъчна ставка
                amount = new AmountStructure();
                amount.Amount = 0.00m; // сума
                amount.CurrencyCode = "EUR"; // валута
                amount.CurrencyAmount = amount.Amount;
                taxinfo.TaxAmount = amount;
                taxinfolist.Add(taxinfo);
                ledgerentry.TaxInformation = taxinfolist.ToArray();

                trline.Add(ledgerentry);

                // The line list is copied into the transaction, then trline gets a new list before
                // the next transaction, so transactions do not share lines.
                jrnTran.TransactionLine = trline.ToArray();
                jrnTrans.Add(jrnTran);

                // second transaction
                jrnTran = new GeneralLedgerEntriesJournalTransaction();
                //        002	Фактура продажби
                jrnTran.TransactionID = "002";

                jrnTran.Period = int.Parse(FirstMonthS).ToString("00");
                jrnTran.PeriodYear = YearS;
                // transaction date - DD-MM-YYYY
                jrnTran.TransactionDate = new DateTime(int.Parse(YearS), int.Parse(FirstMonthS), 6);
                // Transaction 002 is dated the 6th, the same day as the sales invoice that refers
                // to it by TransactionID "002".
                jrnTran.Description = "Ф-ра продажба";
                jrnTran.SystemEntryDate = jrnTran.TransactionDate;
                jrnTran.GLPostingDate = jrnTran.TransactionDate;
                // The sale has a customer and no supplier, the reverse of transaction 001.
                jrnTran.CustomerID = "10123456789";
                jrnTran.SupplierID = "0";

                // Transaction 002 books a sale: a 120 debit to 411 against a 20 credit to 4532 and
                // a 100 credit to 703.
                trline = new List<GeneralLedgerEntriesJournalTransactionTransactionLine>();
                // Клиенти 411 411/1
                ledgerentry = new GeneralLedgerEntriesJournalTransactionTransactionLine();
                ledgerentry.RecordID = "201"; // записите са глобални в xml-a
                // записи по дебит
                ledgerentry.AccountID = "411";
                ledgerentry.TaxpayerAccountID = "411/1";
                ledgerentry.CustomerID = "10123456789";
                ledgerentry.SupplierID = "0";
                ledgerentry.Description = "абонамент";
                amount = new AmountStructure();
                // The customer is debited the gross 120, which is the 100 on 703 plus the 20 tax
                // on 4532.
                amount.Amount = 120.00m;
                amount.CurrencyCode = "EUR";
                amount.CurrencyAmount = amount.Amount;
                ledgerentry.Item = amount;
                ledgerentry.ItemElementName = ItemChoiceType5.DebitAmount;

                taxinfolist = new List<TaxInformationStructure>();
                taxinfo = new TaxInformationStructure();
                taxinfo.TaxType = "000"; // тип на данъка
                taxinfo.TaxCode = "000000"; // код на данъчна ставка
                amount = new AmountStructure();
                amount.Amount = 0.00m; // сума
                amount.CurrencyCode = "EUR"; // валута
                amount.CurrencyAmount = amount.Amount;
                taxinfo.TaxAmount = amount;
                taxinfolist.Add(taxinfo);
                ledgerentry.TaxInformation = taxinfolist.ToArray();

                trline.Add(ledgerentry);

                // 4532,453/2 по кредит
                ledgerentry = new GeneralLedgerEntriesJournalTransactionTransactionLine();
                ledgerentry.RecordID = "202"; // записите са глобални в xml-a
                ledgerentry.AccountID = "4532";
                ledgerentry.TaxpayerAccountID = "453/2";
                ledgerentry.CustomerID = "10123456789";
                ledgerentry.SupplierID = "0";
                ledgerentry.Description = "абонамент";
                amount = new AmountStructure();
                amount.Amount = 20.00m;
                amount.CurrencyCode = "EUR";
                amount.CurrencyAmount = amount.Amount;
                ledgerentry.Item = amount;
                ledgerentry.ItemElementName = ItemChoiceType5.CreditAmount;

                taxinfolist = new List<TaxInformationStructure>();
                taxinfo = new TaxInformationStructure();
                taxinfo.TaxType = "100"; // тип на данъка
                taxinfo.TaxCode = "100211"; // код на данъчна ставка - 20% ДДС
                amount = new AmountStructure();
                amount.Amount = 20.00m; // сума
                amount.CurrencyCode = "EUR"; // валута
                amount.CurrencyAmount = amount.Amount;
                taxinfo.TaxAmount = amount;
                taxinfolist.Add(taxinfo);
                ledgerentry.TaxInformation = taxinfolist.ToArray();

                trline.Add(ledgerentry);

                // 703
                ledgerentry = new GeneralLedgerEntriesJournalTransactionTransactionLine();
                ledgerentry.RecordID = "203"; // записите са глобални в xml-a
                ledgerentry.AccountID = "703";
                ledgerentry.TaxpayerAccountID = "703";
                ledgerentry.CustomerID = "10123456789";
                ledgerentry.SupplierID = "0";
                ledgerentry.Description = "абонамент";
                amount = new AmountStructure();
                amount.Amount = 100.00m;
                amount.CurrencyCode = "EUR";
                amount.CurrencyAmount = amount.Amount;
                ledgerentry.Item = amount;
                ledgerentry.ItemElementName = ItemChoiceType5.CreditAmount;

                taxinfolist = new List<TaxInformationStructure>();
                taxinfo = new TaxInformationStructure();
                taxinfo.TaxType = "000"; // тип на данъка
                taxinfo.TaxCode = "000000"; // код на данъчна ставка
                amount = new AmountStructure();
                amount.Amount = 0.00m; // сума
                amount.CurrencyCode = "EUR"; // валута
                amount.CurrencyAmount = amount.Amount;
                taxinfo.TaxAmount = amount;
                taxinfolist.Add(taxinfo);
                ledgerentry.TaxInformation = taxinfolist.ToArray();

                trline.Add(ledgerentry);

                jrnTran.TransactionLine = trline.ToArray();
                jrnTrans.Add(jrnTran);

                // Transaction 300 is dated the 9th and matches the Payments entry, whose
                // PaymentRefNo and TransactionID are also "300".
                jrnTran = new GeneralLedgerEntriesJournalTransaction();
                //        300	Плащане
                jrnTran.TransactionID = "300";

                jrnTran.Period = int.Parse(FirstMonthS).ToString("00");
                jrnTran.PeriodYear = YearS;
                // transaction date - DD-MM-YYYY
                jrnTran.TransactionDate = new DateTime(int.Parse(YearS), int.Parse(FirstMonthS), 9);
                jrnTran.Description = "Плащане";
                jrnTran.SystemEntryDate = jrnTran.TransactionDate;
                jrnTran.GLPostingDate = jrnTran.TransactionDate;
                jrnTran.CustomerID = "0";
                jrnTran.SupplierID = "10123456789";

                // The payment credits 503 with 10 and debits 401 with 10, which takes 401 from a
                // 120 credit down to the 110 closing credit in the chart.
                trline = new List<GeneralLedgerEntriesJournalTransactionTransactionLine>();
                // Моя сметка 503
                ledgerentry = new GeneralLedgerEntriesJournalTransactionTransactionLine();
                ledgerentry.RecordID = "3001"; // записите са глобални в xml-a

                ledgerentry.AccountID = "503";
                ledgerentry.TaxpayerAccountID = "503";
                ledgerentry.CustomerID = "0";
                ledgerentry.SupplierID = "10123456789";
                ledgerentry.Description = "Плащане";
                amount = new AmountStructure();
                amount.Amount = 10.00m;
                amount.CurrencyCode = "EUR";
                amount.CurrencyAmount = amount.Amount;
                ledgerentry.Item = amount;
                ledgerentry.ItemElementName = ItemChoiceType5.CreditAmount;

                taxinfolist = new List<TaxInformationStructure>();
                taxinfo = new TaxInformationStructure();
                taxinfo.TaxType = "100"; // тип на данъка
                taxinfo.TaxCode = "100211"; // код на данъчна ставка - 20% ДДС
                amount = new AmountStructure();
                amount.Amount = 2.00m; // сума
                amount.CurrencyCode = "EUR"; // валута
                amount.CurrencyAmount = amount.Amount;
                taxinfo.TaxAmount = amount;
                taxinfolist.Add(taxinfo);
                ledgerentry.TaxInformation = taxinfolist.ToArray();

                trline.Add(ledgerentry);

                ledgerentry = new GeneralLedgerEntriesJournalTransactionTransactionLine();
                ledgerentry.RecordID = "3002"; // записите са глобални в xml-a

                ledgerentry.AccountID = "401";
                ledgerentry.TaxpayerAccountID = "401/1";
                ledgerentry.CustomerID = "0";
                ledgerentry.SupplierID = "10123456789";
                ledgerentry.Description = "Плащане";
                amount = new AmountStructure();
                amount.Amount = 10.00m;
                amount.CurrencyCode = "EUR";
                amount.CurrencyAmount = amount.Amount;
                ledgerentry.Item = amount;
                // The debit to 401 reduces the supplier's credit balance by 10.
                ledgerentry.ItemElementName = ItemChoiceType5.DebitAmount;

                taxinfolist = new List<TaxInformationStructure>();
                taxinfo = new TaxInformationStructure();
                taxinfo.TaxType = "100"; // тип на данъка
                taxinfo.TaxCode = "100211"; // код на данъчна ставка - 20% ДДС
                amount = new AmountStructure();
                amount.Amount = 2.00m; // сума
                amount.CurrencyCode = "EUR"; // валута
                amount.CurrencyAmount = amount.Amount;
                taxinfo.TaxAmount = amount;
                taxinfolist.Add(taxinfo);
                ledgerentry.TaxInformation = taxinfolist.ToArray();

                trline.Add(ledgerentry);
                jrnTran.TransactionLine = trline.ToArray();
                jrnTrans.Add(jrnTran);

                // The journal receives all three transactions at once and gets no other field in
                // this method.
                jrn.Transaction = jrnTrans.ToArray();
                journals.Add(jrn);

                // The ledger section holds a single-element journal array.
                LedgerEntries.Journal = journals.ToArray();

                //80 Source documents
                SourceDocumentsMonthly source = new SourceDocumentsMonthly();
                // The third and last top-level section, so it follows the ledger entries in Items.
                auditItems.Add(source);

                // 80 Sales Invoices
                SalesInvoices sales = new SalesInvoices();
                // The sales totals follow the direction of the lines. The single line is a credit
                // of 100, so TotalCredit is 100 and TotalDebit is 0, and the tax is not included.
                sales.NumberOfEntries = "1";
                sales.TotalDebit = 0.00m;
                sales.TotalCredit = 100.00m;
                List<InvoiceStructure> invoices = new List<InvoiceStructure>();
                InvoiceStructure invoice = new InvoiceStructure();
                // The customer block sits inside the invoice. Its CustomerID and name repeat the
                // customer master record as literals instead of pointing to it.
                invoice.InvoiceNo = "111";
                invoice.Item = new InvoiceStructureCustomerInfo()
                {
                    CustomerID = "10123456789",
                    Name = "Примерна Фирма ООД",
                    BillingAddress = new AddressStructure()
                    {
                        City = "София",
                        Country = "BG",
                    },
                };
                // The invoice is on 411 and its line posts to 703, the same pair of accounts as
                // ledger transaction 002.
                invoice.AccountID = "411";
                // The 6th of the selected month, equal to the date of transaction 002.
                invoice.InvoiceDate = new DateTime(int.Parse(YearS), int.Parse(FirstMonthS), 6);
                invoice.InvoiceType = "01";
                invoice.SelfBillingIndicator = InvoiceStructureSelfBillingIndicator.N;
                // Links the invoice to ledger transaction 002.
                invoice.TransactionID = "002";

                List<InvoiceStructureInvoiceLine> lines = new List<InvoiceStructureInvoiceLine>();
                InvoiceStructureInvoiceLine line = new InvoiceStructureInvoiceLine();
                line.AccountID = "703";
                line.ProductCode = "1";
                // A Quantity of 1 times a UnitPrice of 100 gives the 100 line amount set below.
                line.Quantity = 1m;
                line.UnitPrice = 100.00m;
                line.TaxPointDate = invoice.InvoiceDate;
                line.Description = "абонамент";
                amount = new AmountStructure();
                amount.Amount = 100.00m;
                amount.CurrencyCode = "EUR";
                amount.CurrencyAmount = amount.Amount;
                line.InvoiceLineAmount = amount;
                // C marks the line as a credit, on the same side as the 703 line in the ledger.
                line.DebitCreditIndicator = InvoiceStructureInvoiceLineDebitCreditIndicator.C;

                taxinfolist = new List<TaxInformationStructure>();
                taxinfo = new TaxInformationStructure();
                taxinfo.TaxType = "100"; // тип на данъка
                taxinfo.TaxCode = "100211"; // код на данъчна ставка - 20% ДДС
                amount = new AmountStructure();
                amount.Amount = 20.00m; // сума
                amount.CurrencyCode = "EUR"; // валута
                amount.CurrencyAmount = amount.Amount;
                taxinfo.TaxAmount = amount;
                taxinfolist.Add(taxinfo);
                line.TaxInformation = taxinfolist.ToArray();
                lines.Add(line);
                invoice.InvoiceLine = lines.ToArray();
                invoices.Add(invoice);
                sales.Invoice = invoices.ToArray();
                source.SalesInvoices = sales;

                // 80 Payments
                Payments payments = new Payments();
                // One payment with one credit line of 10 gives TotalCredit 10 and TotalDebit 0.
                payments.NumberOfEntries = "1";
                payments.TotalDebit = 0.00m;
                payments.TotalCredit = 10.00m;
                List<PaymentsPayment> plateni = new List<PaymentsPayment>();
                PaymentsPayment plateno = new PaymentsPayment();
                plateno.PaymentRefNo = "300";
                // The payment reference doubles as the transaction ID, which ties it to ledger
                // transaction 300.
                plateno.TransactionID = plateno.PaymentRefNo;
                plateno.TransactionDate = new DateTime(int.Parse(YearS), int.Parse(FirstMonthS), 9);
                plateno.PaymentMethod = "03";
                plateno.Description = "Плащане по банка";
                List<PaymentsPaymentPaymentLine> redove = new List<PaymentsPaymentPaymentLine>();
                PaymentsPaymentPaymentLine red = new PaymentsPaymentPaymentLine();
                red.AccountID = "503";
                red.CustomerID = "0";
                red.SupplierID = "10123456789";
                red.TaxPointDate = plateno.TransactionDate;
                // Under XmlSerializer's Specified-flag convention, a value paired with a
                // ...Specified flag is written only when the flag is true. Without this line
                // TaxPointDate would be left out.
                red.TaxPointDateSpecified = true;
                red.DebitCreditIndicator = PaymentsPaymentPaymentLineDebitCreditIndicator.C;

                red.PaymentLineAmount = new AmountStructure()
                {
                    Amount = 10.00m,
                    CurrencyCode = "EUR",
                    CurrencyAmount = 10.00m
                };
                redove.Add(red);

                plateno.PaymentLine = redove.ToArray();
                plateni.Add(plateno);
                payments.Payment = plateni.ToArray();
                source.Payments = payments;

                // 80 Purchase Invoices
                PurchaseInvoices purchases = new PurchaseInvoices();
                // Mirrors the sales totals: the single line is a debit of 100, so TotalDebit is
                // 100 and TotalCredit is 0.
                purchases.NumberOfEntries = "1";
                purchases.TotalDebit = 100.00m;
                purchases.TotalCredit = 0.00m;
                List<InvoiceStructure> plinvoices = new List<InvoiceStructure>();
                InvoiceStructure plinvoice = new InvoiceStructure();
                plinvoice.InvoiceNo = "201";
                // Here Item takes the supplier-info type, where the sales invoice used the
                // customer-info type. The runtime type of Item is what distinguishes the two.
                plinvoice.Item = new InvoiceStructureSupplierInfo()
                {
                    SupplierID = "10123456789",
                    Name = "Примерна Фирма ООД",
                    BillingAddress = new AddressStructure()
                    {
                        City = "София",
                        Country = "BG",
                    },
                };
                // The invoice is on 401 and its line posts to 60201, the same accounts as
                // transaction 001.
                plinvoice.AccountID = "401";
                plinvoice.InvoiceDate = new DateTime(int.Parse(YearS), int.Parse(FirstMonthS), 5);
                plinvoice.InvoiceType = "01";
                plinvoice.SelfBillingIndicator = InvoiceStructureSelfBillingIndicator.N;
                // Links to ledger transaction 001, which is dated the 5th like this invoice.
                plinvoice.TransactionID = "001";

                List<InvoiceStructureInvoiceLine> pllines = new List<InvoiceStructureInvoiceLine>();
                InvoiceStructureInvoiceLine plline = new InvoiceStructureInvoiceLine();
                plline.AccountID = "60201";
                plline.ProductCode = "2"; // услуга
                plline.Quantity = 1m;
                plline.UnitPrice = 100.00m;
                plline.TaxPointDate = plinvoice.InvoiceDate;
                plline.Description = "услуга";
                plline.InvoiceLineAmount = new AmountStructure()
                {
                    Amount = 100.00m,
                    CurrencyCode = "EUR",
                    CurrencyAmount = 100.00m
                };
                plline.DebitCreditIndicator = InvoiceStructureInvoiceLineDebitCreditIndicator.D;

                taxinfolist = new List<TaxInformationStructure>();
                taxinfo = new TaxInformationStructure();
                taxinfo.TaxType = "100"; // тип на данъка
                // This is the code registered in the first tax table entry above.
                taxinfo.TaxCode = "100331"; // код на данъчна ставка
                amount = new AmountStructure();
                amount.Amount = 20.00m; // сума
                amount.CurrencyCode = "EUR"; // валута
                amount.CurrencyAmount = amount.Amount;
                taxinfo.TaxAmount = amount;
                taxinfolist.Add(taxinfo);
                plline.TaxInformation = taxinfolist.ToArray();
                pllines.Add(plline);
                plinvoice.InvoiceLine = pllines.ToArray();
                plinvoices.Add(plinvoice);
                purchases.Invoice = plinvoices.ToArray();
                source.PurchaseInvoices = purchases;

                // Three sections were added above, so this branch runs every time execution
                // reaches it.
                if (auditItems.Count > 0)
                {
                    xmlAuditFile0.Items = auditItems.ToArray();
                }
                // The default file name joins the registration number, the two-digit month and the
                // year; month "7" gives "<reg>_07_<year>.xml". It is stored in XmlFile even if the
                // user then cancels.
                XmlFile = string.Format("{0}_{1}_{2}.xml", FirmRegNumber, int.Parse(FirstMonthS).ToString("00"), YearS);

                // The dialog only suggests that name. The file is written to whatever path
                // f.FileName holds when the user presses OK.
                SaveFileDialog f = new SaveFileDialog();
                f.Title = "Запис на XML файл";
                f.CheckPathExists = true;
                f.DefaultExt = "xml";
                f.FileName = XmlFile;
                f.Filter = "XML files|*.xml";
                f.RestoreDirectory = true;
                // Cancelling or closing the dialog discards the object that was built, with
                // nothing written and no message shown.
                if (f.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // Processes pending window messages, so the form can repaint the area the dialog
                // covered before the save starts.
                Application.DoEvents();
                // The WaitCursor object lives only for the save. The using block disposes it as
                // soon as Save returns or throws.
                using (new WaitCursor())
                {
                    // Save reports success as a bool. Only true brings up the confirmation box,
                    // and false shows nothing in this method.
                    if (xmlAuditFile0.Save(f.FileName))
                        MessageBox.Show("Тестовия файл беше записан успешно!", "Запис", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
    }
}
