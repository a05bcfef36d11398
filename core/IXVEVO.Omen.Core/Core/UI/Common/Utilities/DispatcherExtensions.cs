using System;
using System.Windows;

namespace IXVEVO.Omen.Core.UI.Common.Utilities
{
    public static class DispatcherExtensions
    {
        /// <summary>Runs the action on the application's UI thread (directly when already there or when there is no application).</summary>
        public static void RunOnApplicationThread(Action action)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                dispatcher.Invoke(action);
            }
        }
    }
}
