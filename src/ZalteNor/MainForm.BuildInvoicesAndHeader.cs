/*
 * Turns what the user entered in the form's grids, combo boxes and text boxes into objects of the
 * BG.SAFT.Schema.XSD types that make up an audit file: sales and purchase invoices, payments, tax
 * registrations, ownership, selection criteria and the header. Each grid reader walks its rows,
 * reads plain cell Values as strings or dates, and casts cell Tags to ready-built schema objects.
 * Most readers keep a row only when something usable was read. The form field hasValue is shared
 * by every reader and reset per row or per call, so it only means something right after the reader
 * that set it. HideOptional, when true, makes the readers skip the fields treated as optional, and
 * setHeader calls the ownership and selection-criteria readers to fill the header.
 */
using BG.SAFT.Schema.XSD;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Xml.Serialization;
using ZalteNor.interfaces;
using static ZalteNor.Util;

namespace ZalteNor
{
    /// <summary>
    /// Съдържа основните функции свързани с интерфейса на  програмата
    /// </summary>
    public partial class MainForm : Form, IExcelProps
    {
        // private

        private InvoiceStructure[] getSalesInvoiceStructure()
        {
            // Builds one InvoiceStructure per non-empty row of gridSales. Value cells hold text
            // typed by the user and are stored as strings or parsed dates. Tag cells hold schema
            // objects filled elsewhere and are cast directly. A Tag of another type therefore
            // throws InvalidCastException out of this method, except in the lines cell, whose cast
            // is wrapped in try.
            List<InvoiceStructure> result = new List<InvoiceStructure>();
            for (int i = 0; i < gridSales.Rows.Count; i++)
            {
                // Rows judged empty by Util.isGridRowEmpty are skipped before any cell is read, so
                // they never reach the result.
                if (Util.isGridRowEmpty(gridSales, i)) continue;
                InvoiceStructure inv = new InvoiceStructure();
                // hasValue is a form field, not a local, so it must be reset here for each row.
                // Otherwise a value seen on an earlier row would keep a later row with nothing
                // usable in the result.
                hasValue = false;
                object val = gridSales.Rows[i].Cells["SalesInvoiceNo"].Value;
                if (val != null)
                {
                    inv.InvoiceNo = val.ToString();
                    hasValue = true;
                }
                val = gridSales.Rows[i].Cells["SalesCustomerInfo"].Tag;
                if (val != null)
                {
                    InvoiceStructureCustomerInfo o2 = (InvoiceStructureCustomerInfo)val;
                    // Null City and Country on the billing address are replaced with empty strings
                    // before the object is attached. XmlSerializer leaves out null string members
                    // but writes empty ones, so these elements appear in the output even when the
                    // user left them blank.
                    if(o2.BillingAddress != null)
                    {
                        o2.BillingAddress.City = o2.BillingAddress.City ?? "";
                        o2.BillingAddress.Country = o2.BillingAddress.Country ?? "";
                    }
                    // Item is shared with the supplier branch below. When both the customer cell
                    // and the supplier cell carry a Tag, the supplier object overwrites the
                    // customer one.
                    inv.Item = o2;
                    hasValue = true;
                }
                val = gridSales.Rows[i].Cells["SalesSupplierInfo"].Tag;
                if (val != null)
                {
                    InvoiceStructureSupplierInfo o2 = (InvoiceStructureSupplierInfo)val;
                    if(o2.BillingAddress != null)
                    {
                        o2.BillingAddress.City = o2.BillingAddress.City ?? "";
                        o2.BillingAddress.Country = o2.BillingAddress.Country ?? "";
                    }
                    inv.Item = o2;
                    hasValue = true;
                }
                // AccountID is read whatever HideOptional says. So are InvoiceNo, the customer or
                // supplier info, and, after the optional block, the invoice date, type,
                // self-billing indicator, transaction ID and lines.
                val = gridSales.Rows[i].Cells["SalesAccountID"].Value;
                if (val != null)
                {
                    inv.AccountID = val.ToString();
                    hasValue = true;
                }
                // Everything in this block is read only when HideOptional is false. When it is
                // true, these properties stay at their defaults even if the cells hold data.
                if (!HideOptional)
                {
                    val = gridSales.Rows[i].Cells["SalesBranchStoreNumber"].Value;
                    if (val != null)
                    {
                        inv.BranchStoreNumber = val.ToString();
                        hasValue = true;
                    }
                    val = gridSales.Rows[i].Cells["SalesPeriod"].Value;
                    if (val != null)
                    {
                        inv.Period = val.ToString();
                        hasValue = true;
                    }
                    val = gridSales.Rows[i].Cells["SalesPeriodYear"].Value;
                    if (val != null)
                    {
                        inv.PeriodYear = val.ToString();
                        hasValue = true;
                    }
                    val = gridSales.Rows[i].Cells["SalesShipTo"].Tag;
                    if (val != null)
                    {
                        inv.ShipTo = (ShippingPointStructure)val;

                        checkShippingPointStructure(inv.ShipTo);
                        hasValue = true;
                    }
                    val = gridSales.Rows[i].Cells["SalesShipFrom"].Tag;
                    if (val != null)
                    {
                        inv.ShipFrom = (ShippingPointStructure)val;

                        checkShippingPointStructure(inv.ShipFrom);
                        hasValue = true;
                    }
                    val = gridSales.Rows[i].Cells["SalesPaymentTerms"].Value;
                    if (val != null)
                    {
                        inv.PaymentTerms = val.ToString();
                        hasValue = true;
                    }
                    val = gridSales.Rows[i].Cells["SalesSourceID"].Value;
                    if (val != null)
                    {
                        inv.SourceID = val.ToString();
                        hasValue = true;
                    }
                    // The flag is cleared first and set only after a successful parse.
                    // XmlSerializer writes a value-type member that has a matching Specified
                    // property only when that property is true, so an empty or unparsable cell
                    // leaves GLPostingDate out of the output.
                    inv.GLPostingDateSpecified = false;
                    val = gridSales.Rows[i].Cells["SalesGLPostingDate"].Value;
                    if (val != null)
                    {
                        DateTime dt;
                        // DateTime.TryParse follows the current culture, so the same cell text can
                        // parse differently under other regional settings. A failed parse is
                        // silent and does not set hasValue.
                        if (DateTime.TryParse(val.ToString(), out dt))
                        {
                            inv.GLPostingDate = dt;
                            inv.GLPostingDateSpecified = true;
                            hasValue = true;
                        }
                    }
                    val = gridSales.Rows[i].Cells["SalesBatchID"].Value;
                    if (val != null)
                    {
                        inv.BatchID = val.ToString();
                        hasValue = true;
                    }
                    val = gridSales.Rows[i].Cells["SalesSystemID"].Value;
                    if (val != null)
                    {
                        inv.SystemID = val.ToString();
                        hasValue = true;
                    }
                    val = gridSales.Rows[i].Cells["SalesReceiptNumbers"].Value;
                    if (val != null)
                    {
                        inv.ReceiptNumbers = val.ToString();
                        hasValue = true;
                    }
                    val = gridSales.Rows[i].Cells["SalesSettlement"].Tag;
                    if (val != null)
                    {
                        // Settlement and document totals are taken from their Tags as whole
                        // objects. These casts sit outside any try, so a Tag of another type stops
                        // the method with an exception.
                        inv.InvoiceSettlement = (InvoiceStructureInvoiceSettlement)val;
                        hasValue = true;
                    }
                    val = gridSales.Rows[i].Cells["SalesDocumentTotals"].Tag;
                    if (val != null)
                    {
                        inv.InvoiceDocumentTotals = (InvoiceStructureInvoiceDocumentTotals)val;
                        hasValue = true;
                    }
                }
                // If the text does not parse, InvoiceDate keeps its default value, and the row can
                // still be kept because of its other fields.
                val = gridSales.Rows[i].Cells["SalesInvoiceDate"].Value;
                if (val != null)
                {
                    DateTime dt;
                    if (DateTime.TryParse(val.ToString(), out dt))
                    {
                        inv.InvoiceDate = dt;
                        hasValue = true;
                    }
                }
                val = gridSales.Rows[i].Cells["SalesInvoiceType"].Value;
                if (val != null)
                {
                    inv.InvoiceType = val.ToString();
                    hasValue = true;
                }
                val = gridSales.Rows[i].Cells["SalesSelfBillingIndicator"].Value;
                if (val != null)
                {
                    // Enum.IsDefined with a string looks for a member name with exact case. Only
                    // text matching a name of InvoiceStructureSelfBillingIndicator is parsed, and
                    // anything else leaves the field at its default. This cell never sets
                    // hasValue, so a row whose only value is here is dropped.
                    if (Enum.IsDefined(typeof(InvoiceStructureSelfBillingIndicator), val.ToString()))
                        inv.SelfBillingIndicator = Util.parseEnum<InvoiceStructureSelfBillingIndicator>(val.ToString());
                }

                val = gridSales.Rows[i].Cells["SalesTransactionID"].Value;
                if (val != null)
                {
                    inv.TransactionID = val.ToString();
                    hasValue = true;
                }
                val = gridSales.Rows[i].Cells["SalesLines"].Tag;
                if (val != null)
                {
                    // If the Tag is not an InvoiceStructureInvoiceLine array, the cast throws and
                    // the empty catch swallows it. InvoiceLine and hasValue are then left
                    // unchanged.
                    try{
                        InvoiceStructureInvoiceLine[] invoiceLines = (InvoiceStructureInvoiceLine[])val;

                        foreach(InvoiceStructureInvoiceLine line in invoiceLines)
                        {
                            checkShippingPointStructure(inv.ShipFrom);
                            checkShippingPointStructure(inv.ShipTo);
                        }

                        inv.InvoiceLine = invoiceLines;
                        hasValue = true;
                    } catch(Exception) { }
                }
                // Only rows that produced at least one usable value are added.
                if (hasValue)
                {
                    result.Add(inv);
                }
            }
            // When no row was kept, the method returns null rather than an empty array.
            return result.Any() ? result.ToArray() : null;
        }

