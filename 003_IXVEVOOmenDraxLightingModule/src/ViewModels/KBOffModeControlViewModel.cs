/*
 * Backs the keyboard lighting "off" view. Each navigation to the view turns the keys off, unless
 * the model reports that lighting is controlled by another source. It then enables Apply and
 * Discard only when the model's current mode is not already Off. Apply commits Off mode through
 * the lighting model and publishes follow-up events. Discard only publishes an Off lighting event.
 */
using IXVEVO.Omen.Core.Common;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Core.UI.Common.Events;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Events;
using IXVEVO.Omen.DraxLightingModule.Models;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using System.Windows;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
    public class KBOffModeControlViewModel : BindableBase, INavigationAware
    {
        private IKBLightingDraxModel _lightingModel;
        private KBLightingMenuItem _applyButton;
        private KBLightingMenuItem _discardButton;
        private Style _kbBackgroundImageStyle;
        private DelegateCommand<string> _applyCommand;
        private DelegateCommand<string> _discardCommand;

        public KBLightingMenuItem ApplyButton
        {
            get => _applyButton;
            set => SetProperty(ref _applyButton, value);
        }

        public KBLightingMenuItem DiscardButton
        {
            get => _discardButton;
            set => SetProperty(ref _discardButton, value);
        }

        public Style KbBackgroundImageStyle
        {
            get => _kbBackgroundImageStyle;
            set => SetProperty(ref _kbBackgroundImageStyle, value);
        }

        /// <summary>
        /// Each command is created on first read and cached, so every later read returns the same
        /// instance.
        /// </summary>
        public DelegateCommand<string> ApplyCommand => _applyCommand ?? (_applyCommand = new DelegateCommand<string>(OnApplyClick));
        public DelegateCommand<string> DiscardCommand => _discardCommand ?? (_discardCommand = new DelegateCommand<string>(OnDiscardClick));

        /// <summary>
        /// Both buttons are disabled before SetMode, which leaves the same state OnNavigatedTo sets
        /// once KeyboardMode is Off.
        /// </summary>
        public void OnApplyClick(string obj)
        {
            ApplyButton.MenuEnabled = false;
            DiscardButton.MenuEnabled = false;
            _lightingModel.SetMode(KeyboardMode.Off);
            OmenPubSubEventBase<AppRatingConditionMetEvent, AppRatingConditionType>.Instance.Publish(AppRatingConditionType.LightingOff);
            // The profile-saved event is skipped when the device type is Starmade; the rating
            // event is published for every device.
            if (DeviceModel.Instance.GetDevice() != Core.Model.Device.Models.DeviceEnums.DeviceType.Starmade)
            {
                OmenPubSubEventBase<ProfileSettingsSavedEvent>.Instance.Publish();
            }
        }

        private void OnDiscardClick(string obj)
        {
            // Discard does not touch the lighting model here; it only publishes Off on the
            // lighting event.
            OmenPubSubEventBase<DraxLightingEvents<KeyboardMode>, KeyboardMode>.Instance.Publish(KeyboardMode.Off);
        }

        private KBLightingMenuItem GetApplyButton()
        {
            return new KBLightingMenuItem()
            {
                MenuCommand = ApplyCommand,
                MenuVisibility = true,
                MenuEnabled = true
            };
        }

        /// <summary>
        /// Discard starts disabled while Apply starts enabled; OnNavigatedTo overwrites both flags
        /// on every navigation.
        /// </summary>
        public KBLightingMenuItem GetDiscardButton()
        {
            return new KBLightingMenuItem()
            {
                MenuCommand = DiscardCommand,
                MenuVisibility = true,
                MenuEnabled = false
            };
        }

        /// <summary>
        /// This is the handler the model constructor subscribes; it is empty here, so subclasses
        /// must override it to react to view switches.
        /// </summary>
        protected virtual void OnLightingModuleNavigateChange(DraxSwitchViews switchViews)
        {
        }


        public KBOffModeControlViewModel()
        {
        }


        public KBOffModeControlViewModel(IKBLightingDraxModel lightingModel)
        {
            _lightingModel = lightingModel;
            KbBackgroundImageStyle = GetKbBackgroundImageStyle();
            ApplyButton = GetApplyButton();
            DiscardButton = GetDiscardButton();
            OmenPubSubEventBase<DraxLightingEvents<DraxSwitchViews>, DraxSwitchViews>.Instance.Subscribe(OnLightingModuleNavigateChange);
        }


        #region INavigationAware

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // When lighting is controlled elsewhere, the keys are left untouched, but the button
            // state below is still set from KeyboardMode.
            if (!(_lightingModel.IsLightingControlledByOther))
            {
                _lightingModel.SetKeyOff();
            }

            // For example, if the mode is already Off there is nothing to apply, so both buttons
            // are disabled; any other mode enables both.
            if (_lightingModel.KeyboardMode == KeyboardMode.Off)
            {
                ApplyButton.MenuEnabled = false;
                DiscardButton.MenuEnabled = false;
            }
            else
            {
                ApplyButton.MenuEnabled = true;
                DiscardButton.MenuEnabled = true;
            }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets the region reuse this instance for every navigation, so
            // OnNavigatedTo runs again on the existing buttons.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        #endregion
        /// <summary>
        /// A subclass can override this to supply another style; the `as` cast yields null if the
        /// resource entry is not a Style.
        /// </summary>
        protected virtual Style GetKbBackgroundImageStyle()
        {
            string key = "StarmadeOffKbBgImageStyle";
            return KbLightingConst.ResourceDictionary[key] as Style;
        }
    }
}
