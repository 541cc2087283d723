/*
 * Tests of DatabaseHandler and of the ID validators. Each database test builds its handlers inside
 * a TempWorkDir block and checks them only through the handler's own query and lookup methods. The
 * database tests cover the tables and seeded reference data, settings kept per firm and number,
 * and current data and stored files kept per firm, period and file type. They also check that
 * licence lines are refused. The theories check EIK and EGN check digits and the type prefix
 * Util.setTypeToContragentID puts on a contragent ID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using BG.SAFT.Schema.XSD;
using Xunit;
using ZalteNor.auxl;

namespace ZalteNor.Tests
{
    public class DataTests
    {
        /// <summary>
        /// Reads the single COUNT(*) row through its alias cnt; the table name is pasted into the
        /// SQL text, so only the fixed names used here go in.
        /// </summary>
        static int Count(DatabaseHandler db, string table) =>
            int.Parse(db.query($"SELECT COUNT(*) AS cnt FROM {table}").Rows[0]["cnt"].ToString());

        /// <summary>
        /// Items pairs with ItemsElementName by position, so MonthFile("4") has PeriodStart 4 and
        /// PeriodEnd 4 of 2026, which getOldPeriods shows as "01.04.2026 - 30.04.2026";
        /// HeaderComment "M" marks it as a monthly file.
        /// </summary>
        static AuditFile MonthFile(string month) => new AuditFile
        {
            Header = new AuditFileHeader
            {
                HeaderComment = "M",
                SelectionCriteria = new SelectionCriteriaStructure
                {
                    ItemsElementName = new[] { ItemsChoiceType1.PeriodStart, ItemsChoiceType1.PeriodStartYear, ItemsChoiceType1.PeriodEnd, ItemsChoiceType1.PeriodEndYear },
                    Items = new object[] { month, "2026", month, "2026" }
                }
            }
        };

        [Fact]
        public void NewDatabaseCreatesTablesAndFillsReferenceTablesOnce()
        {
            using (new TempWorkDir())
            {
                var db = new DatabaseHandler();
                // The table name is the assertion's message, so a failure names the missing table.
                foreach (var t in new[] { "Log", "Firms", "DataXML", "CurrentData", "NomAccNRA", "NomAccClient", "NomContragents", "NomProducts",
                                          "NomTaxes", "NomUom", "NomDocuments", "NomCurrency", "NomPaymentMethod", "Settings", "NomTARIC" })
                    Assert.True(db.tableExists(t), t);

                db = new DatabaseHandler(); // a second start must not seed again
                // These counts hold only if the second handler found the reference data already
                // there and added none; seeding twice would double them.
                Assert.Equal(new[] { 360, 9, 169, 17, 45 },
                    new[] { Count(db, "NomAccNRA"), Count(db, "NomPaymentMethod"), Count(db, "NomTaxes"), Count(db, "NomDocuments"), Count(db, "NomTARIC") });
                Assert.True(db.isTaxCodeExists("100211"));
                // "100" is the start of "100211" yet is not found, so the lookup matches whole
                // codes only.
                Assert.False(db.isTaxCodeExists("100"));
                Assert.True(db.isTaricCodeExists("22021000"));
                Assert.False(db.isTaricCodeExists("00000000"));
            }
        }

        [Fact]
        public void SettingsCurrentDataAndStoredFilesRoundTrip()
        {
            using (new TempWorkDir())
            {
                var db = new DatabaseHandler();
                // setSetting takes the firm first and the setting number second, while
                // getOneSetting takes the number first and the firm second, as the calls here pair
                // them.
                db.setSetting(1, 2, "d", "old");
                db.setSetting(1, 2, "d", "new");
                Assert.Equal("new", db.getOneSetting(2, 1));
                // Writing the same firm and number twice leaves one row, holding the last value.
                Assert.Single(db.getAllSettings(1).Rows);
                // A firm with no settings gets an empty string, not null.
                Assert.Equal("", db.getOneSetting(2, 7));

                Assert.Null(db.getCurrentData(1, "m"));
                // With HeaderComment set to "D" the file is read back with type "d", while the "M"
                // files are read with "m".
                var onDemand = MonthFile("9");
                onDemand.Header.HeaderComment = "D";
                db.insertCurrentData(onDemand, 1); // stored first, yet read only as on-demand
                db.insertCurrentData(MonthFile("1"), 1);
                db.insertCurrentData(MonthFile("2"), 1); // one row per firm and type
                // Two rows remain: the "D" file, and the later of the two monthly files, which
                // replaced the earlier one.
                Assert.Equal(2, Count(db, "CurrentData"));
                Assert.Contains("<PeriodStart>2</PeriodStart>", db.getCurrentData(1, "m"));
                Assert.Contains("<PeriodStart>9</PeriodStart>", db.getCurrentData(1, "d"));

                db.insertDataXML(MonthFile("3"), 1);
                db.insertDataXML(MonthFile("3"), 2);
                db.insertDataXML(MonthFile("3"), 2); // same firm, period and type replaces
                db.insertDataXML(MonthFile("4"), 2);
                // Firm 2 ends with its March row (the second write replaced the first) and its
                // April row, in that order; firm 1's March row is not listed.
                var periods = db.getOldPeriods(2);
                Assert.Equal(2, periods.Rows.Count);
                Assert.Equal("01.04.2026 - 30.04.2026", periods.Rows[1]["period"]);
                // A period row's id is the key getDataByID takes to return the stored xml.
                var xml = db.getDataByID(int.Parse(periods.Rows[1]["id"].ToString())).Rows[0]["xml"].ToString();
                Assert.Contains("<PeriodStart>4</PeriodStart>", xml);

                // With DateTime start and end dates instead of month numbers, the stored period is
                // written from those dates in dd.MM.yyyy form.
                var annual = new AuditFile { Header = new AuditFileHeader { HeaderComment = "A", SelectionCriteria = new SelectionCriteriaStructure {
                    ItemsElementName = new[] { ItemsChoiceType1.SelectionStartDate, ItemsChoiceType1.SelectionEndDate },
                    Items = new object[] { new DateTime(2025, 1, 1), new DateTime(2025, 12, 31) } } } };
                db.insertDataXML(annual, 3);
                Assert.Equal("01.01.2025 - 31.12.2025", db.getOldPeriods(3).Rows[0]["period"]);
            }
        }

        [Fact]
        public void LicenceLinesAreRefused()
        {
            using (new TempWorkDir())
            {
                var db = new DatabaseHandler();
                // InvalidOperationException is what Crypt.Decrypt throws in this build, and
                // nothing of the refused line is kept afterwards.
                Assert.Throws<InvalidOperationException>(() => db.insertLicense(new List<string> { "Firm/123" }));
                Assert.False(db.isFirmExists("Firm/123"));
                // getFirmID gives -1 for a name and number pair that isn't stored.
                Assert.Equal(-1, db.getFirmID("Firm", "123"));
            }
        }

        /// <summary>
        /// Nine-digit and thirteen-digit EIKs pass only with right check digits; a thirteen-digit
        /// one also needs a valid nine-digit start, and other lengths fail.
        /// </summary>
        [Theory]
        [InlineData("123456786", true)]
        [InlineData("131000009", true)]      // remainder 10: second weights
        [InlineData("123456787", false)]
        [InlineData("1234567860001", true)]
        [InlineData("1234567860306", true)]  // remainder 10 in the 13-digit part
        [InlineData("1234567860002", false)]
        [InlineData("1234567870001", false)] // bad 9-digit part
        [InlineData("12345678", false)]
        public void EikCheckDigits(string eik, bool valid) => Assert.Equal(valid, new EIK(eik).IsValid());

        /// <summary>
        /// Both the check digit and the birth date held in the first six digits must be right.
        /// </summary>
        [Theory]
        [InlineData("8801011235", true)]
        [InlineData("0451010004", true)]     // born 2004: month + 40
        [InlineData("8801011236", false)]
        [InlineData("8502291232", false)]    // 29.02.1985 does not exist
        public void EgnCheckDigitAndDate(string egn, bool valid) => Assert.Equal(valid, new EGN(egn).IsValid());

        /// <summary>
        /// BG, spaces and dashes are dropped, EL and GR are kept, and a long number keeps only its
        /// last 13 characters: 99999999912345678 keeps 9999912345678 and gets 15 in front. The
        /// prefix depends on the digits, not only the length: 999999999 gets 15, 123456786 gets 10,
        /// and 123456787 gets none.
        /// </summary>
        [Theory]
        [InlineData("99999999912345678", "159999912345678")]
        [InlineData("999999999", "15999999999")]     // shorter than the 13 kept
        [InlineData("BG 123-456-789", "10123456789")]
        [InlineData("123456786", "10123456786")]
        [InlineData("EL123456789", "11EL123456789")]
        [InlineData("GR123456789", "12GR123456789")]
        [InlineData("8801011235", "138801011235")]
        [InlineData("1234567893", "131234567893")]   // LNCh
        [InlineData("307000000", "16307000000")]
        [InlineData("123456787", "123456787")]
        [InlineData("12-34", "1234")]
        public void ContragentIdGetsTypePrefix(string id, string expected) => Assert.Equal(expected, Util.setTypeToContragentID(id));
    }
}