        private InvoiceStructure[] getPurchasesInvoiceStructure()
        {
            // Reads gridPurchases with the same columns and rules as the sales reader above, with
            // the Purchases prefix in place of Sales in each column name. The same HideOptional
            // gate, date parsing and Tag casts apply.
            List<InvoiceStructure> result = new List<InvoiceStructure>();
            for (int i = 0; i < gridPurchases.Rows.Count; i++)
            {
                if (Util.isGridRowEmpty(gridPurchases, i)) continue;
                InvoiceStructure inv = new InvoiceStructure();
                hasValue = false;
                object val = gridPurchases.Rows[i].Cells["PurchasesInvoiceNo"].Value;
                if (val != null)
                {
                    inv.InvoiceNo = val.ToString();
                    hasValue = true;
                }
                val = gridPurchases.Rows[i].Cells["PurchasesCustomerInfo"].Tag;
                if (val != null)
                {
                    InvoiceStructureCustomerInfo o2 = (InvoiceStructureCustomerInfo)val;
                    if(o2.BillingAddress != null)
                    {
                        o2.BillingAddress.City = o2.BillingAddress.City ?? "";
                        o2.BillingAddress.Country = o2.BillingAddress.Country ?? "";
                    }
                    inv.Item = o2;
                    hasValue = true;
                }
                val = gridPurchases.Rows[i].Cells["PurchasesSupplierInfo"].Tag;
                if (val != null)
                {
                    InvoiceStructureSupplierInfo o2 = (InvoiceStructureSupplierInfo)val;
                    if(o2.BillingAddress != null)
                    {
                        o2.BillingAddress.City = o2.BillingAddress.City ?? "";
                        o2.BillingAddress.Country = o2.BillingAddress.Country ?? "";
                    }
                    inv.Item = o2;
                    hasValue = true;
                }
                val = gridPurchases.Rows[i].Cells["PurchasesAccountID"].Value;
                if (val != null)
                {
                    inv.AccountID = val.ToString();
                    hasValue = true;
                }
                if (!HideOptional)
                {
                    val = gridPurchases.Rows[i].Cells["PurchasesBranchStoreNumber"].Value;
                    if (val != null)
                    {
                        inv.BranchStoreNumber = val.ToString();
                        hasValue = true;
                    }
                    val = gridPurchases.Rows[i].Cells["PurchasesPeriod"].Value;
                    if (val != null)
                    {
                        inv.Period = val.ToString();
                        hasValue = true;
                    }
                    val = gridPurchases.Rows[i].Cells["PurchasesPeriodYear"].Value;
                    if (val != null)
                    {
                        inv.PeriodYear = val.ToString();
                        hasValue = true;
                    }
                    val = gridPurchases.Rows[i].Cells["PurchasesShipTo"].Tag;
                    if (val != null)
                    {
                        inv.ShipTo = (ShippingPointStructure)val;

                        checkShippingPointStructure(inv.ShipTo);
                        hasValue = true;
                    }
                    val = gridPurchases.Rows[i].Cells["PurchasesShipFrom"].Tag;
                    if (val != null)
                    {
                        inv.ShipFrom = (ShippingPointStructure)val;

                        checkShippingPointStructure(inv.ShipFrom);
                        hasValue = true;
                    }
                    val = gridPurchases.Rows[i].Cells["PurchasesPaymentTerms"].Value;
                    if (val != null)
                    {
                        inv.PaymentTerms = val.ToString();
                        hasValue = true;
                    }
                    val = gridPurchases.Rows[i].Cells["PurchasesSourceID"].Value;
                    if (val != null)
                    {
                        inv.SourceID = val.ToString();
                        hasValue = true;
                    }
                    inv.GLPostingDateSpecified = false;
                    val = gridPurchases.Rows[i].Cells["PurchasesGLPostingDate"].Value;
                    if (val != null)
                    {
                        DateTime dt;
                        if (DateTime.TryParse(val.ToString(), out dt))
                        {
                            inv.GLPostingDate = dt;
                            inv.GLPostingDateSpecified = true;
                            hasValue = true;
                        }
                    }
                    val = gridPurchases.Rows[i].Cells["PurchasesBatchID"].Value;
                    if (val != null)
                    {
                        inv.BatchID = val.ToString();
                        hasValue = true;
                    }
                    val = gridPurchases.Rows[i].Cells["PurchasesSystemID"].Value;
                    if (val != null)
                    {
                        inv.SystemID = val.ToString();
                        hasValue = true;
                    }
                    val = gridPurchases.Rows[i].Cells["PurchasesReceiptNumbers"].Value;
                    if (val != null)
                    {
                        inv.ReceiptNumbers = val.ToString();
                        hasValue = true;
                    }
                    val = gridPurchases.Rows[i].Cells["PurchasesSettlement"].Tag;
                    if (val != null)
                    {
                        inv.InvoiceSettlement = (InvoiceStructureInvoiceSettlement)val;
                        hasValue = true;
                    }
                    val = gridPurchases.Rows[i].Cells["PurchasesDocumentTotals"].Tag;
                    if (val != null)
                    {
                        inv.InvoiceDocumentTotals = (InvoiceStructureInvoiceDocumentTotals)val;
                        hasValue = true;
                    }
                }
                val = gridPurchases.Rows[i].Cells["PurchasesInvoiceDate"].Value;
                if (val != null)
                {
                    DateTime dt;
                    if (DateTime.TryParse(val.ToString(), out dt))
                    {
                        inv.InvoiceDate = dt;
                        hasValue = true;
                    }
                }
                val = gridPurchases.Rows[i].Cells["PurchasesInvoiceType"].Value;
                if (val != null)
                {
                    inv.InvoiceType = val.ToString();
                    hasValue = true;
                }
                val = gridPurchases.Rows[i].Cells["PurchasesSelfBillingIndicator"].Value;
                if (val != null)
                {
                    if (Enum.IsDefined(typeof(InvoiceStructureSelfBillingIndicator), val.ToString()))
                        inv.SelfBillingIndicator = Util.parseEnum<InvoiceStructureSelfBillingIndicator>(val.ToString());
                }
                val = gridPurchases.Rows[i].Cells["PurchasesTransactionID"].Value;
                if (val != null)
                {
                    inv.TransactionID = val.ToString();
                    hasValue = true;
                }
                val = gridPurchases.Rows[i].Cells["PurchasesLines"].Tag;
                if (val != null)
                {
                    try{
                        InvoiceStructureInvoiceLine[] invoiceLines = (InvoiceStructureInvoiceLine[])val;

                        foreach(InvoiceStructureInvoiceLine line in invoiceLines)
                        {
                            checkShippingPointStructure(inv.ShipFrom);
                            checkShippingPointStructure(inv.ShipTo);
                        }

                        inv.InvoiceLine = invoiceLines;
                        hasValue = true;
                    } catch(Exception) { }
                }

                // Here the row is added without looking at hasValue. Every row that passed
                // Util.isGridRowEmpty ends up in the result, even one whose cells gave nothing
                // usable.
                result.Add(inv);
            }
            // As with sales, no kept rows gives null instead of an empty array.
            return result.Any() ? result.ToArray() : null;
        }

