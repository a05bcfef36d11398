/*
 * Hosts the Dojo keyboard lighting panels and names the Dojo Static, Animation and Off controls
 * that the base class navigates to. It builds three mode buttons that share one group name. A mode
 * click sets the model's mode and publishes StaticPanel and EFFECT_ANIMATION before the base
 * handling runs. Reset deletes all user settings, re-clicks the current mode and then publishes
 * the shared keyboard-lighting event, on which the Dojo static and animation panels clear their
 * cached data. On ModuleNavigateTo and ModuleNavigateFrom, the current mode is clicked again.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.UI.Common.Events;
using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Events;
using IXVEVO.Omen.DraxLightingModule.Models;
using IXVEVO.Omen.DraxLightingModule.Views;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.DraxLightingModule.Properties;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
    public class DojoKBLightingControlViewModel : KBLightingControlViewModel
    {
        /// <summary>
        /// View names the base class uses when navigating to each mode's control. They replace the
        /// base names with the Dojo controls.
        /// </summary>
        protected override string KBStaticModeControlName { get; } = nameof(DojoKBStaticModeControl);
        protected override string KBAnimationModeControlName { get; } = nameof(DojoKBAnimationModeControl);
        protected override string KBOffModeControlName { get; } = nameof(DojoKBOffModeControl);

        public DelegateCommand<string> ResetToDefaultCommand => _resetToDefaultCommand ??
            (_resetToDefaultCommand = new DelegateCommand<string>(OnResetToDefault));

        private DelegateCommand<string> _resetToDefaultCommand;

        public DojoKBLightingControlViewModel(IKBLightingDraxModel lightingModel, IRegionManager regionManager)
            : base(lightingModel, regionManager)
        { }

        /// <summary>
        /// Each MenuData is a KeyboardMode name, which KBModeMenuClick parses back into the enum.
        /// FindResource throws if one of the icon resources is missing.
        /// </summary>
        protected override ObservableCollection<IMenuItem> GetModeMenuCollection()
        {
            var menuItems = new ObservableCollection<IMenuItem>
            {
                new MenuItem()
                {
                    MenuName = Resources.Text_StaticCapital,
                    MenuCommand = ModeMenuClickCommand,
                    MenuData = KeyboardMode.Static.ToString(),
                    MenuStyle = Application.Current.Resources["IconMenuStyle"] as Style,
                    MenuGroupName = "DojoKBMode",
                    MenuImage = (Application.Current.FindResource("ChassisModeIcon_static_inactive") as ImageSource).ToString(),
                    MenuImagePressed = (Application.Current.FindResource("ChassisModeIcon_static_active") as ImageSource).ToString(),
                    MenuEnabled = true,
                    MenuVisibility = true,
                    MenuAutomationId = "LightingStaticButton"
                },

                 new MenuItem()
                {
                    MenuName = Resources.Text_AnimationCapital,
                    MenuCommand = ModeMenuClickCommand,
                    MenuData = KeyboardMode.Animation.ToString(),
                    MenuStyle = Application.Current.Resources["IconMenuStyle"] as Style,
                    MenuGroupName = "DojoKBMode",
                    MenuImage = (Application.Current.FindResource("ChassisModeIcon_animation_inactive") as ImageSource).ToString(),
                    MenuImagePressed = (Application.Current.FindResource("ChassisModeIcon_animation_active") as ImageSource).ToString(),
                    MenuEnabled = true,
                    MenuVisibility = true,
                    MenuAutomationId = "LightingAnimationButton"
                },

                 new MenuItem()
                {
                    MenuName = Resources.Text_OffCapital,
                    MenuCommand = ModeMenuClickCommand,
                    MenuData = KeyboardMode.Off.ToString(),
                    MenuStyle = Application.Current.Resources["IconMenuStyle"] as Style,
                    MenuGroupName = "DojoKBMode",
                    MenuImage = (Application.Current.FindResource("ChassisModeIcon_off_inactive") as ImageSource).ToString(),
                    MenuImagePressed = (Application.Current.FindResource("ChassisModeIcon_off_active") as ImageSource).ToString(),
                    MenuEnabled = true,
                    MenuVisibility = true,
                    MenuAutomationId = "LightingOffButton"
                }
            };
            return menuItems;
        }

        protected override void KBModeMenuClick(string obj, bool refreshToCurrentEdit = false)
        {
            // Enum.Parse throws if obj is not a KeyboardMode name. Only the three MenuData values
            // and the model's own mode string are passed here.
            var modeEnum = (KeyboardMode)Enum.Parse(typeof(KeyboardMode), obj);
            // The model's mode is set before the panels are notified, so they load data for the
            // new mode.
            _lightingModel.SetMode(modeEnum);
            // Both pages load their data before either is first shown, so a reset finds it loaded.
            DraxLightingEvents<DraxSwitchViews>.Instance.Publish(DraxSwitchViews.StaticPanel);
            DraxLightingEvents<DraxSwitchViews>.Instance.Publish(DraxSwitchViews.EFFECT_ANIMATION);
            // The base handling runs last, after both panels have been told to load.
            base.KBModeMenuClick(obj, refreshToCurrentEdit);
        }

        private void OnResetToDefault(string obj)
        {
            (_lightingModel as DojoKbLightingModel).DeleteAllUserSetting();
            string refreshMode = _lightingModel.KeyboardMode.ToString();
            // Re-clicks the current mode so the panels reload after the stored settings are
            // deleted.
            KBModeMenuClick(refreshMode);
            // Published after the reload. The Dojo static and animation panels clear their cached
            // lists when it arrives.
            OmenPubSubEventBase<KBLightingEvents<KbCommonEventObject>, KbCommonEventObject>.Instance.Publish(new KbCommonEventObject());
        }

        protected override void OnDraxLightingModuleNavigateChange(DraxSwitchViews switchViews)
        {
            // The mode is read before the switch, so both cases refresh to the same current mode.
            string refreshMode = _lightingModel.KeyboardMode.ToString();

            // Both handled cases re-click the current mode. Other view values do nothing.
            switch (switchViews)
            {
                case DraxSwitchViews.ModuleNavigateTo:
                    KBModeMenuClick(refreshMode);
                    break;

                // when leave the tab
                case DraxSwitchViews.ModuleNavigateFrom:
                    KBModeMenuClick(refreshMode); //Keep current mode but not Edit m  ode.
                    break;
            }
        }
    }
}
