/*
 * Wraps a SQLite database for the application: every read and write goes through execQuery, which
 * opens a fresh connection per call, binds positional @p0, @p1… parameters and, on failure, shows
 * a message box and returns an empty DataTable. Constructing the class runs checkTables, which
 * creates missing tables, brings older files up to the current columns and then runs the populate
 * methods, so schema work finishes before any other call on that instance. Audit files and firm
 * headers are stored as compressed text and read back through auxl.Compressor. Firm names are
 * stored and matched in the form auxl.Crypt.Encrypt returns. Many writes also add a row to the Log
 * table through intoLog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ZalteNor
{
    public partial class DatabaseHandler
    {
        #region Variables
        /// <summary>
        /// Built from dbFile when the instance is created. Because a field initializer cannot read
        /// instance members, dbFile must be a static or const member of this partial class.
        /// </summary>
        private string DatabaseConnectionString = $"Data Source={dbFile}";
        /// <summary>
        /// Holds the ExecuteNonQuery count of the most recent non-result statement run by
        /// execQuery; it is left unchanged by result queries and by failed statements.
        /// </summary>
        private int rowsAffected = 0;
        #endregion

        #region Constructors
        /// <summary>
        /// Each new instance checks and upgrades the schema, so creating one runs many statements,
        /// each on its own connection.
        /// </summary>
        public DatabaseHandler()
        {
            // checkTables runs inside the WaitCursor scope, and the using block disposes that
            // object even if checkTables throws.
            using (var wait = new auxl.WaitCursor())
            {
                checkTables();
            }
        }
        #endregion

        #region Methods
        public bool columnExists(string tableName, string columnName)
        {
            DataTable tbl = query("SELECT COUNT(*) AS cnt FROM pragma_table_info(@p0) WHERE name=@p1", tableName, columnName);
            int cnt = int.Parse(tbl.Rows[0]["cnt"].ToString());

            return cnt > 0;
        }

        /// <summary>
        /// Empties the whole NomAccNRA table for every firm and logs it under firm 0 with no period
        /// or type.
        /// </summary>
        public void deleteAccNRA()
        {
            noQuery("DELETE FROM NomAccNRA");
            intoLog(0, "", "", "Изтриване сметки НАП");
        }
        
        /// <summary>
        /// Removes every CurrentData row of this firm whose Type matches exactly. insertCurrentData
        /// calls it with the lower-cased header comment before inserting, so at most one row per
        /// firm and type is kept by that path.
        /// </summary>
        public void deleteCurrentData(int firmID, string type)
        {
            noQuery($"DELETE FROM CurrentData WHERE FirmID = {firmID} AND Type = @p0", type);
            intoLog(firmID, "", "", "Изтриване текущи данни");
        }

        public void deleteTaxes()
        {
            noQuery("DELETE FROM NomTaxes");
            intoLog(0, "", "", "Изтриване данъци");
        }

        public string getAccNraFromAccClient(string acc, int firmID)
        {
            string query = "SELECT AccNra FROM NomAccClient WHERE Acc = @p0   AND FirmID = {0}";
            DataTable tbl = this.query(string.Format(query, firmID), acc);
            if(tbl.Rows.Count > 0)
            {
                return tbl.Rows[0]["AccNra"].ToString();
            }

            return "";
        }

        /// <summary>
        /// Looks up the account type by account code alone; NomAccNRA has no FirmID column, so the
        /// result is the same for all firms. Returns an empty string when the code is unknown.
        /// </summary>
        public string getAccNraType(string acc)
        {
            string query = "SELECT AccountType FROM NomAccNRA WHERE Acc = @p0";
            DataTable tbl = this.query(query, acc);
            if(tbl.Rows.Count > 0)
            {
                return tbl.Rows[0]["AccountType"].ToString();
            }

            return "";
        }

        /// <summary>
        /// Rows come back in insertion order (id). Because setSetting deletes and re-inserts, a
        /// changed setting moves to the end.
        /// </summary>
        public DataTable getAllSettings(int firmID)
        {
            return query($" SELECT id, Number, Value FROM Settings WHERE FirmID = {firmID} ORDER BY id");
        }

        /// <summary>
        /// CompanyStructure holds XML text. It is parsed, its root is handed to
        /// XmlToAF.loadXmlCompanyStructure, and the country of the first address is returned. Each
        /// missing step (no row, a DBNull cell, a null structure, or no addresses) leaves the
        /// result as an empty string.
        /// </summary>
        public string getCountryByRegNumber(int firmID, string regNum)
        {
            var country = "";
            var qry = $"SELECT CompanyStructure FROM NomContragents WHERE FirmID = {firmID}   AND RegistrationNumber = @p0";
            var tbl = query(qry, regNum);
            if (tbl.Rows.Count > 0 && tbl.Rows[0]["CompanyStructure"] != DBNull.Value)
            {
                var compStr = new XmlToAF().loadXmlCompanyStructure(System.Xml.Linq.XDocument.Parse(tbl.Rows[0]["CompanyStructure"].ToString()).Root);
                if (compStr != null)
                {
                    if (compStr.Address != null)
                    {
                        if (compStr.Address.Length > 0)
                        {
                            country = compStr.Address[0].Country;
                        }
                    }
                }
            }
            return country;
        }

        /// <summary>
        /// type selects which counterparties are returned. Type 1 gives rows of type 0 or 1, type 2
        /// gives rows of type 0 or 2, and any other value, including the default 0, applies no type
        /// filter. Type 0 rows are included in both filtered lists. The result is sorted by Name.
        /// </summary>
        public DataTable getContragents(int firmID, int type = 0)
        {
            var typeCond = "";
            if (type == 1)
            {
                typeCond = " AND type IN (0, 1)";                
            }
            
            if (type == 2)
            {
                typeCond = " AND type IN (0, 2)";
            }

            var qry = $"SELECT * FROM NomContragents WHERE FirmID = {firmID}{typeCond} ORDER BY Name";
            var tbl = query(qry);
            return tbl;
        }

        /// <summary>
        /// Two storage formats are read. Text starting with "31;" is a semicolon-separated list of
        /// decimal bytes. For example, "31;5;200;" gives the bytes 31, 5, 200; the empty last part
        /// and anything outside 0..255 fail TryParse and are dropped. Any other text goes to
        /// DecompressString. Only the row of the given lower-case type is read.
        /// </summary>
        public string getCurrentData(int firmID, string type)
        {
            // Reads the stored text and decodes it according to the format described in the
            // summary.
            string qry = $"SELECT xml FROM CurrentData WHERE FirmID = {firmID} AND Type = @p0";
            var tbl = query(qry, type);
            string xml = "";
            if (tbl.Rows.Count > 0 && tbl.Rows[0]["xml"] != DBNull.Value)
            {
                var str = tbl.Rows[0]["xml"].ToString();
                // The length check keeps Substring(0, 3) from running on strings shorter than
                // three characters.
                if (str.Length > 2 && str.Substring(0, 3).Equals("31;"))
                {
                    var bytes = new List<byte>();
                    var parts = str.Split(';');
                    for (int i = 0; i < parts.Length; i++)
                    {
                        byte b = 0;
                        if (byte.TryParse(parts[i], out b))
                        {
                            bytes.Add(b);
                        }
                    }

                    // When no part parses as a byte, xml stays an empty string, so the caller gets
                    // "" rather than null.
                    if (bytes.Count > 0)
                        xml = auxl.Compressor.Unzip(bytes.ToArray());
                }
                else
                    xml = auxl.Compressor.DecompressString(str);
            }

            // Returns null only when there is no row or the cell is DBNull; a stored row always
            // yields a string, even an empty one.
            return tbl.Rows.Count > 0 && tbl.Rows[0]["xml"] != DBNull.Value ? xml : null;
        }

        /// <summary>
        /// The id argument is the DataXML row id (from getOldPeriods).
        /// </summary>
        public DataTable getDataByID(int id)
        {
            // Returns a one-column table rather than a string, with the xml cell replaced by its
            // decoded text, so callers read Rows[0]["xml"] exactly as stored rows look.
            string qry = $"SELECT xml FROM DataXML WHERE id = {id} ";
            var tbl = query(qry);
            var xml = "";

            // ToString on a DBNull cell gives an empty string, so p is null only when no row was
            // found.
            var p = tbl.Rows.Count > 0 ? tbl.Rows[0]["xml"].ToString() : null;
            if (tbl.Rows.Count > 0 && p != null)
            {
                if (p.Length > 2 && p.Substring(0,3).Equals("31;"))
                {
                    var bytes = new List<byte>();
                    var parts = p.Split(';');
                    for (int i = 0; i < parts.Length; i++)
                    {
                        byte b = 0;
                        if (byte.TryParse(parts[i], out b))
                        {
                            bytes.Add(b);
                        }
                    }

                    if (bytes.Count > 0)
                    {
                        xml = auxl.Compressor.Unzip(bytes.ToArray());
                    }
                }
                else
                    xml = auxl.Compressor.DecompressString(p);
                // Writes the decoded text back into the DataTable cell only; the database row
                // keeps its compressed form.
                tbl.Rows[0]["xml"] = xml;
            }
            return tbl;
        }

        /// <summary>
        /// Firm headers can be stored either as plain XML text starting with an XML declaration, or
        /// as the compressed string written by setFirmData. The first five characters decide which.
        /// The result is an empty string when the firm has no row or firmData is DBNull.
        /// </summary>
        public string getFirmData(int firmID)
        {
            string fld = "";

            DataTable tbl = query($"SELECT firmData FROM firms WHERE id = {firmID}");
            if (tbl.Rows.Count > 0 && tbl.Rows[0]["firmData"] != DBNull.Value)
            {
                if(tbl.Rows[0]["firmData"].ToString().Substring(0, 5).Equals("<?xml"))
                    fld = tbl.Rows[0]["firmData"].ToString();
                else
                    fld = auxl.Compressor.DecompressString(tbl.Rows[0]["firmData"].ToString());
            }
            return fld;
        }

        /// <summary>
        /// The lookup key is the firm name and registration number joined with a slash, then passed
        /// through auxl.Crypt.Encrypt and compared with the stored firm column. For example, "Acme"
        /// and "123" become Encrypt("Acme/123"). Returns -1 when no row matches.
        /// </summary>
        public int getFirmID(string firmName, string regNum)
        {
            var encFirmName = auxl.Crypt.Encrypt($"{firmName}/{regNum}");
            var qry = "SELECT id FROM firms WHERE firm = @p0";
            DataTable tbl = query(qry, encFirmName);
            return tbl.Rows.Count > 0 && tbl.Rows[0]["id"] != DBNull.Value ? int.Parse(tbl.Rows[0]["id"].ToString()) : -1;
        }
        
        /// <summary>
        /// Maps each decrypted firm string to its id, in id order. Dictionary.Add throws if two
        /// rows decrypt to the same text.
        /// </summary>
        public Dictionary<string, int> getFirms()
        {
            Dictionary<string, int> output = new Dictionary<string, int>();

            DataTable tbl = query("SELECT id, firm FROM firms ORDER BY id");
            for (int i = 0; i < tbl.Rows.Count; i++)
            {
                var id = int.Parse(tbl.Rows[i]["id"].ToString());
                var firm = auxl.Crypt.Decrypt(tbl.Rows[i]["firm"].ToString());
                output.Add(firm, id);
            }
            return output;
        }
        
        /// <summary>
        /// Lists the stored audit files of one firm. Each returned id is what getDataByID takes.
        /// </summary>
        public DataTable getOldPeriods(int firmID)
        {
            return query($" SELECT id, type, period FROM DataXML WHERE FirmID = {firmID} ORDER BY id");
        }

        /// <summary>
        /// When several rows share the number, the one with the lowest id wins. Both a DBNull value
        /// and an empty string end up as "", because DBNull.ToString returns an empty string.
        /// </summary>
        public string getOneSetting(int number, int firmID)
        {
            var val = "";
            DataTable tbl = query($"SELECT Value FROM Settings WHERE FirmID = {firmID}   AND Number = {number} ORDER BY id");
            if (tbl.Rows.Count > 0)
            {
                var dbRes = tbl.Rows[0]["Value"];
                if (dbRes != null)
                    if (!string.IsNullOrEmpty(dbRes.ToString()))
                        val = dbRes.ToString();
            }

            return val;
        }

        /// <summary>
        /// Translates a payment mechanism code to its payment method through NomPaymentMethod.
        /// Returns an empty string when the code is unknown.
        /// </summary>
        public string getPaymentMethodFromMechanism(string payMechanism)
        {
            var output = "";
            DataTable tbl = query("SELECT PaymentMethod FROM NomPaymentMethod WHERE PaymentMechanism = @p0", payMechanism);
            if (tbl.Rows.Count > 0)
            {
                output = tbl.Rows[0]["PaymentMethod"].ToString();
            }
            return output;
        }

        public DataTable getProducts(int firmID)
        {
            // The aliases rename the NomProducts columns to the Product… names, so the returned
            // table's column names differ from the stored ones. For example, Description comes
            // back as ProductDescription.
            return query($" SELECT ProductCode, GoodsServicesID, ProductGroup, Description AS ProductDescription, ProductCommodityCode, ProductNumberCode, ValuationMethod AS ProductValuationMethod, UOMBase AS ProductUOMBase, UOMStandard AS ProductUOMStandard, UOMToUOMBaseConversionFactor AS ProductUOMToUOMBaseConversionFactor, Tax AS ProductTax FROM NomProducts WHERE firmID = {firmID}  ORDER BY id");
        }

        public string getTaxTypeDescrByTaxType(string taxType)
        {
            var descr = "";
            DataTable tbl = query("SELECT TypeDescr FROM NomTaxes WHERE Type = @p0", taxType);
            if (tbl.Rows.Count > 0)
            {
                descr = tbl.Rows[0]["TypeDescr"].ToString();
            }

            return descr;
        }

        /// <summary>
        /// Returns the matching NomUom rows as a table, which can be empty, rather than a single
        /// string.
        /// </summary>
        public DataTable getUomByCode(int firmID, string code)
        {
            return query($"SELECT Descr FROM NomUom WHERE firmID = {firmID} AND Code = @p0", code);
        }

        /// <summary>
        /// The header comment, lower-cased, is the Type key. Any earlier CurrentData row of that
        /// firm and type is deleted first, so the new compressed file replaces it. The dt column
        /// gets DateTime.Now.ToString(), which follows the current culture's format. When af or its
        /// HeaderComment is null, nothing is written.
        /// </summary>
        public void insertCurrentData(BG.SAFT.Schema.XSD.AuditFile af, int firmID)
        {
            if ( af != null)
            {
                if(af.Header.HeaderComment != null)
                {
                    deleteCurrentData(firmID, af.Header.HeaderComment.ToString().ToLower());
                    var compressedXml = auxl.Compressor.CompressString(af.ToString());
                    var query = $"INSERT INTO CurrentData(FirmID, Period, Type, xml, dt) VALUES({firmID}, @p0, @p1, @p2, @p3)";
                    noQuery(query, Util.formPeriodFromAF(af), af.Header.HeaderComment.ToString().ToLower(), compressedXml, DateTime.Now.ToString());
                    // The log entry carries the whole compressed payload, so Log rows grow with
                    // the size of the audit file.
                    intoLog(firmID, Util.formPeriodFromAF(af), af.Header.HeaderComment.ToString(), $"Текущи данни: {compressedXml}");
                }
            }
        }

        /// <summary>
        /// Unlike insertCurrentData, Type keeps the header comment's original case. deleteRecord
        /// runs first and removes any row with the same firm, period and type, so saving the same
        /// period again replaces the stored file instead of adding a second one.
        /// </summary>
        public void insertDataXML(BG.SAFT.Schema.XSD.AuditFile af, int firmID)
        {
            if (af != null && af.Header!=null)
            {
                if(af.Header.HeaderComment != null)
                {
                    deleteRecord(af, firmID);
                    var compressedXml = auxl.Compressor.CompressString(af.ToString());
                    var query = $"INSERT INTO DataXML(FirmID, Period, Type, xml, dt) VALUES({firmID}, @p0, @p1, @p2, @p3)";
                    noQuery(query, Util.formPeriodFromAF(af), af.Header.HeaderComment.ToString(), compressedXml, DateTime.Now.ToString());
                    intoLog(firmID, Util.formPeriodFromAF(af), af.Header.HeaderComment.ToString(), $"XML запис: {compressedXml}");
                }
            }
        }

        /// <summary>
        /// Makes the firms table match the given list of encrypted firm strings. Missing entries
        /// are inserted one by one. Then every row whose firm is not in the list is deleted, and
        /// the decrypted names of the removed firms are logged.
        /// </summary>
        public void insertLicense(List<string> list)
        {
            var qry = "";
            DataTable tbl;
            foreach (var item in list)
            {
                
                // Each entry is checked with its own COUNT query, so entries already in the table,
                // and repeated entries in the list, are not inserted twice.
                qry = "SELECT COUNT(*) AS cnt FROM firms WHERE firm = @p0";
                tbl = query(qry, item);
                int cnt = int.Parse(tbl.Rows[0]["cnt"].ToString());
                if (cnt == 0)
                {
                    noQuery("INSERT INTO firms(firm, dt) VALUES(@p0, @p1)", item, DateTime.Now.ToString());
                    intoLog(0, "", "", $"Вмъкната фирма в лиценза: {auxl.Crypt.Decrypt(item)}");
                }
            }

            // Builds one placeholder per entry, so that addParameters binds them in order. For
            // example, a three-entry list gives "NOT IN (@p0,@p1,@p2)".
            var placeholders = list.Select((item, i) => $"@p{i}").ToArray();
            qry = $"SELECT id, firm FROM firms WHERE firm NOT IN ({string.Join(",", placeholders)})";
            // The strings are cast to object so the array binds to the params parameter one
            // element per placeholder. With an empty list the IN list is empty and every firm row
            // is selected.
            tbl = query(qry, list.Cast<object>().ToArray());
            if (tbl.Rows.Count > 0)
            {
                var toDel = new Dictionary<int, string>();
                for (int i = 0; i < tbl.Rows.Count; i++)
                {
                    var id = int.Parse(tbl.Rows[i]["id"].ToString());
                    var firm = auxl.Crypt.Decrypt(tbl.Rows[i]["firm"].ToString());
                    toDel.Add(id, firm);
                }

                // A Dictionary's Keys and Values enumerate in matching order. The ids feed the
                // DELETE, and the decrypted names feed the log text.
                var keyColl = toDel.Keys;
                var valueColl = toDel.Values;
                qry = $"DELETE FROM firms WHERE id IN ({string.Join(",", keyColl.ToArray())})";
                noQuery(qry);
                intoLog(0, "", "", $"Изтрити фирми от лиценза: {string.Join(", ", valueColl.ToArray())}");
            }
        }

        /// <summary>
        /// Period, type and description are bound as parameters; only the integer firm id goes into
        /// the text. The timestamp is DateTime.Now.ToString() in the current culture's format.
        /// </summary>
        public void intoLog(int firmID, string period, string type, string descr)
        {
            var qry = $"INSERT INTO Log(FirmID, Period, Type, Descr, dt) VALUES({firmID},@p0,@p1,@p2,@p3)";
            noQuery(qry, period, type, descr, DateTime.Now.ToString());
        }

        /// <summary>
        /// Expects the already joined "name/registration number" text that getFirmID builds from
        /// two arguments, and compares its encrypted form with the firm column.
        /// </summary>
        public bool isFirmExists(string FirmAndRegNum)
        {
            var encFirm = auxl.Crypt.Encrypt(FirmAndRegNum);
            var qry = "SELECT COUNT(*) AS cnt FROM firms WHERE firm = @p0";
            DataTable tbl = query(qry, encFirm);
            int cnt = int.Parse(tbl.Rows[0]["cnt"].ToString());
            return cnt > 0 ? true : false;
        }

        /// <summary>
        /// True when at least one NomTARIC row has exactly this code.
        /// </summary>
        public bool isTaricCodeExists(string code)
        {
            var qry = "SELECT COUNT(*) AS cnt FROM NomTARIC WHERE Code = @p0";
            DataTable tbl = query(qry, code);
            int cnt = int.Parse(tbl.Rows[0]["cnt"].ToString());
            return cnt > 0 ? true : false;
        }

        /// <summary>
        /// True when at least one NomTaxes row has exactly this code.
        /// </summary>
        public bool isTaxCodeExists(string code)
        {
            var qry = "SELECT COUNT(*) AS cnt FROM NomTaxes WHERE Code = @p0";
            DataTable tbl = query(qry, code);
            int cnt = int.Parse(tbl.Rows[0]["cnt"].ToString());
            return cnt > 0 ? true : false;
        }

        /// <summary>
        /// Calls that pass only the SQL text resolve to this overload. Calls with extra arguments
        /// bind to the private params overload, so code outside the class can only run statements
        /// without parameters.
        /// </summary>
        public void noQuery(string query)
        {
            execQuery(query, false);
        }

        /// <summary>
        /// Like noQuery, this single-argument overload wins overload resolution when no parameters
        /// are given. It returns the filled table, or an empty one on error.
        /// </summary>
        public DataTable query(string query)
        {
            return execQuery(query);
        }

        /// <summary>
        /// Always stores the header compressed, which getFirmData recognises because the text does
        /// not start with an XML declaration. Nothing is logged.
        /// </summary>
        public void setFirmData(int firmID, BG.SAFT.Schema.XSD.AuditFileHeader firmData)
        {
            var firmDt = auxl.Compressor.CompressString(firmData.ToString());
            noQuery($"UPDATE firms SET firmData = @p0 WHERE id = {firmID}", firmDt);
        }

        /// <summary>
        /// A delete followed by an insert leaves exactly one Settings row per firm and number after
        /// each call. The log line records the new value.
        /// </summary>
        public void setSetting(int firmID, int number, string descr, string value)
        {
            var qry = $"DELETE FROM Settings WHERE FirmID = {firmID} AND Number = {number}";
            noQuery(qry);
            qry = $"INSERT INTO Settings(FirmID, Number, Description, Value) VALUES({firmID}, {number}, @p0, @p1)";
            noQuery(qry, descr, value);
            intoLog(firmID, "", "", $"Настройки: {number} -> {value}; фирма: {firmID}");
        }

        public bool tableExists(string tableName)
        {
            return query("SELECT * FROM pragma_table_info(@p0)", tableName).Rows.Count > 0;
        }
        #endregion

        #region PrivatesFunctions
        private void noQuery(string query, params object[] parameters)
        {
            execQuery(query, false, parameters);
        }

        private DataTable query(string query, params object[] parameters)
        {
            return execQuery(query, true, parameters);
        }

        /// <summary>
        /// Each block creates a table when it is absent. Where a table already exists, the block
        /// adds or removes columns so that database files made by older builds match the current
        /// layout. The populate calls come last, once every table and column above is in place.
        /// </summary>
        private void checkTables()
        {
            string qry = "";
            if (!tableExists("Log"))
            {
                qry = "CREATE TABLE Log(id			INTEGER NOT NULL, " +
                    "FirmID		INTEGER NULL, " +
                    "Type		TEXT NULL, " +
                    "Period		TEXT NULL, " +
                    "Descr		TEXT NULL, " +
                    "dt     	DATETIME NOT NULL," +
                    "PRIMARY KEY(id AUTOINCREMENT))";
                noQuery(qry);
            }

            if (!tableExists("Firms"))
            {
                qry = "CREATE TABLE Firms(id			INTEGER NOT NULL, " +
                    "firm		TEXT NOT NULL, " +
                    "dt     	DATETIME NOT NULL," +
                    "firmData	TEXT NULL, " +
                    "PRIMARY KEY(id AUTOINCREMENT))";
                noQuery(qry);
            }
            else
            {
                // Older Firms tables lack firmData; adding it as NULL keeps existing rows valid.
                if (!columnExists("Firms", "firmData"))
                {
                    noQuery("ALTER TABLE Firms ADD COLUMN firmData TEXT NULL;");
                }
            }

            if (!tableExists("DataXML"))
            {
                qry = "CREATE TABLE DataXML(id			INTEGER NOT NULL, " +
                    "FirmID		INTEGER NOT NULL, " +
                    "Type		TEXT NOT NULL, " +
                    "Period		TEXT NOT NULL, " +
                    "xml		TEXT NOT NULL, " +
                    "dt     	DATETIME NOT NULL," +
                    "PRIMARY KEY(id AUTOINCREMENT))";
                noQuery(qry);
            }

            if (!tableExists("CurrentData"))
            {
                qry = "CREATE TABLE CurrentData(id			INTEGER NOT NULL, " +
                    "FirmID		INTEGER NOT NULL, " +
                    "Type		TEXT NOT NULL, " +
                    "Period		TEXT NOT NULL, " +
                    "xml		TEXT NOT NULL, " +
                    "dt     	DATETIME NOT NULL," +
                    "PRIMARY KEY(id AUTOINCREMENT))";
                noQuery(qry);
            }

            if (!tableExists("NomAccNRA"))
            {
                qry = "CREATE TABLE NomAccNRA(id				INTEGER NOT NULL, " +
                    "Acc			TEXT NOT NULL, " +
                    "AccName		TEXT NOT NULL, " +
                    "AccountType	TEXT NOT NULL, " +
                    "PRIMARY KEY(id AUTOINCREMENT))";
                noQuery(qry);
            }
            else
            {
                // SQLite only allows ALTER TABLE ADD COLUMN with NOT NULL when a default is given.
                // Existing account rows therefore all receive 'Bifunctional'.
                if (!columnExists("NomAccNRA", "AccountType"))
                {
                    noQuery("ALTER TABLE NomAccNRA ADD COLUMN AccountType TEXT NOT NULL DEFAULT 'Bifunctional';");
                }
            }

            if (!tableExists("NomAccClient"))
            {
                qry = "CREATE TABLE NomAccClient(id			INTEGER NOT NULL," +
                    "FirmID		INTEGER NOT NULL, " +
                    "Acc		TEXT NOT NULL, " +
                    "AccName	TEXT NOT NULL, " +
                    "AccNra		TEXT NOT NULL, " +
                    "PRIMARY KEY(id AUTOINCREMENT))";
                noQuery(qry);
            }
            else
            {
                // A NomAccClient table that still has an AccountType column is rebuilt without it.
                // The rows are copied into NomAccClient_1, the old table is dropped, and the copy
                // is renamed, all inside one transaction sent as a single command text. The ids
                // are not copied, so they are renumbered from scratch, while ORDER BY id keeps the
                // original row order.
                if (columnExists("NomAccClient", "AccountType"))
                {
                    qry = "BEGIN TRANSACTION; " +
                        "CREATE TABLE IF NOT EXISTS NomAccClient_1( " +
                        "id		INTEGER NOT NULL, " +
                        "FirmID	INTEGER NOT NULL, " +
                        "Acc		TEXT NOT NULL, " +
                        "AccName	TEXT NOT NULL, " +
                        "AccNra	TEXT NOT NULL, " +
                        "PRIMARY KEY(id AUTOINCREMENT)); " +
                        "INSERT INTO NomAccClient_1(FirmID, Acc, AccName, AccNra) " +
                        "  SELECT FirmID, Acc, AccName, AccNra FROM NomAccClient ORDER BY id; " +
                        "DROP TABLE NomAccClient; " +
                        "ALTER TABLE NomAccClient_1 RENAME TO NomAccClient; " +
                        "COMMIT;";
                    noQuery(qry);
                }
            }

            if (!tableExists("NomContragents"))
            {
                qry = "CREATE TABLE NomContragents(id						INTEGER NOT NULL," +
                    "FirmID					INTEGER NOT NULL, " +
                    "RegistrationNumber		TEXT NOT NULL, " +
                    "Name					TEXT NOT NULL, " +
                    "ID2					TEXT NOT NULL, " +
                    "type					INT NULL, " +
                    "CompanyStructure		TEXT NOT NULL, " +
                    "PRIMARY KEY(id AUTOINCREMENT))";
                noQuery(qry);
            }

            if (!tableExists("NomProducts"))
            {
                qry = "CREATE TABLE NomProducts(id						INTEGER NOT NULL," +
                            "FirmID					INTEGER NOT NULL, " +
                            "ProductCode			TEXT NOT NULL, " +
                            "GoodsServicesID		TEXT NULL, " +
                            "ProductGroup			TEXT NULL, " +
                            "Description			TEXT NOT NULL, " +
                            "ProductCommodityCode	TEXT NOT NULL, " +
                            "ProductNumberCode		TEXT NULL, " +
                            "ValuationMethod		TEXT NULL, " +
                            "UOMBase				TEXT NOT NULL, " +
                            "UOMStandard			TEXT NOT NULL, " +
                            "UOMToUOMBaseConversionFactor	TEXT NOT NULL, " +
                            "Tax					TEXT NULL, " +
                            "PRIMARY KEY(id AUTOINCREMENT))";

                noQuery(qry);
            }

            if (!tableExists("NomTaxes"))
            {
                qry = "CREATE TABLE NomTaxes(id						INTEGER NOT NULL," +
                                "Type					TEXT NOT NULL, " +
                                "TypeDescr				TEXT NULL, " +
                                "Code					TEXT NULL, " +
                                "CodeDescr				TEXT NOT NULL, " +
                                "TaxRate				TEXT NULL, " +
                                "Note					TEXT NULL, " +
                                "PRIMARY KEY(id AUTOINCREMENT))";

                noQuery(qry);
            }

            if (!tableExists("NomUom"))
            {
                qry = "CREATE TABLE NomUom(id						INTEGER NOT NULL," +
                                "FirmID					INTEGER NOT NULL, " +
                                "Code					TEXT NOT NULL, " +
                                "Descr					TEXT NOT NULL, " +
                                "firmCode				TEXT NOT NULL, " +
                                "ratio					TEXT NOT NULL, " +
                                "PRIMARY KEY(id AUTOINCREMENT))";

                noQuery(qry);
            }
            else
            {
                // The three NomUom upgrades each need a DEFAULT because of NOT NULL. Existing rows
                // get FirmID 0, an empty firmCode and a ratio of '1'.
                if (!columnExists("NomUom", "FirmID"))
                {
                    noQuery("ALTER TABLE NomUom ADD COLUMN FirmID INTEGER NOT NULL DEFAULT 0;");
                }

                if (!columnExists("NomUom", "firmCode"))
                {
                    noQuery("ALTER TABLE NomUom ADD COLUMN firmCode TEXT NOT NULL DEFAULT '';");
                }

                if (!columnExists("NomUom", "ratio"))
                {
                    noQuery("ALTER TABLE NomUom ADD COLUMN ratio TEXT NOT NULL DEFAULT '1';");
                }
            }

            if (!tableExists("NomDocuments"))
            {
                qry = "CREATE TABLE NomDocuments(id						INTEGER NOT NULL," +
                                "Code					TEXT NULL, " +
                                "Descr					TEXT NOT NULL, " +
                                "PRIMARY KEY(id AUTOINCREMENT))";

                noQuery(qry);
            }

            if (!tableExists("NomCurrency"))
            {
                qry = "CREATE TABLE NomCurrency(id						INTEGER NOT NULL," +
                                "FirmID					INTEGER NOT NULL, " +
                                "Code					TEXT NOT NULL, " +
                                "Descr					TEXT NOT NULL, " +
                                "PRIMARY KEY(id AUTOINCREMENT))";

                noQuery(qry);
            }

            if (!tableExists("NomPaymentMethod"))
            {
                qry = "CREATE TABLE NomPaymentMethod(id					INTEGER NOT NULL, " +
                                "PaymentMethod		TEXT NOT NULL, " +
                                "Description1		TEXT NOT NULL, " +
                                "PaymentMechanism	TEXT NOT NULL, " +
                                "Description2		TEXT NOT NULL, " +
                                "PRIMARY KEY(id AUTOINCREMENT))";

                noQuery(qry);
            }

            if (!tableExists("Settings"))
            {
                qry = "CREATE TABLE Settings(id					INTEGER NOT NULL, " +
                                "FirmID				INTEGER NOT NULL, " +
                                "Number	        	INTEGER NOT NULL, " +
                                "Description		TEXT NULL, " +
                                "Value      		TEXT NOT NULL, " +
                                "PRIMARY KEY(id AUTOINCREMENT))";

                noQuery(qry);
            }

            if(!tableExists("NomTARIC"))
            {
                qry = "CREATE TABLE NomTARIC(id						INTEGER NOT NULL," +
                                "Code					TEXT NULL, " +
                                "PRIMARY KEY(id AUTOINCREMENT))";

                noQuery(qry);
            }

            // The populate methods run on every construction, after all the table and column steps
            // above.
            populateNomAccNRA();
            populateNomPaymentMethod();
            populateNomDocuments();
            populateNomTaxes();
            populateNomTARIC();
        }

        /// <summary>
        /// Изтриване на запис
        /// </summary>
        private void deleteRecord(BG.SAFT.Schema.XSD.AuditFile af, int firmID)
        {
            // Each level returns quietly on null, so a file without a header comment deletes
            // nothing.
            if(af != null)
            {
                if(af.Header != null)
                {
                    if(af.Header.HeaderComment != null)
                    {
                        // firmID is written as a quoted literal. Because the column has INTEGER
                        // affinity, SQLite converts the text, so '5' matches a stored 5. Period
                        // and type are bound, and they must match exactly, including case.
                        var query = $"DELETE FROM DataXML     WHERE FirmID = '{firmID}'       AND Period = @p0      AND Type = @p1;".ToString();
                        noQuery(query, Util.formPeriodFromAF(af), af.Header.HeaderComment.ToString());
                        intoLog(firmID, Util.formPeriodFromAF(af), af.Header.HeaderComment.ToString(), "Изтриване запис.");
                    }
                }
            }
        }

        private static void addParameters(System.Data.SQLite.SQLiteCommand comm, object[] parameters)
        {
            if (parameters == null)
                return;

            for (int i = 0; i < parameters.Length; i++)
            {
                comm.Parameters.AddWithValue($"@p{i}", parameters[i] ?? DBNull.Value);
            }
        }

        /// <summary>
        /// Изпълнение на заявка
        /// </summary>
        private DataTable execQuery(string queryToExec, bool isResultQuery = true, params object[] parameters)
        {
            // Each call returns a new table. It stays empty for non-result statements and after
            // any error.
            DataTable dataTable = new DataTable();

            try
            {
                // A connection is opened and disposed for every statement, so no connection or
                // transaction lasts between calls. A multi-step change has to be sent as one
                // command text, as checkTables does for NomAccClient.
                using (System.Data.SQLite.SQLiteConnection con = new System.Data.SQLite.SQLiteConnection(DatabaseConnectionString))
                {
                    try
                    {
                        con.Open();
                        if (isResultQuery)
                        {
                            // The adapter's SelectCommand receives the parameters before Fill
                            // runs, so the placeholders in the query text are bound.
                            using (System.Data.SQLite.SQLiteDataAdapter adap = new System.Data.SQLite.SQLiteDataAdapter(queryToExec, con))
                            {
                                addParameters(adap.SelectCommand, parameters);
                                adap.Fill(dataTable);
                            }
                        }
                        else
                        {
                            using (System.Data.SQLite.SQLiteCommand comm = con.CreateCommand())
                            {
                                comm.CommandText = queryToExec;
                                addParameters(comm, parameters);
                                rowsAffected = comm.ExecuteNonQuery();
                            }
                        }
                    }
                    catch (System.Data.SQLite.SQLiteException e)
                    {
                        // The message shows at most the first 200 characters of the statement. For
                        // example, a 350-character query shows characters 0 to 199 followed by
                        // "...". The error is not rethrown, and the caller gets the empty table.
                        var msg = $"Възникна грешка при изпълнението на заявка:\n{queryToExec.Substring(0, Math.Min(200, queryToExec.Length))}...\n\n{e.Message}\n\n{e.InnerException?.ToString()}";
                        System.Windows.Forms.MessageBox.Show(msg, "Грешка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception e)
            {
                var msg = $"Възникна грешка при отварянето на базата данни: {dbFile}\n{e.Message}\n\n{e.InnerException?.ToString()}";
                MessageBox.Show(msg, "Грешка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return dataTable;
        }
        #endregion
    }
}
