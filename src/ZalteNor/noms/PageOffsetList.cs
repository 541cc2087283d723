using System.Collections.Generic;

namespace ZalteNor.noms
{
    /// <summary>
    /// The pages behind a nomenclature window's BindingNavigator: the row offsets 0, pageSize,
    /// 2 * pageSize, ... below totalRecords, one item per page; no rows give no page.
    /// </summary>
    public class PageOffsetList : List<int>
    {
        public PageOffsetList(int totalRecords, int pageSize)
        {
            for (int offset = 0; offset < totalRecords; offset += pageSize)
                Add(offset);
        }
    }
}
