/*
 * Contract that receives a DataTable, a starting row index and a string array.
 */
using System.Data;

namespace ZalteNor.interfaces
{
    public interface IExcelProps
    {
        void setExcelProps(DataTable dt, int startRow, string[] retArr);
    }
}
