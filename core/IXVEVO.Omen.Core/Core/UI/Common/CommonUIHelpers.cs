using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using CommonServiceLocator;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.Common.Extensions;
using IXVEVO.Omen.Core.UI.Common.Events;
using Prism.Commands;
using Prism.Regions;

namespace IXVEVO.Omen.Core.UI.Common
{
    /// <summary>
    /// UI helpers shared by the hub's modules: navigation to a view, the menu's expand request,
    /// visual-tree lookup and the start of an installed store app.
    /// </summary>
    public class CommonUIHelpers
    {
        public static CommonUIHelpers Instance { get; } = new CommonUIHelpers();

        /// <summary>Screen-view names of the modules, by view name, for analytics.</summary>
        public Dictionary<string, string> _modulesAnalyticsScreenView = new Dictionary<string, string>();

        private CommonUIHelpers()
        {
            NavigateToCommand = new DelegateCommand<string>(data =>
            {
                if (Uri.IsWellFormedUriString(data, UriKind.Absolute))
                {
                    try
                    {
                        Process.Start(new ProcessStartInfo(data) { UseShellExecute = true });
                    }
                    catch (Exception ex)
                    {
                        this.LogInfo("Start " + data + " " + ex.Message);
                    }
                    return;
                }
                ServiceLocator.Current.GetInstance<IRegionManager>().RequestNavigate(CommonRegionConsts.FeatureRegion, GetModuleNameFromData(data));
            });
            ExpandMenuCommand = new DelegateCommand<string>(data =>
            {
                if (!data.EndsWith(CommonUIConsts.NoNavigate))
                {
                    NavigateToCommand.Execute(data);
                }
                Mediator.EventAggregator.GetEvent<ExpandTopLevelMenuEvent>().Publish(GetModuleNameFromData(data));
            });
        }

        /// <summary>Shows the view named by the data in the feature region; a URL opens in the browser.</summary>
        public DelegateCommand<string> NavigateToCommand { get; }

        /// <summary>
        /// The command of an entry with no sub-menu, run with its data and a suffix (e.g.
        /// "GameLauncherControl_FromMenu"): shows the view it names unless the suffix is NoNavigate,
        /// then opens the menu drawer of the entry of that view.
        /// </summary>
        public DelegateCommand<string> ExpandMenuCommand { get; }

        /// <summary>Set by a page that must not be left now (e.g. unsaved changes).</summary>
        public bool BlockNavigation { get; set; }

        /// <summary>
        /// True when the page shown in the region refuses to be left; the command is what the page
        /// may run again once it lets the user go.
        /// </summary>
        public bool IsBlockModuleNavigate(string regionName, ICommand retryCommand, string moduleName)
        {
            return BlockNavigation;
        }

        /// <summary>
        /// The view name in a menu data string: tagged data ("[INSTALL]…", "[LAUNCH]…") is kept whole,
        /// otherwise what stands before a '?' (parameters) or '_' (a suffix such as NoNavigate).
        /// </summary>
        public static string GetModuleNameFromData(string data)
        {
            if (string.IsNullOrEmpty(data) || data.StartsWith("["))
            {
                return data ?? string.Empty;
            }
            var end = data.IndexOfAny(new[] { '?', '_' });
            return end < 0 ? data : data.Substring(0, end);
        }

        public static T FindVisualChild<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
            {
                return null;
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T found)
                {
                    return found;
                }
                var descendant = FindVisualChild<T>(child);
                if (descendant != null)
                {
                    return descendant;
                }
            }
            return null;
        }

        /// <summary>
        /// Starts the installed store app of this package family; false when it can't be started.
        /// </summary>
        public static Task<bool> StartExternalAppAsync(string packageFamilyName, string publisherId, string appName, string source)
        {
            return Task.Run(() =>
            {
                try
                {
                    Process.Start(new ProcessStartInfo($"shell:AppsFolder\\{packageFamilyName}!App") { UseShellExecute = true });
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            });
        }
    }
}