        private OwnershipStructure getOwnershipStructure()
        {
            // Collects the group flag from cmbIsPartOfGroup and the owner columns of gridOwnership
            // into one OwnershipStructure. It returns null when neither the combo box nor any cell
            // gave a value.
            OwnershipStructure result = new OwnershipStructure();
            hasValue = false;
            if (cmbIsPartOfGroup.SelectedIndex > -1)
            {
                // The combo index is shifted by one and passed as text: index 0 becomes "1" and
                // index 1 becomes "2", and Util.parseEnum turns that text into the
                // OwnershipStructureIsPartOfGroup value. The order of the combo items therefore
                // decides which value each choice maps to.
                result.IsPartOfGroup = Util.parseEnum<OwnershipStructureIsPartOfGroup>((cmbIsPartOfGroup.SelectedIndex + 1).ToString());
                hasValue = true;
            }
            // Each list gathers one column across all rows. bo1 to bo5 take the Beneficial
            // columns, and uo1 to uo5 take the UltimateOwner columns and CountryForeign. A value
            // is appended only when its cell is non-null, so lists are not aligned by row. If row
            // 0 has a Cyrillic name but no EGN and row 1 has both, the name array gets two entries
            // and the EGN array one.
            List<String> bo1 = new List<String>();
            List<String> bo2 = new List<String>();
            List<String> bo3 = new List<String>();
            List<String> bo4 = new List<String>();
            List<String> bo5 = new List<String>();
            List<String> uo1 = new List<String>();
            List<String> uo2 = new List<String>();
            List<String> uo3 = new List<String>();
            List<String> uo4 = new List<String>();
            List<String> uo5 = new List<String>();
            // Unlike the invoice readers, no row is skipped as empty here. Null cells simply add
            // nothing.
            for (int i = 0; i < gridOwnership.Rows.Count; i++)
            {
                object val = gridOwnership.Rows[i].Cells["BeneficialOwnerNameCyrillicBG"].Value;
                // The first beneficial-owner cell is read before this test. When optional fields
                // are hidden, that value is overwritten by the next assignment below, and none of
                // the five beneficial-owner columns are collected.
                if (!HideOptional)
                {
                    if (val != null)
                    {
                        bo1.Add(val.ToString());
                        hasValue = true;
                    }
                    val = gridOwnership.Rows[i].Cells["BeneficialOwnerEGN"].Value;
                    if (val != null)
                    {
                        bo2.Add(val.ToString());
                        hasValue = true;
                    }
                    val = gridOwnership.Rows[i].Cells["BeneficialOwnerNameLatinForeign"].Value;
                    if (val != null)
                    {
                        bo3.Add(val.ToString());
                        hasValue = true;
                    }
                    val = gridOwnership.Rows[i].Cells["BeneficialCountryForeign"].Value;
                    if (val != null)
                    {
                        bo4.Add(Util.getSimpleName(val.ToString()));
                        hasValue = true;
                    }
                    val = gridOwnership.Rows[i].Cells["BeneficialCountryForeignCode"].Value;
                    if (val != null)
                    {
                        bo5.Add(Util.getSimpleName(val.ToString()));
                        hasValue = true;
                    }
                }
                val = gridOwnership.Rows[i].Cells["UltimateOwnerNameCyrillicBG"].Value;
                if (val != null)
                {
                    uo1.Add(val.ToString());
                    hasValue = true;
                }
                val = gridOwnership.Rows[i].Cells["UltimateOwnerUICBG"].Value;
                if (val != null)
                {
                    uo2.Add(val.ToString());
                    hasValue = true;
                }
                val = gridOwnership.Rows[i].Cells["UltimateOwnerNameCyrillicForeign"].Value;
                if (val != null)
                {
                    uo3.Add(val.ToString());
                    hasValue = true;
                }
                val = gridOwnership.Rows[i].Cells["UltimateOwnerNameLatinForeign"].Value;
                if (val != null)
                {
                    uo4.Add(val.ToString());
                    hasValue = true;
                }
                val = gridOwnership.Rows[i].Cells["CountryForeign"].Value;
                if (val != null)
                {
                    uo5.Add(Util.getSimpleName(val.ToString()));
                    hasValue = true;
                }
            }
            // Arrays are assigned only for lists that received something, and the remaining
            // properties stay null.
            if (hasValue)
            {
                if (bo1.Count > 0) result.BeneficialOwnerNameCyrillicBG = bo1.ToArray();
                if (bo2.Count > 0) result.BeneficialOwnerEGN = bo2.ToArray();
                if (bo3.Count > 0) result.BeneficialOwnerNameLatinForeign = bo3.ToArray();
                if (bo4.Count > 0) result.BeneficialCountryForeign = bo4.ToArray();
                if (bo5.Count > 0) result.BeneficialCountryForeignCode = bo5.ToArray();
                if (uo1.Count > 0) result.UltimateOwnerNameCyrillicBG = uo1.ToArray();
                if (uo2.Count > 0) result.UltimateOwnerUICBG = uo2.ToArray();
                if (uo3.Count > 0) result.UltimateOwnerNameCyrillicForeign = uo3.ToArray();
                if (uo4.Count > 0) result.UltimateOwnerNameLatinForeign = uo4.ToArray();
                if (uo5.Count > 0) result.CountryForeign = uo5.ToArray();
            }
            // hasValue is reset only once, at the top of this method, so here it covers the combo
            // box and the whole grid together.
            return hasValue ? result : null;
        }

