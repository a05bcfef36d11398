/*
 * Groups one top-level menu item with its second-level, third-level and promotional lists, the
 * feature it belongs to and a dock position that starts at top. The two toggle properties decide
 * what clicking the top-level entry runs. They take the first second-level item's command and data
 * when that list has entries, otherwise the top-level item's own.
 */
using System.Collections.ObjectModel;
using Prism.Commands;
using Prism.Mvvm;
using System.Windows.Controls;
using IXVEVO.Omen.Core.Common.CloudService;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.Utilities.Enums;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models
{
    public class MultilevelMenuItem : BindableBase
    {
        private FeatureServices _feature;
        private Dock _menuDock = Dock.Top;

        public FeatureServices Feature
        {
            get => _feature;
            set => SetProperty(ref _feature, value);
        }

        public Dock MenuDock
        {
            get => _menuDock;
            set => SetProperty(ref _menuDock, value);
        }

        public IMenuItem TopLevelMenuItem { get; set; }

        public ObservableCollection<IMenuItem> SecondLevelMenuCollection { get; set; }

        public ObservableCollection<IMenuItem> ThirdLevelMenuCollection { get; set; }

        public ObservableCollection<IMenuItem> PromotionalCollection { get; set; }

        public DelegateCommand<string> TopLevelToggleCommand
        {
            get =>
                // When there are less than one entries in the drawer, show the case where we directly display the command
                // We can find this happening for optional services that have one button and some promotional messages
                // with LearnMoreDrawer
                SecondLevelMenuCollection?.Count > 0 ? SecondLevelMenuCollection[0].MenuCommand : TopLevelMenuItem.MenuCommand;
        }

        public string TopLevelToggleCommandParameter
        {
            get
            {
                // A null or empty list falls back to the top-level data, so TopLevelMenuItem must
                // be set in that case. A single entry whose data contains "[UNINSTALL]" also
                // yields the top-level data, while the command above still comes from that entry;
                // a null MenuData there would throw in Contains.
                if (SecondLevelMenuCollection != null)
                {
                    if (SecondLevelMenuCollection.Count == 1 && SecondLevelMenuCollection[0].MenuData.Contains("[UNINSTALL]"))
                    {
                        return TopLevelMenuItem.MenuData;
                    }
                    return SecondLevelMenuCollection?.Count > 0 ? SecondLevelMenuCollection[0].MenuData : TopLevelMenuItem.MenuData;
                }
                return TopLevelMenuItem.MenuData;
            }
        }
    }
}
