/*
 * Defines the menu model's contract. It produces ObservableCollection<MultilevelMenuItem> lists
 * for the feature, gear, update, home, overlays and marketplace menus, and rebuilds the gear and
 * feature lists from recommendation and optional-service data. It also exposes fixed menu items
 * and shared state such as the current top-level control, a navigation-block flag and whether a
 * LightSync accessory is present.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using IXVEVO.Omen.Core.Common.CloudService;
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.Utilities.Enums;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models
{
    public interface IMenuControlModel
    {
        string CurrentTopLevelControl { get; set; }
        /// <summary>
        /// Read-only through this interface, unlike CurrentTopLevelControl, so callers cannot
        /// assign it directly.
        /// </summary>
        string CurrentModule { get; }
        string GetDeviceHomeImage(DeviceEnums.DeviceType type);
        string GetLogo();
        string GetHome();

        ObservableCollection<MultilevelMenuItem> UpdateGearCollectionWithRecommendations(Recommended recommended);
        ObservableCollection<MultilevelMenuItem> UpdateFeatureCollectionWithOptionalServices(List<OptionalService> serviceList);

        ObservableCollection<MultilevelMenuItem> GetFeatureCollection();
        ObservableCollection<MultilevelMenuItem> GetGearCollection();
        ObservableCollection<MultilevelMenuItem> GetUpdateCollection();
        Dictionary<string, IMenuItem> GetHelperDictionary();
        ObservableCollection<MultilevelMenuItem> GetHomeCollection();
        ObservableCollection<MultilevelMenuItem> GetOverlaysCollection();

        ObservableCollection<MultilevelMenuItem> GetMarketPlaceCollection();
        bool CheckTheBlockNavigation { get; set; }

        IMenuItem LightSyncMenuItem { get; }
        IMenuItem FirmwareUpdateMenuItem { get; }
        IMenuItem PrivacyMenuItem { get; }
        IMenuItem FeedbackMenuItem { get; }
        IMenuItem HelpMenuItem { get; }
        MultilevelMenuItem GetAccessoryMenuItem(AccessoryEnums.AccessoryType accessory, bool visibility);
        MultilevelMenuItem GetFeatureServiceMenuItem(FeatureServices featureService);
        bool IsFeatureServiceEnabled(FeatureServices featureService);
        /// <summary>
        /// Takes the collection to act on as an argument, so it applies to any of the lists
        /// returned above.
        /// </summary>
        void ToggleAllMenuButtonsOff(ObservableCollection<MultilevelMenuItem> buttonCollection);
        bool HasLightSyncAccessory { get; set; }
        void SetDefaultModule();
    }
}
