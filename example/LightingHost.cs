using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.Common;
using IXVEVO.Omen.Core.Common.Structs;
using IXVEVO.Omen.Core.UI.Common;
using IXVEVO.Omen.Core.UI.Common.Enums;
using IXVEVO.Omen.Core.UI.Common.Events;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using IXVEVO.Omen.DraxLightingModule;
using Prism.Ioc;
using Prism.Regions;

namespace IXVEVO.Example
{
    /// <summary>
    /// The shell's part for the lighting module: the analytics service it resolves, its page opened in
    /// the feature region, the window's close, state, power and session messages passed on, and the
    /// mini feature region shown in a small window while the main window is minimized.
    /// </summary>
    public static class LightingHost
    {
        private const int NOTIFY_FOR_THIS_SESSION = 0;

        [DllImport("wtsapi32.dll")]
        private static extern bool WTSRegisterSessionNotification(IntPtr hWnd, int dwFlags);

        public static void RegisterServices(IContainerRegistry container)
        {
            container.RegisterInstance<IAnalyticsService>(AnalyticsLocator.AnalyticsService);
        }

        public static void Attach(Window window, IRegionManager regionManager)
        {
            var featureRegion = regionManager.Regions[CommonRegionConsts.FeatureRegion];
            var lightingPage = featureRegion.Views.First(v => v.GetType().Assembly == typeof(DraxLightingModule).Assembly);
            var miniHost = new ContentControl();
            var miniWindow = new Window { Title = "Lighting (mini)", Width = 480, Height = 560, Content = miniHost };
            RegionManager.SetRegionName(miniHost, CommonRegionConsts.MiniFeatureRegion);

            // The menu opens a feature page by navigating to it, once the window has loaded; here the
            // lighting page opens then.
            window.Loaded += (sender, e) => regionManager.RequestNavigate(CommonRegionConsts.FeatureRegion, lightingPage.GetType().Name);
            // The shell tells the pages its first appearance, the main window (the chassis static page then shows its regular view).
            ShellAppearanceChangedEvent.Instance.Publish(ShellAppearanceEnum.Main);
            window.SourceInitialized += (sender, e) =>
            {
                var handle = new WindowInteropHelper(window).Handle;
                HwndSource.FromHwnd(handle).AddHook(OmenHwndSourceHook.Instance.WndProc);
                WTSRegisterSessionNotification(handle, NOTIFY_FOR_THIS_SESSION);
            };
            window.Closing += (sender, e) =>
                e.Cancel = WindowEventAwarePages(regionManager).Select(page => page.IsBlockWindowClose(new OmenWindowCloseArgs())).ToList().Contains(true);
            // Closing the mini window hides it, so the next minimize can show it again; it closes
            // with the main window.
            bool mainWindowClosed = false;
            miniWindow.Closing += (sender, e) =>
            {
                if (!mainWindowClosed)
                {
                    e.Cancel = true;
                    miniWindow.Hide();
                }
            };
            window.Closed += (sender, e) =>
            {
                mainWindowClosed = true;
                miniWindow.Close();
            };
            window.StateChanged += (sender, e) =>
            {
                WindowEventAwarePages(regionManager).ToList().ForEach(page => page.WindowStateChange(window.WindowState));
                bool minimized = window.WindowState == WindowState.Minimized;
                ShellAppearanceChangedEvent.Instance.Publish(minimized ? ShellAppearanceEnum.Mini : ShellAppearanceEnum.Main);
                if (minimized)
                {
                    miniWindow.Show();
                }
                else
                {
                    miniWindow.Hide();
                    // Back in the main window: the feature region shows its page again.
                    featureRegion.Activate(featureRegion.ActiveViews.First());
                }
            };
        }

        private static IEnumerable<IOmenWindowEventAware> WindowEventAwarePages(IRegionManager regionManager) =>
            regionManager.Regions[CommonRegionConsts.FeatureRegion].Views
                .Select(view => (view as FrameworkElement)?.DataContext)
                .OfType<IOmenWindowEventAware>();
    }
}