        private PaymentsPayment[] getPaymentsPayment()
        {
            // Builds PaymentsPayment objects from gridPayments rows in the same way as the invoice
            // readers. Here every Tag cast is wrapped in try, so a Tag of the wrong type is
            // ignored instead of stopping the export.
            List<PaymentsPayment> result = new List<PaymentsPayment>();
            for (int i = 0; i < gridPayments.Rows.Count; i++)
            {
                if (Util.isGridRowEmpty(gridPayments, i)) continue;
                PaymentsPayment inv = new PaymentsPayment();
                hasValue = false;
                object val = gridPayments.Rows[i].Cells["PaymentsRefNo"].Value;
                if (val != null)
                {
                    inv.PaymentRefNo = val.ToString();
                    hasValue = true;
                }
                // Period, period year, batch, system and source IDs, settlement and document
                // totals are read only when optional fields are shown.
                if (!HideOptional)
                {
                    val = gridPayments.Rows[i].Cells["PaymentsPeriod"].Value;
                    if (val != null)
                    {
                        inv.Period = val.ToString();
                        hasValue = true;
                    }
                    val = gridPayments.Rows[i].Cells["PaymentsPeriodYear"].Value;
                    if (val != null)
                    {
                        inv.PeriodYear = val.ToString();
                        hasValue = true;
                    }
                    val = gridPayments.Rows[i].Cells["PaymentsBatchID"].Value;
                    if (val != null)
                    {
                        inv.BatchID = val.ToString();
                        hasValue = true;
                    }
                    val = gridPayments.Rows[i].Cells["PaymentsSystemID"].Value;
                    if (val != null)
                    {
                        inv.SystemID = val.ToString();
                        hasValue = true;
                    }
                    val = gridPayments.Rows[i].Cells["PaymentsSourceID"].Value;
                    if (val != null)
                    {
                        inv.SourceID = val.ToString();
                        hasValue = true;
                    }
                    val = gridPayments.Rows[i].Cells["PaymentsSettlement"].Tag;
                    if (val != null)
                    {
                        try
                        {
                            inv.PaymentSettlement = (PaymentsPaymentPaymentSettlement)val;
                            hasValue = true;
                        }
                        catch (Exception)
                        {
                        }
                    }
                    val = gridPayments.Rows[i].Cells["PaymentsDocumentTotals"].Tag;
                    if (val != null)
                    {
                        try
                        {
                            inv.PaymentDocumentTotals = (PaymentsPaymentPaymentDocumentTotals)val;
                            hasValue = true;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                // The transaction ID, transaction date, payment method, description and lines are
                // read whatever HideOptional says.
                val = gridPayments.Rows[i].Cells["PaymentsTransactionID"].Value;
                if (val != null)
                {
                    inv.TransactionID = val.ToString();
                    hasValue = true;
                }
                val = gridPayments.Rows[i].Cells["PaymentsTransactionDate"].Value;
                if (val != null)
                {
                    DateTime dt;
                    // An unparsable transaction date is skipped without a message and does not set
                    // hasValue.
                    if (DateTime.TryParse(val.ToString(), out dt))
                    {
                        inv.TransactionDate = dt;
                        hasValue = true;
                    }
                }
                val = gridPayments.Rows[i].Cells["PaymentsPaymentMethod"].Value;
                if (val != null)
                {
                    inv.PaymentMethod = val.ToString();
                    hasValue = true;
                }
                val = gridPayments.Rows[i].Cells["PaymentsDescription"].Value;
                if (val != null)
                {
                    inv.Description = val.ToString();
                    hasValue = true;
                }
                val = gridPayments.Rows[i].Cells["PaymentsLines"].Tag;
                if (val != null)
                {
                    try
                    {
                        // If the cast throws, PaymentLine stays null, so the clean-up loop below
                        // skips this payment's lines.
                        inv.PaymentLine = (PaymentsPaymentPaymentLine[])val;
                        hasValue = true;
                    }
                    catch (Exception)
                    {
                    }
                }

                if (hasValue)
                {
                    // Clean-up runs only on payments that are kept. Each line's TaxInformation
                    // goes through checkTaxTypeCode, and null CustomerID and SupplierID are
                    // replaced with empty strings, so those elements are written empty rather than
                    // left out.
                    if (inv.PaymentLine != null)
                    {
                        foreach (PaymentsPaymentPaymentLine invoiceLine in inv.PaymentLine)
                        {
                            checkTaxTypeCode(invoiceLine.TaxInformation);

                            if (invoiceLine.CustomerID == null) invoiceLine.CustomerID = "";
                            if (invoiceLine.SupplierID == null) invoiceLine.SupplierID = "";
                        }
                    }
                    if (inv.PaymentDocumentTotals != null)
                    {
                        // The document totals' tax information goes through the same
                        // checkTaxTypeCode as the lines' tax information.
                        checkTaxTypeCode(inv.PaymentDocumentTotals.TaxInformationTotals);
                    }
                    result.Add(inv);
                }
            }
            return result.Any() ? result.ToArray() : null;
        }

        private SelectionCriteriaStructure getSelectionCriteriaStructure()
        {
            // Builds the selection criteria from Period and FileType, with Period holding a start
            // and an end in dd.MM.yyyy form joined by " - ". A new object is always returned. It
            // stays without items when Period is null or the start part does not fit that form.
            SelectionCriteriaStructure result = new SelectionCriteriaStructure();
            if (Period != null)
            {
                // After the start part passes its checks, p0[1] is read without checking the array
                // length, so Period is expected to contain the " - " separator.
                string[] p0 = Period.Split(new string[] { " - " }, StringSplitOptions.None);
                // The start part must be exactly ten characters with a dot after the first
                // character. Day, month and year are then cut from fixed positions 0–1, 3–4 and
                // 6–9, whatever the culture.
                if (p0[0].Length == 10 && p0[0].IndexOf('.') > 0)
                {

                    int day = 0;
                    int month = 0;
                    int year = 0;
                    // A failed int parse leaves 0, which the positivity test rejects. The test
                    // checks no upper bounds, so an impossible day such as 31 with month 2 reaches
                    // the DateTime constructor, which throws.
                    int.TryParse(p0[0].Substring(0, 2), out day);
                    int.TryParse(p0[0].Substring(3, 2), out month);
                    int.TryParse(p0[0].Substring(6, 4), out year);
                    if (day > 0 && month > 0 && year > 0)
                    {
                        DateTime dt = new DateTime(year, month, day);
                        List<ItemsChoiceType1> types = new List<ItemsChoiceType1>();
                        List<string> items = new List<string>();
                        // ItemsElementName and Items are used as a pair, index by index: each
                        // entry in the type array names the element for the item at the same
                        // position. The two lists must therefore grow together and in the same
                        // order.
                        switch (FileType)
                        {
                            case "m":
                                items = new List<string>();
                                // For FileType "m", months and years are written, not full dates.
                                // Start month 3 and end month 5 of the same year give the types
                                // PeriodStart, PeriodStartYear, PeriodEnd, PeriodEndYear with the
                                // items "3", year, "5", year.
                                types.Add(ItemsChoiceType1.PeriodStart);
                                items.Add(dt.Month.ToString());
                                types.Add(ItemsChoiceType1.PeriodStartYear);
                                items.Add(dt.Year.ToString());
                                // The arrays are copied into result only inside the positivity
                                // block below. An end part of the right shape that gives a zero
                                // day, month or year leaves result without a period.
                                if (p0[1].Length == 10 && p0[1].IndexOf('.') > 0)
                                {
                                    day = 0;
                                    month = 0;
                                    year = 0;
                                    int.TryParse(p0[1].Substring(0, 2), out day);
                                    int.TryParse(p0[1].Substring(3, 2), out month);
                                    int.TryParse(p0[1].Substring(6, 4), out year);
                                    if (day > 0 && month > 0 && year > 0)
                                    {
                                        dt = new DateTime(year, month, day);
                                        types.Add(ItemsChoiceType1.PeriodEnd);
                                        items.Add(dt.Month.ToString());
                                        types.Add(ItemsChoiceType1.PeriodEndYear);
                                        items.Add(dt.Year.ToString());
                                        result.ItemsElementName = types.ToArray();
                                        result.Items = items.ToArray();
                                    }
                                }
                                else // EndDate
                                {
                                    // When the end part is not in the ten-character dotted form,
                                    // the start month and year are appended as the end too. The
                                    // lists are not copied into result in this branch, so these
                                    // entries are not written.
                                    types.Add(ItemsChoiceType1.PeriodEnd);
                                    items.Add(dt.Month.ToString());
                                    types.Add(ItemsChoiceType1.PeriodEndYear);
                                    items.Add(dt.Year.ToString());
                                }
                                break;
                            default:
                                // Other file types store DateTime objects rather than strings, so
                                // a separate object list is used for Items.
                                List<object> items2 = new List<object>();
                                types.Add(ItemsChoiceType1.SelectionStartDate);
                                items2.Add(dt);
                                // The end date is parsed as dd.MM.yyyy whatever the culture. If
                                // that parse fails, neither array is assigned and no selection
                                // dates are written.
                                if (DateTime.TryParseExact(p0[1], "dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt))
                                {
                                    types.Add(ItemsChoiceType1.SelectionEndDate);
                                    items2.Add(dt);
                                    result.ItemsElementName = types.ToArray();
                                    result.Items = items2.ToArray();
                                }
                                break;
                        }
                        // DocumentType and OtherCriteria are set only when the start date was
                        // valid, because this block sits inside that test. They are also left
                        // unset when optional fields are hidden.
                        if (!HideOptional)
                        {
                            // The emptiness test trims, but DocumentType keeps the raw text.
                            if (!txtDocumentTypes.Text.Trim().Equals("")) result.DocumentType = txtDocumentTypes.Text;
                            // OtherCriteria is split on commas after only the outer trim. "a, b"
                            // gives "a" and " b", with its leading space kept.
                            if (!txtOtherCriteria.Text.Trim().Equals("")) result.OtherCriteria = txtOtherCriteria.Text.Trim().Split(',');
                        }
                    }
                }
            }
            return result;
        }

        private TaxIDStructure[] getTaxIDStructure()
        {
            // Turns each gridTaxRegistration row with at least one usable cell into a
            // TaxIDStructure. Rows are not first filtered with Util.isGridRowEmpty; the hasValue
            // check alone decides which rows are kept.
            List<TaxIDStructure> result = new List<TaxIDStructure>();
            for (int i = 0; i < gridTaxRegistration.Rows.Count; i++)
            {
                TaxIDStructure structure = new TaxIDStructure();
                hasValue = false;
                object val = gridTaxRegistration.Rows[i].Cells["TaxRegistrationNumber"].Value;
                if (val != null)
                {
                    structure.TaxRegistrationNumber = val.ToString();
                    hasValue = true;
                }
                val = gridTaxRegistration.Rows[i].Cells["TaxRegistrationVatTaxType"].Value;
                if (val != null)
                {
                    structure.TaxType = Util.getSimpleName(val.ToString());
                    hasValue = true;
                }
                val = gridTaxRegistration.Rows[i].Cells["TaxRegistrationTaxNumber"].Value;
                if (val != null)
                {
                    structure.TaxNumber = val.ToString();
                    hasValue = true;
                }
                // TaxVerificationDateSpecified works like GLPostingDateSpecified. It becomes true
                // only after a successful parse, so a missing or unparsable date is left out of
                // the output.
                structure.TaxVerificationDateSpecified = false;
                val = gridTaxRegistration.Rows[i].Cells["TaxRegistrationTaxVerificationDate"].Value;
                if (val != null)
                {
                    DateTime dt;
                    if (DateTime.TryParse(val.ToString(), out dt))
                    {
                        structure.TaxVerificationDate = dt;
                        structure.TaxVerificationDateSpecified = true;
                        hasValue = true;
                    }
                }

                if (hasValue) result.Add(structure);
            }
            // No kept rows gives null rather than an empty array.
            return result.Any() ? result.ToArray() : null;
        }

        private AuditFileHeader setHeader()
        {
            // Fills the audit file header from the form's controls and from the other builders.
            // Ownership is null when getOwnershipStructure finds nothing, while SelectionCriteria
            // is always an object, possibly without items.
            AuditFileHeader structure = new AuditFileHeader();
            if (!HideOptional)
            {
                // TaxEntity is stored trimmed, and only when it is not blank.
                if (!txtTaxEntity.Text.Trim().Equals("")) structure.TaxEntity = txtTaxEntity.Text.Trim();
            }
            // The accounting basis is set only when an item is selected and its simple name
            // exactly matches a member name of AuditFileHeaderTaxAccountingBasis. Otherwise the
            // property keeps its default.
            if (cmbTaxAccountingBasis.SelectedIndex > -1)
                if (Enum.IsDefined(typeof(AuditFileHeaderTaxAccountingBasis), Util.getSimpleName(cmbTaxAccountingBasis.Text)))
                    structure.TaxAccountingBasis = Util.parseEnum<AuditFileHeaderTaxAccountingBasis>(Util.getSimpleName(cmbTaxAccountingBasis.Text));
            // AuditFileVersion is copied as typed: untrimmed, and even when empty.
            structure.AuditFileVersion = txtAuditFileVersion.Text;
            if (!HideOptional)
            {
                // A blank country falls back to "BG". Only the trimmed text is tested, but
                // non-blank text is stored untrimmed.
                structure.AuditFileCountry = !txtAuditFileCountry.Text.Trim().Equals("") ? txtAuditFileCountry.Text : "BG";
                structure.AuditFileRegion = getSimpleName(cmbAuditFileRegion.Text);
            }
            // DateTime.Now gives local time at the moment the header is built.
            structure.AuditFileDateCreated = DateTime.Now;
            structure.SoftwareCompanyName = "TALREVO Ltd.";
            structure.SoftwareID = typeof(MainForm).Assembly.GetName().Name;
            // SoftwareID is the assembly's name, and SoftwareVersion is only the major part of its
            // version. Minor, build and revision numbers are not written.
            structure.SoftwareVersion = typeof(MainForm).Assembly.GetName().Version.Major.ToString();
            structure.Company = getCompanyHeaderStructure();
            structure.Ownership = getOwnershipStructure();
            // DefaultCurrencyCode is set only when the trimmed text exactly matches a member name
            // of HeaderStructureDefaultCurrencyCode. Any other text leaves the property at its
            // default.
            if (Enum.IsDefined(typeof(HeaderStructureDefaultCurrencyCode), txtDefaultCurrencyCode.Text.Trim()))
                structure.DefaultCurrencyCode = Util.parseEnum<HeaderStructureDefaultCurrencyCode>(txtDefaultCurrencyCode.Text.Trim());
            structure.SelectionCriteria = getSelectionCriteriaStructure();
            // HeaderComment carries the upper-cased FileType, so "m" is written as "M".
            structure.HeaderComment = FileType.ToUpper();
            return structure;
        }

        private MasterFilesMonthly setMasterFilesMonthly()
        {
            // Groups the master-data sections into one MasterFilesMonthly. Each property is filled
            // by its own builder, called in this fixed order.
            MasterFilesMonthly structure = new MasterFilesMonthly();
            structure.GeneralLedgerAccounts = setGeneralLedgerAccounts();
            structure.Customers = setCustomersCustomer();
            structure.Suppliers = setSuppliersSupplier();
            structure.TaxTable = setTaxTableEntry();
            structure.UOMTable = setUOMTableEntry();
            structure.Products = setProductsProduct();
            return structure;
        }
    }
}
