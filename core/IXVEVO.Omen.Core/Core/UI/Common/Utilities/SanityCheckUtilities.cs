using System;
using IXVEVO.Omen.Core.UI.Common.ViewModels;

namespace IXVEVO.Omen.Core.UI.Common.Utilities
{
    public static class SanityCheckUtilities
    {
        /// <summary>Shows the check as running while it runs, then calls <paramref name="completed"/>.</summary>
        public static void RunSanityCheck(StartupSanityCheckControlViewModel viewModel, Action completed)
        {
            viewModel.IsChecking = true;
            try
            {
                completed?.Invoke();
            }
            finally
            {
                viewModel.IsChecking = false;
            }
        }
    }
}
