/*
 * A dialog turns rows typed into a grid into schema objects: one stock movement, an array of stock
 * movement lines, or an array of tax entries. The caller builds the form, calls one set method to
 * lay out columns and tag the grid with a mode string, shows it, then reads getProcessedStructure.
 * The grid's Tag string is shared state that decides which columns open a nested GridViewForm
 * editor and which return method builds the result on OK. Structured values come from the Tags of
 * the cells handed to those editors, while plain values come from cell Values.
 */
using ZalteNor.Properties;
using BG.SAFT.Schema.XSD;
using System;
using System.Windows.Forms;

namespace ZalteNor.auxl {
  /// <summary>
  /// The result waits in ps until the caller reads it after the dialog closes, so
  /// getProcessedStructure must be called after ShowDialog returns.
  /// </summary>
  public class GridInsertForm : Form {
    /// <summary>
    /// Supplies HideOptional and FirmID, read both when the columns are built and when a nested
    /// editor is opened.
    /// </summary>
    private MainForm mf;
    /// <summary>
    /// Holds a MovementOfGoodsStockMovement, an array of lines, an array of
    /// TaxInformationStructure, or null; it is typed object, so the caller must cast according to
    /// the set method it called.
    /// </summary>
    private object ps;
    private System.ComponentModel.IContainer components = null;
    private Button btnOK;
    private Button btnClose;
    private DataGridView grid;

    /// <summary>
    /// Leaves the grid without columns or Tag, so one set method must be called before the form is
    /// shown; BtnOKClick and the click handler both call grid.Tag.ToString().
    /// </summary>
    public GridInsertForm(string text, MainForm mf) {
      InitializeComponent();
      this.Icon = Resources.saft;
      this.Text = text;
      this.StartPosition = FormStartPosition.CenterParent;
      this.mf = mf;
    }

    /// <summary>
    /// Clearing ps makes Exit return null to the caller even if an earlier OK had built a result.
    /// </summary>
    private void BtnCloseClick(object sender, EventArgs e) {
      ps = null;
      Close();
    }

    /// <summary>
    /// The Tag picks the return method that fills ps; a Tag with no matching case leaves ps as it
    /// was, and the form closes in every case.
    /// </summary>
    private void BtnOKClick(object sender, EventArgs e) {
      switch(grid.Tag.ToString()) {
        case "MovementOfGoodsStockMovement":
          returnMovementOfGoodsStockMovement();
          break;
        case "MovementOfGoodsStockMovementLine":
          returnMovementOfGoodsStockMovementLine();
          break;
        case "Taxes":
          returnTaxes();
          break;
      }
      Close();
    }

