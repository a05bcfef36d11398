/*
 * Static-mode keyboard lighting view model for the Modena layout. On entering the module it only
 * reloads static data from the model. It builds the clickable key overlay from the model's
 * per-language key layout rows, and uses a Modena background style from the shared resource
 * dictionary. All other navigation and lighting logic stays in KBStaticModeControlViewModel.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using IXVEVO.Omen.Core.UI.Common.Converter;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.DraxLightingModule.Enums;
using IXVEVO.Omen.DraxLightingModule.Models;
using IXVEVO.Omen.DraxLightingModule.Properties;
using Size = System.Windows.Size;
using IXVEVO.Omen.Core.Model.Device.Models;
using Prism.Regions;
using IXVEVO.Omen.Features.Services.Profiles.Common;


namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
    public class ModenaKBStaticModeControlViewModel : KBStaticModeControlViewModel
    {
        public ModenaKBStaticModeControlViewModel(IAnalyticsService analyticsService, IKBLightingDraxModel lightingModel)
            : base(analyticsService, lightingModel)
        {
        }

        /// <summary>
        /// Entering the module reloads static data and returns early, so the base handler never
        /// runs for ModuleNavigateTo. Every other value falls through to the base implementation.
        /// </summary>
        protected override void OnLightingModuleNavigateChange(DraxSwitchViews switchViews)
        {
            if (switchViews == DraxSwitchViews.ModuleNavigateTo)
            {
                _lightingModel.InitializeStaticData();

                return;
            }

            base.OnLightingModuleNavigateChange(switchViews);
        }

        /// <summary>
        /// Each layout row is read positionally: [0] left, [1] top, [2] width, [3] height, [4] key
        /// name. Every row adds exactly one entry to the collection, even when it reuses an
        /// existing key item.
        /// </summary>
        protected override ObservableCollection<KBLightingInfoValue> GetAllKeysCollection(KeyboardLang keyboardLang)
        {
            var collection = new ObservableCollection<KBLightingInfoValue>();
            var keyLayout = _lightingModel.GetKeyLayout(keyboardLang);

            foreach (var keyRow in keyLayout)
            {
                // An item already in the collection under the same key name is reused. A key
                // listed in several rows then yields several entries that share one item and keep
                // the first row's geometry and style.
                var item = GetSameNameKeyItem(collection, keyRow[4]);

                if (item == null)
                {
                    // Coordinates are parsed with KeyboardLightingConsts.Numberformat as the
                    // format provider, so the current culture's decimal separator does not affect
                    // them.
                    item = new AllKeysKeyMenuItem
                    {
                        MenuEnabled = true,
                        MenuHeight = Convert.ToDouble(keyRow[3], KeyboardLightingConsts.Numberformat),
                        MenuWidth = Convert.ToDouble(keyRow[2], KeyboardLightingConsts.Numberformat),
                        MenuTop = Convert.ToDouble(keyRow[1], KeyboardLightingConsts.Numberformat),
                        MenuLeft = Convert.ToDouble(keyRow[0], KeyboardLightingConsts.Numberformat),
                        MenuName = keyRow[4],
                        MenuBackgroundBrush = (SolidColorBrush)KBAdvColorConverter.conv.ConvertFromString("Blue")
                    };
                    // Only the UK English Enter key gets the Modena-specific shape style. Every
                    // other key, and Enter on other layouts, uses the regular Drax key style.
                    var resKey= keyboardLang == KeyboardLang.UK_English && item.MenuName == "KeyEnter"
                                      ? "ModenaUKKeyEnterStyle" : "DraxKeyRegularStyle";
                    item.MenuStyle =
                    KbLightingConst.ResourceDictionary[resKey] as Style;
                }

                // The wrapper's curKeyItem points at the shared item, not a copy.
                collection.Add(new KBLightingInfoValue() { curKeyItem = item });
            }
            return collection;
        }
        /// <summary>
        /// The `as` cast returns null if the key is absent or the resource is not a Style.
        /// </summary>
        protected override Style GetKbBackgroundImageStyle()
        {
            var key = $"ModenaStaticKbBgImageStyle";
            return KbLightingConst.ResourceDictionary[key] as Style;
        }
    }
}
