/*
 * Adapts the keyboard animation panel for the Dojo keyboard. It adds three effects to the effect
 * combo box and gives every entry the same description. Instead of enabling Apply/Discard buttons,
 * it applies an effect change to the model immediately. It also subscribes to the shared
 * keyboard-lighting event, which DojoKBLightingControlViewModel publishes after a reset, and
 * clears its cached effect list when that event arrives.
 */
using Prism.Regions;
using System.Collections.Generic;
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.DraxLightingModule.Models;
using IXVEVO.Omen.DraxLightingModule.Properties;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
    public class DojoKBAnimationModeControlViewModel : KBAnimationModeControlViewModel
    {
        public DojoKBAnimationModeControlViewModel(IAnalyticsService analyticsService)
            : base(analyticsService)
        {
        }

        public DojoKBAnimationModeControlViewModel(IAnalyticsService analyticsService, IKBLightingDraxModel lightingModel,
            IRegionManager regionManager) : base(analyticsService, lightingModel, regionManager)
        {
            // No label is shown above the color picker menu on this panel.
            ColorPickerMenuLabel = string.Empty;
            OmenPubSubEventBase<KBLightingEvents<KbCommonEventObject>, KbCommonEventObject>.Instance.Subscribe(
                KbLightingEventHandler);
        }

        private void KbLightingEventHandler(KbCommonEventObject obj)
        {
            // Clears the cached effects and reloads the current effect from the model, so data
            // deleted by a reset is not shown.
            aniModeData.EffectList.Clear();
            aniModeData.Effect = _lightingModel.AnimationMode;
        }

        protected override IMenuItem GetEffectComboBox()
        {
            // The three entries are appended after the base entries, so their positions in the
            // combo box follow the base list.
            var effectComboBox = (ComboBoxMenuItem)base.GetEffectComboBox();
            effectComboBox.MenuItemsSource.Add(new MenuItem
            {
                MenuName = Resources.Text_Confetti,
                MenuAutomationId = "LightingAnimationEffectDropdownlistConfetti"
            });
            effectComboBox.MenuItemsSource.Add(new MenuItem
            {
                MenuName = Resources.Text_Sun,
                MenuAutomationId = "LightingAnimationEffectDropdownlistSun"
            });
            effectComboBox.MenuItemsSource.Add(new MenuItem
            {
                MenuName = Resources.Text_Swipe,
                MenuAutomationId = "LightingAnimationEffectDropdownlistSwipe"
            });
            return effectComboBox;
        }

        protected override List<string> GetEffectDescriptionList()
        {
            var description = new List<string>();
            // Adds one identical description per combo box entry, so the list length matches the
            // entries, including the three added above.
            for (int i = 0; i < ((ComboBoxMenuItem)EffectComboBox).MenuItemsSource.Count; i++)
            {
                description.Add(Resources.Text_KeyForwardBackward);
            }

            return description;
        }

        protected override void UpdateCommonButtonEnable(bool enable)
        {
            // Runs whenever the base class would enable the buttons. It is skipped while an effect
            // switch is in progress or when lighting is controlled elsewhere.
            if (enable && !ChangingEffect && !_lightingModel.IsLightingControlledByOther)
            {
                ApplyEffect();
                _lightingModel.SetAnimationEffect(CurrentEffect, true, false);
            }
        }
    }
}
