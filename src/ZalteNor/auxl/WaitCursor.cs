/*
 * Switches to the wait cursor on construction and puts back the cursor found at that moment on
 * Dispose, so a using block restores it even when the work inside throws.
 */
using System;
using System.Windows.Forms;

namespace ZalteNor.auxl
{
    /// <summary>
    /// Shows the wait cursor until Dispose.
    /// </summary>
    public class WaitCursor : IDisposable
    {
        private readonly Cursor previous;

        public WaitCursor()
        {
            previous = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = previous;
        }
    }
}
