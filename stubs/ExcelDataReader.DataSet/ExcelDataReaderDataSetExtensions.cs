// Stand-in for the ExcelDataReader.DataSet library (not served by any registry here).
// It holds only what the program calls: AsDataSet() without a configuration, read through
// the served ExcelDataReader: one DataTable per sheet, named after the sheet, with every
// sheet row (the header row included) as a data row.
using System;
using System.Data;

namespace ExcelDataReader
{
    public static class ExcelDataReaderDataSetExtensions
    {
        public static DataSet AsDataSet(this IExcelDataReader reader)
        {
            DataSet dataSet = new DataSet();
            do
            {
                DataTable table = new DataTable(reader.Name);
                while (reader.Read())
                {
                    while (table.Columns.Count < reader.FieldCount)
                        table.Columns.Add(null, typeof(object));
                    DataRow row = table.NewRow();
                    for (int i = 0; i < reader.FieldCount; i++)
                        row[i] = reader.GetValue(i) ?? DBNull.Value;
                    table.Rows.Add(row);
                }
                dataSet.Tables.Add(table);
            } while (reader.NextResult());
            return dataSet;
        }
    }
}
