using Prism.Commands;
using System;
using System.Windows;
using IXVEVO.Omen.Core.Common.CloudService;
using IXVEVO.Omen.Core.UI.Common.Enums;
using IXVEVO.Omen.Core.UI.Common.Models;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models
{
    /// <summary>
    /// Properties with a backing field notify the view when they change; the plain auto-properties
    /// do not.
    /// </summary>
    public class FirstLevelMenuItem : MenuItem
    {
        /// <summary>
        /// Highlight visibility state
        /// </summary>
        private Visibility _highlightVisibility = Visibility.Hidden;

        /// <summary>
        /// ChevronHighlight visibility state
        /// </summary>
        private Visibility _isChevronHighlightEnabled = Visibility.Hidden;

        /// <summary>
        /// Command send to event aggregator to notify
        /// top level menu change firing event.
        /// </summary>
        public DelegateCommand<string[]> TopLevelMenuCommand { get; set; }

        /// <summary>
        /// GA Data of the top level menu
        /// </summary>
        public string MenuGaData { get; set; }

        /// <summary>
        /// Determine if this item is a new function and should show ribbon,type => bool
        /// </summary>
        public bool IsMenuBeta { get; set; }

        /// <summary>
        /// Type of this menu item, type => FLM
        /// </summary>
        private MenuType _menuType;

        public MenuType MenuType
        {
            get => _menuType;
            // SetProperty raises a change notice only when the value differs, so bindings refresh
            // just on a real change.
            set => SetProperty(ref _menuType, value);
        }

        public Visibility HighlightVisibility
        {
            get => _highlightVisibility;
            set => SetProperty(ref _highlightVisibility, value);
        }

        /// <summary>
        /// Despite the name this holds a Visibility rather than a bool, and it starts Hidden like
        /// the main highlight.
        /// </summary>
        public Visibility IsChevronHighlightEnabled
        {
            get => _isChevronHighlightEnabled;
            set => SetProperty(ref _isChevronHighlightEnabled, value);
        }

        /// <summary>
        /// Null means the item has no optional service to recommend; only set it for items that
        /// carry one.
        /// </summary>
        public OptionalService OptionalServiceInfo { get; set; } = null;

        /// <summary>
        /// Null means the item has no peripheral recommendation, the same rule as the optional
        /// service above.
        /// </summary>
        public PeripheralRecomendation PeripheralRecomendationInfo { get; set; } = null;

        /// <summary>
        /// Homepage icons on hover
        /// </summary>
        private string _homeImageHover;
        public string HomeImageHover 
        { 
            get => _homeImageHover;
            set => SetProperty(ref _homeImageHover, value); 
        }
    }
}
