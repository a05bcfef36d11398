using System;
using System.Windows.Input;

namespace IXVEVO.Omen.Core.UI.Common.Models
{
    /// <summary>
    /// Shows the wait cursor until disposed, then the cursor shown before.
    /// </summary>
    public class WaitCursor : IDisposable
    {
        private readonly Cursor _previous;

        public WaitCursor()
        {
            _previous = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
        }

        public void Dispose()
        {
            Mouse.OverrideCursor = _previous;
        }
    }
}
