/*
 * Adapts the keyboard static-color panel for the Dojo keyboard, and pushes each edit straight to
 * the hardware. After the base class handles a zone delete, a delete-all or a drag release,
 * SetColorToHW runs. UpdateColors also writes the selected zone's new color through
 * DojoKbLightingModel.WriteZoneColor. The shared keyboard-lighting event clears the cached mode
 * data list. On a Japanese layout, the Enter key gets its own style.
 */
using Prism.Events;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Events;
using IXVEVO.Omen.DraxLightingModule.Models;
using IXVEVO.Omen.DraxLightingModule.Properties;
using KeyboardLightingConsts = IXVEVO.Omen.Core.UI.Common.Models.KeyboardLightingConsts;
using MenuItem = IXVEVO.Omen.Core.UI.Common.Models.MenuItem;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
    public class DojoKBStaticModeControlViewModel : KBStaticModeControlViewModel
    {
        public DojoKBStaticModeControlViewModel(IAnalyticsService analyticsService, IKBLightingDraxModel lightingModel) : base(analyticsService, lightingModel)
        {
            OmenPubSubEventBase<KBLightingEvents<KbCommonEventObject>, KbCommonEventObject>.Instance.Subscribe(
                KbLightingEventHandler);
        }

        /// <summary>
        /// Runs after a reset. Emptying the list makes the panel use fresh model data instead of
        /// the deleted settings.
        /// </summary>
        private void KbLightingEventHandler(KbCommonEventObject obj)
        {
            staticModeData.ModeDataList.Clear();
        }

        /// <summary>
        /// The base class updates the zone list first, then the result is sent to the hardware.
        /// </summary>
        protected override void DeleteZoneButtonClick(MenuItem obj)
        {
            base.DeleteZoneButtonClick(obj);
            SetColorToHW();
        }

        protected override void DeleteAllZonesButtonClick(string obj)
        {
            base.DeleteAllZonesButtonClick(obj);
            SetColorToHW();
        }

        protected override void DragMouseUp(ListBox sender, MouseEventArgs e)
        {
            base.DragMouseUp(sender, e);
            SetColorToHW();
        } 

        protected override void UpdateColors(SolidColorBrush brush, bool isSetLightingOn)
        {
            // With no zone selected, nothing changes: the base update is skipped as well.
            if (selectedZoneItem == null)
                return;

            base.UpdateColors(brush, isSetLightingOn);

            // The zone list is rebuilt from the current mode data before the selected zone is
            // looked up in it.
            var modeData = GetStaticModeColorData();
            UpdateMultizoneMenuItem(modeData);
            // Zones are matched by the index stored in the zone button's menu tag; if no zone
            // matches, nothing is written.
            var zoneData = modeData.MultiZones.Find(x => x.Index == selectedZoneItem.MenuTag);
            if (zoneData == null)
                return;

            // The matching zone's color is set before it is written, and the write requires the
            // model to be a DojoKbLightingModel.
            zoneData.Color = brush;
            ((DojoKbLightingModel)_lightingModel).WriteZoneColor(zoneData);
        }

        protected override string GetKeyStyle(KeyboardLang keyboardLang, string keyName)
        {
            string Keystyle = string.Empty;

            // Only the Enter key on a JP layout is overridden. Every other key, and every other
            // layout, uses the base style.
            if (keyboardLang == KeyboardLang.JP && keyName == "KeyEnter")
            {
                Keystyle = "DojoJPKeyEnterStyle";
            }
            else
            {
                Keystyle = base.GetKeyStyle(keyboardLang, keyName);
            }

            return Keystyle;
        }
    }
}