    /// <summary>
    /// A RowIndex of -1 means a header click, which is ignored. The column indexes tested below
    /// must match the positions at which the set methods add their columns, because the columns are
    /// not looked up by name here.
    /// </summary>
    private void grid_CellContentClick(object sender, DataGridViewCellEventArgs e) {
      if(e.RowIndex > -1) {
        switch(grid.Tag.ToString()) {
          case "MovementOfGoodsStockMovement":
            // Index 8 is the StockMovementDocumentReference button column; the editor gets this
            // cell and a position from Util.getCellXY.
            if(e.ColumnIndex == 8) {
              GridViewForm gvf = new GridViewForm(mf.HideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), mf.FirmID);
              gvf.setMovementOfGoodsStockMovementDocumentReference();
              gvf.ShowDialog();
            }
            break;
          case "MovementOfGoodsStockMovementLine":
            // The indexes 5 and 6 are tied to ShipTo and ShipFrom in setMovementOfGoodsStockMovementLine.
            if(e.ColumnIndex == 5 || e.ColumnIndex == 6) {
              GridViewForm gvf = new GridViewForm(mf.HideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), mf.FirmID);
              gvf.setShippingPointStructure();
              gvf.ShowDialog();
            }
            break;
          case "Taxes":
            // Index 5 is TaxAmount, which is a text box column here and not a button column, so
            // the amount editor opens from a click on the cell's content.
            if(e.ColumnIndex == 5) {
              GridViewForm gvf = new GridViewForm(mf.HideOptional, grid.Rows[e.RowIndex].Cells[e.ColumnIndex], Util.getCellXY(grid, e.RowIndex, e.ColumnIndex), mf.FirmID);
              gvf.setAmountStructure();
              gvf.ShowDialog();
            }
            break;
        }
      }
    }

    /// <summary>
    /// Returns null after Exit, when OK found no usable data, or when OK has not been pressed.
    /// </summary>
    public object getProcessedStructure() {
      return ps;
    }

    /// <summary>
    /// Every set method appends its columns, sets the Tag and returns this, so a caller can chain
    /// it, for example new GridInsertForm(text, mf).setTaxes().ShowDialog().
    /// </summary>
    public GridInsertForm setMovementOfGoodsStockMovement() {
      grid.Tag = "MovementOfGoodsStockMovement";

      DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c1 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c2 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c4 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c5 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c6 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c7 = new DataGridViewTextBoxColumn();
      DataGridViewButtonColumn c8 = new DataGridViewButtonColumn();
      DataGridViewTextBoxColumn c9 = new DataGridViewTextBoxColumn();

      // The column Names are the keys the matching return method uses to read cells, so renaming a
      // column here means renaming the lookup there as well.
      c0.HeaderText = "Уникален идентификатор на материалното движение";
      c0.Name = "StockMovementReference";
      c0.Resizable = DataGridViewTriState.True;
      c1.HeaderText = "Дата на документ";
      c1.Name = "StockMovementDate";
      c1.Resizable = DataGridViewTriState.True;
      c2.HeaderText = "*Дата на осчетоводяване на движението";
      c2.Name = "StockMovementPostingDate";
      c2.Resizable = DataGridViewTriState.True;
      c3.HeaderText = "*Час на осчетоводяване на движението";
      c3.Name = "StockMovementPostingTime";
      c3.Resizable = DataGridViewTriState.True;
      c4.HeaderText = "*Дата на данъчното събитие";
      c4.Name = "StockMovementTaxPointDate";
      c4.Resizable = DataGridViewTriState.True;
      c5.HeaderText = "Вид на движението";
      c5.Name = "StockMovementType";
      c6.HeaderText = "Код на служителя/потребителя, направил записа";
      c6.Name = "StockMovementSourceID";
      c7.HeaderText = "Уникален идентификатор, генериран от информационната система на данъкоплатеца";
      c7.Name = "StockMovementSystemID";
      c8.HeaderText = "Референция към документ";
      c8.Name = "StockMovementDocumentReference";
      c8.Resizable = DataGridViewTriState.True;
      // This hidden column takes no typing; returnMovementOfGoodsStockMovement reads an array of
      // lines from its cell Tag instead.
      c9.HeaderText = "StockMovementLine";
      c9.Name = "StockMovementLine";
      c9.Visible = false;

      grid.Columns.AddRange(new DataGridViewColumn[] { c0, c1, c2, c3, c4, c5, c6, c7, c8, c9 });

      // Columns are hidden only after AddRange. In each set method, the columns hidden here are
      // exactly those whose headers start with an asterisk.
      if(mf.HideOptional) {
        c2.Visible = false;
        c3.Visible = false;
        c4.Visible = false;
      }

      return this;
    }

    /// <summary>
    /// Builds the line grid, where each non-empty row becomes one line when OK is pressed.
    /// </summary>
    public GridInsertForm setMovementOfGoodsStockMovementLine() {
      grid.Tag = "MovementOfGoodsStockMovementLine";

      DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c1 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c2 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c4 = new DataGridViewTextBoxColumn();
      // c5 and c6 are the only button columns here; positions 5 and 6 in the AddRange order are
      // what grid_CellContentClick tests.
      DataGridViewButtonColumn c5 = new DataGridViewButtonColumn();
      DataGridViewButtonColumn c6 = new DataGridViewButtonColumn();
      DataGridViewTextBoxColumn c7 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c8 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c9 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c10 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c11 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c12 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c13 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c14 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c15 = new DataGridViewTextBoxColumn();

      c0.HeaderText = "Номер на реда на материалното движение";
      c0.Name = "StockMovementLineNumber";
      
      c1.HeaderText = "Код на счетоводна сметка на НАП";
      c1.Name = "StockMovementLineAccountID";
      
      c2.HeaderText = "Идентификатор/референция към транзакцията";
      c2.Name = "StockMovementLineTransactionID";
      c2.Resizable = DataGridViewTriState.True;
      
      c3.HeaderText = "Уникален код на клиент";
      c3.Name = "StockMovementLineCustomerID";
      c3.Resizable = DataGridViewTriState.True;
      c3.SortMode = DataGridViewColumnSortMode.NotSortable;
      
      c4.HeaderText = "Уникален код на доставчик";
      c4.Name = "StockMovementLineSupplierID";
      c4.Resizable = DataGridViewTriState.True;
      c4.SortMode = DataGridViewColumnSortMode.NotSortable;
      
      c5.HeaderText = "*Доставка до (детайли)";
      c5.Name = "StockMovementLineShipTo";

      c6.HeaderText = "*Доставка от (детайли)";
      c6.Name = "StockMovementLineShipFrom";
      c6.Resizable = DataGridViewTriState.True;
      c6.SortMode = DataGridViewColumnSortMode.Automatic;

      c7.HeaderText = "Код на продукт";
      c7.Name = "StockMovementLineProductCode";

      c8.HeaderText = "*Партида, сериен номер, не се използва при точно 1 физически запас от продуктовия код";
      c8.Name = "StockMovementLineStockAccountNo";

      c9.HeaderText = "Количество на стоките";
      c9.Name = "StockMovementLineQuantity";
      c9.Resizable = DataGridViewTriState.True;
      c9.SortMode = DataGridViewColumnSortMode.NotSortable;

      c10.HeaderText = "Мерна единица";
      c10.Name = "StockMovementLineUnitOfMeasure";

      c11.HeaderText = "Коефициент на преобразуване на единицата за количествено измерване в мерната единица на физическия запас";
      c11.Name = "StockMovementLineUOMToUOMPhysicalStockConversion";

      c12.HeaderText = "Осчетоводена стойност на транзакцията (в основна валута)";
      c12.Name = "StockMovementLineBookValue";

      c13.HeaderText = "Определя вида на движението";
      c13.Name = "StockMovementLineSubtype";

      c14.HeaderText = "*Основание за материалното движение";
      c14.Name = "StockMovementLineComments";

      c15.HeaderText = "StockMovementLineTaxInformation";
      c15.Name = "StockMovementLineTaxInformation";
      c15.Visible = false;

      grid.Columns.AddRange(new DataGridViewColumn[] { c0, c1, c2, c3, c4, c5, c6, c7, c8, c9, c10, c11, c12, c13, c14, c15 });

      if(mf.HideOptional) {
        c5.Visible = false;
        c6.Visible = false;
        c8.Visible = false;
        c14.Visible = false;
      }

      return this;
    }

    /// <summary>
    /// Builds the tax grid. TaxType, TaxCode and TaxAmount must be filled for a row to be kept on
    /// OK.
    /// </summary>
    public GridInsertForm setTaxes() {
      grid.Tag = "Taxes";

      DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c1 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c2 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c4 = new DataGridViewTextBoxColumn();
      // TaxAmount takes typed text in its Value and can also receive a whole AmountStructure in
      // its Tag from the amount editor.
      DataGridViewTextBoxColumn c5 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c6 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c7 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c8 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c9 = new DataGridViewTextBoxColumn();
      DataGridViewTextBoxColumn c10 = new DataGridViewTextBoxColumn();

      c0.HeaderText = "Вид";
      c0.Name = "TaxType";

      c1.HeaderText = "Код";
      c1.Name = "TaxCode";

      c2.HeaderText = "*Данъчна ставка";
      c2.Name = "TaxPercentage";

      c3.HeaderText = "*Сума на основата";
      c3.Name = "TaxBase";

      c4.HeaderText = "*Описание";
      c4.Name = "TaxBaseDescription";

      c5.HeaderText = "Сума на данъка";
      c5.Name = "TaxAmount";

      c6.HeaderText = "Валута";
      c6.Name = "TaxAmountCurrencyCode";

      c7.HeaderText = "Сума в чужда валута";
      c7.Name = "TaxAmountCurrencyAmount";

      c8.HeaderText = "*Курс";
      c8.Name = "TaxAmountExchangeRate";

      c9.HeaderText = "*Причина за освобождаване от данък";
      c9.Name = "TaxExemptionReason";

      c10.HeaderText = "*Номер на декларацията, в която е бил отчетен данъка";
      c10.Name = "TaxDeclarationPeriod";

      grid.Columns.AddRange(new DataGridViewColumn[] { c0, c1, c2, c3, c4, c5, c6, c7, c8, c9, c10 });

      if(mf.HideOptional) {
        c2.Visible = false;
        c3.Visible = false;
        c4.Visible = false;
        c8.Visible = false;
        c9.Visible = false;
        c10.Visible = false;
      }

      return this;
    }

    /// <summary>
    /// Reads only row 0, so at most one movement is built. Every field that is set marks isValid,
    /// and if none is set, ps goes back to null. For example, if only StockMovementType holds text,
    /// ps keeps just MovementType and is returned.
    /// </summary>
    private void returnMovementOfGoodsStockMovement() {
      DateTime dt;
      bool isValid = false;
      ps = new MovementOfGoodsStockMovement();
      // Row 0 exists even when nothing was typed, because the grid keeps its new-row placeholder
      // (AllowUserToAddRows is left at its default of true).
      object o = grid.Rows[0].Cells["StockMovementReference"].Value;
      if(o != null) {
        ((MovementOfGoodsStockMovement)ps).MovementReference = o.ToString();
        isValid = true;
      }
      o = grid.Rows[0].Cells["StockMovementDate"].Value;
      if(o != null) {
        // Text that DateTime.TryParse, using the current culture, cannot read is skipped and does
        // not count toward isValid.
        if(DateTime.TryParse(o.ToString(), out dt)) {
          ((MovementOfGoodsStockMovement)ps).MovementDate = dt;
          isValid = true;
        }
      }
      o = grid.Rows[0].Cells["StockMovementPostingDate"].Value;
      if(o != null) {
        if(DateTime.TryParse(o.ToString(), out dt)) {
          ((MovementOfGoodsStockMovement)ps).MovementPostingDate = dt;
          ((MovementOfGoodsStockMovement)ps).MovementPostingDateSpecified = true;
          isValid = true;
        } else
          ((MovementOfGoodsStockMovement)ps).MovementPostingDateSpecified = false;
      }
      o = grid.Rows[0].Cells["StockMovementPostingTime"].Value;
      // Here a null cell and unparsable text both clear the flag, because the two checks share one
      // condition.
      if(o != null && DateTime.TryParse(o.ToString(), out dt)) {
        ((MovementOfGoodsStockMovement)ps).MovementPostingTime = dt;
        ((MovementOfGoodsStockMovement)ps).MovementPostingTimeSpecified = true;
        isValid = true;
      } else
        ((MovementOfGoodsStockMovement)ps).MovementPostingTimeSpecified = false;
      o = grid.Rows[0].Cells["StockMovementTaxPointDate"].Value;
      if(o != null && DateTime.TryParse(o.ToString(), out dt)) {
        ((MovementOfGoodsStockMovement)ps).TaxPointDate = dt;
        ((MovementOfGoodsStockMovement)ps).TaxPointDateSpecified = true;
        isValid = true;
      } else
        ((MovementOfGoodsStockMovement)ps).TaxPointDateSpecified = false;
      o = grid.Rows[0].Cells["StockMovementType"].Value;
      if(o != null) {
        ((MovementOfGoodsStockMovement)ps).MovementType = o.ToString();
        isValid = true;
      }
      o = grid.Rows[0].Cells["StockMovementSourceID"].Value;
      if(o != null) {
        ((MovementOfGoodsStockMovement)ps).SourceID = o.ToString();
        isValid = true;
      }
      o = grid.Rows[0].Cells["StockMovementSystemID"].Value;
      if(o != null) {
        ((MovementOfGoodsStockMovement)ps).SystemID = o.ToString();
        isValid = true;
      }
      // The document reference comes from the button cell's Tag, not its Value; a Tag of another
      // type is dropped by the catch and does not count.
      o = grid.Rows[0].Cells["StockMovementDocumentReference"].Tag;
      if(o != null) {
        try {
          ((MovementOfGoodsStockMovement)ps).DocumentReference = (MovementOfGoodsStockMovementDocumentReference)o;
          isValid = true;
        } catch(Exception) { }
      }
      o = grid.Rows[0].Cells["StockMovementLine"].Tag;
      if(o != null) {
        try {
          ((MovementOfGoodsStockMovement)ps).StockMovementLine = (MovementOfGoodsStockMovementStockMovementLine[])o;
          isValid = true;
        } catch(Exception) { }
      }
      // A null here lets the caller tell "nothing entered" apart from a movement with some fields
      // set.
      if(!isValid)
        ps = null;
    }

    /// <summary>
    /// Builds one line per non-empty row that has at least one field set. For example, a row whose
    /// only entry is "abc" in Quantity fails decimal.TryParse, leaves isValid false and is dropped.
    /// </summary>
    private void returnMovementOfGoodsStockMovementLine() {
      System.Collections.Generic.List<MovementOfGoodsStockMovementStockMovementLine> sm = new System.Collections.Generic.List<MovementOfGoodsStockMovementStockMovementLine>();

      for(int i = 0; i < grid.Rows.Count; i++) {
        // Rows that Util.isGridRowEmpty reports as empty are skipped before any cell is read.
        if(Util.isGridRowEmpty(grid, i)) continue;

        bool isValid = false;
        MovementOfGoodsStockMovementStockMovementLine sml = new MovementOfGoodsStockMovementStockMovementLine();
        object o = grid.Rows[i].Cells["StockMovementLineNumber"].Value;
        if(o != null) {
          sml.LineNumber = o.ToString();
          isValid = true;
        }
        o = grid.Rows[i].Cells["StockMovementLineAccountID"].Value;
        if(o != null) {
          sml.AccountID = o.ToString();
          isValid = true;
        }
        o = grid.Rows[i].Cells["StockMovementLineTransactionID"].Value;
        if(o != null) {
          sml.TransactionID = o.ToString();
          isValid = true;
        }
        o = grid.Rows[i].Cells["StockMovementLineCustomerID"].Value;
        if(o != null) {
          sml.CustomerID = o.ToString();
          isValid = true;
        }
        o = grid.Rows[i].Cells["StockMovementLineSupplierID"].Value;
        if(o != null) {
          sml.SupplierID = o.ToString();
          isValid = true;
        }
        // ShipTo and ShipFrom are read from the Tags of button columns 5 and 6, where the shipping
        // point editor is given the cell.
        o = grid.Rows[i].Cells["StockMovementLineShipTo"].Tag;
        if(o != null) {
          sml.ShipTo = (ShippingPointStructure)o;
          isValid = true;
        }
        o = grid.Rows[i].Cells["StockMovementLineShipFrom"].Tag;
        if(o != null) {
          sml.ShipFrom = (ShippingPointStructure)o;
          isValid = true;
        }
        o = grid.Rows[i].Cells["StockMovementLineProductCode"].Value;
        if(o != null) {
          sml.ProductCode = o.ToString();
          isValid = true;
        }
        o = grid.Rows[i].Cells["StockMovementLineStockAccountNo"].Value;
        if(o != null) {
          sml.StockAccountNo = o.ToString();
          isValid = true;
        }
        o = grid.Rows[i].Cells["StockMovementLineQuantity"].Value;
        if(o != null) {
          decimal d;
          // decimal.TryParse uses the current culture, so "1,5" reads as 1.5 under a comma-decimal
          // culture and fails under an invariant-style one.
          if(decimal.TryParse(o.ToString(), out d)) {
            sml.Quantity = d;
            isValid = true;
          }
        }
        o = grid.Rows[i].Cells["StockMovementLineUnitOfMeasure"].Value;
        if(o != null) {
          sml.UnitOfMeasure = o.ToString();
          isValid = true;
        }
        o = grid.Rows[i].Cells["StockMovementLineUOMToUOMPhysicalStockConversion"].Value;
        if(o != null) {
          decimal d;
          if(decimal.TryParse(o.ToString(), out d)) {
            sml.UOMToUOMPhysicalStockConversionFactor = d;
            isValid = true;
          }
        }
        o = grid.Rows[i].Cells["StockMovementLineBookValue"].Value;
        if(o != null) {
          decimal d;
          if(decimal.TryParse(o.ToString(), out d)) {
            sml.BookValue = d;
            isValid = true;
          }
        }
        o = grid.Rows[i].Cells["StockMovementLineSubtype"].Value;
        if(o != null) {
          sml.MovementSubType = o.ToString();
          isValid = true;
        }
        o = grid.Rows[i].Cells["StockMovementLineComments"].Value;
        if(o != null) {
          sml.MovementComments = o.ToString();
          isValid = true;
        }
        // A row that has cells but no value that parses adds nothing.
        if(isValid)
          sm.Add(sml);
      }

      // No kept rows gives null rather than an empty array, so the caller only needs a null check.
      if(sm.Count > 0)
        ps = sm.ToArray();
      else ps = null;
    }

    /// <summary>
    /// Builds one TaxInformationStructure per non-empty row that has TaxType, TaxCode and
    /// TaxAmount. Optional decimals set their Specified flags only after they parse.
    /// </summary>
    private void returnTaxes() {
      System.Collections.Generic.List<TaxInformationStructure> t = new System.Collections.Generic.List<TaxInformationStructure>();

      for(int i = 0; i < grid.Rows.Count; i++) {
        if(Util.isGridRowEmpty(grid, i)) continue;
        // A row missing any of the three required cells is skipped as a whole, with nothing
        // reported.
        if(grid.Rows[i].Cells["TaxType"].Value == null || grid.Rows[i].Cells["TaxCode"].Value == null || grid.Rows[i].Cells["TaxAmount"].Value == null) continue;

        decimal d;
        TaxInformationStructure ti = new TaxInformationStructure();
        ti.TaxType = grid.Rows[i].Cells["TaxType"].Value.ToString();
        ti.TaxCode = grid.Rows[i].Cells["TaxCode"].Value.ToString();
        // The flag starts false and turns true only after a successful parse, so a blank or
        // unreadable rate is left out of the output.
        ti.TaxPercentageSpecified = false;
        if(grid.Rows[i].Cells["TaxPercentage"].Value != null) {
          if(decimal.TryParse(grid.Rows[i].Cells["TaxPercentage"].Value.ToString(), out d)) {
            ti.TaxPercentage = d;
            ti.TaxPercentageSpecified = true;
          }
        }
        ti.TaxBaseSpecified = false;
        if(grid.Rows[i].Cells["TaxBase"].Value != null) {
          if(decimal.TryParse(grid.Rows[i].Cells["TaxBase"].Value.ToString(), out d)) {
            ti.TaxBase = d;
            ti.TaxBaseSpecified = true;
          }
        }
        if(grid.Rows[i].Cells["TaxBaseDescription"].Value != null)
          ti.TaxBaseDescription = grid.Rows[i].Cells["TaxBaseDescription"].Value.ToString();
        // The default amount is 0.00 in EUR, with CurrencyAmount copied from Amount. For example,
        // TaxAmount "20" with no other amount cells gives Amount 20, CurrencyCode EUR and
        // CurrencyAmount 20.
        AmountStructure a = new AmountStructure();
        a.Amount = 0.00m;
        a.CurrencyCode = "EUR";
        a.CurrencyAmount = a.Amount;
        ti.TaxAmount = a;
        if(grid.Rows[i].Cells["TaxAmount"].Value != null) {
          if(decimal.TryParse(grid.Rows[i].Cells["TaxAmount"].Value.ToString(), out d)) {
            a.Amount = d;
            a.CurrencyAmount = a.Amount;
          }
        }
        if(grid.Rows[i].Cells["TaxAmountCurrencyCode"].Value != null)
          a.CurrencyCode = grid.Rows[i].Cells["TaxAmountCurrencyCode"].Value.ToString();
        // A typed foreign amount replaces the copy of Amount made above; unparsable text keeps
        // that copy.
        if(grid.Rows[i].Cells["TaxAmountCurrencyAmount"].Value != null) {
          if(decimal.TryParse(grid.Rows[i].Cells["TaxAmountCurrencyAmount"].Value.ToString(), out d)) {
            a.CurrencyAmount = d;
          }
        }
        // The exchange rate is optional, so ExchangeRateSpecified stays at its default unless the
        // text parses.
        if(grid.Rows[i].Cells["TaxAmountExchangeRate"].Value != null) {
          if(decimal.TryParse(grid.Rows[i].Cells["TaxAmountExchangeRate"].Value.ToString(), out d)) {
            a.ExchangeRate = d;
            a.ExchangeRateSpecified = true;
          }
        }
        // The amount editor leaves the whole amount, with its currency and rate, in the cell's Tag.
        if(grid.Rows[i].Cells["TaxAmount"].Tag != null)
          ti.TaxAmount = (AmountStructure)grid.Rows[i].Cells["TaxAmount"].Tag;
        // Exemption reason and declaration period are copied as text when present, with no
        // parsing.
        if(grid.Rows[i].Cells["TaxExemptionReason"].Value != null)
          ti.TaxExemptionReason = grid.Rows[i].Cells["TaxExemptionReason"].Value.ToString();
        if(grid.Rows[i].Cells["TaxDeclarationPeriod"].Value != null)
          ti.TaxDeclarationPeriod = grid.Rows[i].Cells["TaxDeclarationPeriod"].Value.ToString();
        // A row is kept even when its TaxAmount text does not parse, in which case its amount
        // stays 0.00.
        t.Add(ti);
      }

      if(t.Count > 0)
        ps = t.ToArray();
      else ps = null;
    }

    /// <summary>
    /// Disposes the designer container when there is one, then lets Form release the controls.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if(disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      btnOK = new Button();
      btnClose = new Button();
      grid = new DataGridView();
      ((System.ComponentModel.ISupportInitialize)grid).BeginInit();
      SuspendLayout();
      btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnOK.Location = new System.Drawing.Point(320, 220);
      btnOK.Name = "btnOK";
      btnOK.Size = new System.Drawing.Size(75, 23);
      btnOK.TabIndex = 3;
      btnOK.Text = "ОК";
      btnOK.UseVisualStyleBackColor = true;
      btnOK.Click += new EventHandler(BtnOKClick);
      btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btnClose.Location = new System.Drawing.Point(400, 220);
      btnClose.Name = "btnClose";
      btnClose.Size = new System.Drawing.Size(75, 23);
      btnClose.TabIndex = 4;
      btnClose.Text = "Изход";
      btnClose.UseVisualStyleBackColor = true;
      btnClose.Click += new EventHandler(BtnCloseClick);
      grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      grid.BackgroundColor = System.Drawing.SystemColors.Window;
      grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      grid.Location = new System.Drawing.Point(2, 2);
      grid.Name = "grid";
      grid.Size = new System.Drawing.Size(480, 200);
      grid.TabIndex = 5;
      grid.CellContentClick += new DataGridViewCellEventHandler(grid_CellContentClick);
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new System.Drawing.Size(484, 261);
      Controls.Add(grid);
      Controls.Add(btnOK);
      Controls.Add(btnClose);
      Name = "GridInsertForm";
      Text = "GridInsertForm";
      ((System.ComponentModel.ISupportInitialize)grid).EndInit();
      ResumeLayout(false);
    }
  }
}
