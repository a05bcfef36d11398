using System.Windows;
using IXVEVO.Omen.Core.Common.Structs;

namespace IXVEVO.Omen.Core.UI.Common.ViewModels
{
    /// <summary>
    /// A page's view model that the shell tells when its window is about to close (the page may keep it
    /// open) or changes state.
    /// </summary>
    public interface IOmenWindowEventAware
    {
        bool IsBlockWindowClose(OmenWindowCloseArgs args);

        void WindowStateChange(WindowState state);
    }
}
