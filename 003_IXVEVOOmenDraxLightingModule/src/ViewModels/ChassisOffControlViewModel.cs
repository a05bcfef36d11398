/*
 * Backs the view shown for the Off chassis lighting mode, which offers Discard and Apply buttons.
 * Arriving on the view sets the LedPreview sub-model's mode to Off. Both buttons are enabled only
 * while that preview mode differs from the UserStore mode. Clicks go through one shared command
 * keyed by the button's MenuData, which calls the matching model method, and Apply then recomputes
 * the enabled state. Shell appearance changes are mirrored into the Appearance property.
 */
using System.Collections.ObjectModel;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.UI.Common.Enums;
using IXVEVO.Omen.Core.UI.Common.Events;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Models;
using IXVEVO.Omen.DraxLightingModule.Properties;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
    public class ChassisOffControlViewModel : BindableBase, INavigationAware, IShellChangeAware
    {
        private DelegateCommand<string> _commonButtonsClickCommand;
        private readonly IChassisLightingDraxControlModel _model;
        private readonly IRegionManager _regionManager;
        private ObservableCollection<IMenuItem> _commonButtonCollection;
        public ObservableCollection<IMenuItem> CommonButtonCollection
        {
            get
            {
                return _commonButtonCollection;
            }
            set
            {
                SetProperty(ref _commonButtonCollection, value);
            }
        }

        /// <summary>
        /// Created on first access and shared by both buttons.
        /// </summary>
        private DelegateCommand<string> CommonButtonsClickCommand => _commonButtonsClickCommand ?? (_commonButtonsClickCommand = new DelegateCommand<string>(CommonButtonsClickCommandExecute));

        /// <summary>
        /// obj is the clicked button's MenuData; strings other than the Discard and Apply names are
        /// ignored. Only the Apply branch refreshes the button states here.
        /// </summary>
        private void CommonButtonsClickCommandExecute(string obj)
        {
            if (obj == KeyboardLightingConsts.CommonButtonActions.Discard.ToString())
            {
                _model.ChassisLightingDiscardChanges();
            }
            else if (obj == KeyboardLightingConsts.CommonButtonActions.Apply.ToString())
            {
                _model.ChassisApplyInOffMode();
                UpdateCommonButtonsEnableStatus();
            }
        }

        /// <summary>
        /// Both buttons get the same flag, which is true when the LedPreview and UserStore modes
        /// differ. Example: preview Off with UserStore Static gives true, while both Off gives
        /// false. DiscardButton and ApplyButton must already be set, which the constructor does.
        /// </summary>
        private void UpdateCommonButtonsEnableStatus()
        {
            var discardButton = DiscardButton;
            var applyButton = ApplyButton;
            var discardEnable = _model.ChassisSubModel[ChassisSubModel.LedPreview].LightingMode == _model.ChassisSubModel[ChassisSubModel.UserStore].LightingMode ? false : true;
            applyButton.MenuEnabled = discardEnable;
            discardButton.MenuEnabled = discardEnable;
        }

        public IMenuItem DiscardButton { get; set; }

        public IMenuItem ApplyButton { get; set; }


        public ChassisOffControlViewModel(IChassisLightingDraxControlModel model, IRegionManager regionManager)
        {
            _model = model;
            _regionManager = regionManager;
            // Both buttons start disabled until OnNavigatedTo computes their state. Their order
            // fixes the indices used just below.
            CommonButtonCollection = new ObservableCollection<IMenuItem>()
            {
                new MenuItem()
                {
                    MenuName = Resources.Text_DiscardChanges,
                    MenuCommand = CommonButtonsClickCommand,
                    MenuData = KeyboardLightingConsts.CommonButtonActions.Discard.ToString(),
                    MenuVisibility = true,
                    MenuEnabled = false,
                    MenuImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/MiniCommonButtons/Discard.png",
                },
                new MenuItem()
                {
                    MenuName = Resources.Text_Apply,
                    MenuCommand = CommonButtonsClickCommand,
                    MenuData = KeyboardLightingConsts.CommonButtonActions.Apply.ToString(),
                    MenuVisibility = true,
                    MenuEnabled = false,
                    MenuImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/MiniCommonButtons/Apply.png",
                },
            };
            // Index 0 is Discard and index 1 is Apply, matching the initializer's order.
            DiscardButton = CommonButtonCollection[0];
            ApplyButton = CommonButtonCollection[1];
            OmenPubSubEventBase<ShellAppearanceChangedEvent, ShellAppearanceEnum>.Instance.Subscribe(OnShellChange);
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Writing Off into LedPreview first makes the update compare Off against the saved
            // UserStore mode.
            _model.ChassisSubModel[ChassisSubModel.LedPreview].LightingMode = ChassisLightingMode.Off;
            UpdateCommonButtonsEnableStatus();
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Always true, so every navigation reuses the same instance.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        private ShellAppearanceEnum _appearance;
        public ShellAppearanceEnum Appearance
        {
            get { return _appearance; }
            set { SetProperty(ref _appearance, value); }
        }

        /// <summary>
        /// Stores the appearance and raises change notification through the Appearance setter.
        /// </summary>
        public void OnShellChange(ShellAppearanceEnum args)
        {
            Appearance = args;
        }
    }
}
