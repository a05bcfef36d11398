/*
 * Picks a localized description string for a device or accessory menu entry. Devices are sorted
 * first by desktop versus laptop and then by device type. Accessories are matched by testing the
 * enum name's text in a fixed order, with a few types named outright.
 */
using IXVEVO.Omen.Core.Model.Device.Models;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Properties;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Utils
{
    /// <summary>
    /// The line of text under a device's or an accessory's menu entry.
    /// </summary>
    internal static class MenuDescriptionHelper
    {
        internal static string GetDeviceDescription(DeviceEnums.DeviceType deviceType, bool isOverclockingSupported)
        {
            // On a desktop the device type matters only for HolmesA, and any other desktop is
            // split by overclocking support; laptops ignore that flag.
            if (DeviceModel.IsDesktop)
            {
                return deviceType == DeviceEnums.DeviceType.HolmesA ? Resources.Text_Device_Description_HolmesG
                    : isOverclockingSupported ? Resources.Text_Device_Description_Desktop_OC : Resources.Text_Device_Description_Desktop;
            }
            switch (deviceType)
            {
                case DeviceEnums.DeviceType.Santorini:
                    return Resources.Text_Device_Descripton_Laptop_Santorini;
                case DeviceEnums.DeviceType.Drs:
                    return Resources.Text_Device_Descripton_Laptop_Drx;
                default:
                    return Resources.Text_Device_Descripton_Laptop_basic;
            }
        }

        internal static string GetAccessoryDescription(AccessoryEnums.AccessoryType accessory)
        {
            var name = accessory.ToString();
            // The tests run in order and the first match wins, so a name containing both Mindframe
            // and Monitor gets the Mindframe text.
            if (name.Contains("Mindframe"))
            {
                return Resources.Text_Accessory_Description_Mindframe;
            }
            if (name.Contains("Monitor") || name == nameof(AccessoryEnums.AccessoryType.Display))
            {
                return Resources.Text_Accessory_Description_Display;
            }
            if (name.StartsWith("Keyboard") || accessory == AccessoryEnums.AccessoryType.Winston || accessory == AccessoryEnums.AccessoryType.Woody2)
            {
                return Resources.Text_Accessory_Description_Keyboard;
            }
            // MousePad is tested before Mouse because every MousePad name also starts with Mouse
            // and would otherwise get the mouse text.
            if (name.StartsWith("MousePad"))
            {
                return Resources.Text_Accessory_Description_MousePad;
            }
            if (name.StartsWith("Mouse") || accessory == AccessoryEnums.AccessoryType.Daffy2 || accessory == AccessoryEnums.AccessoryType.Drake2 || accessory == AccessoryEnums.AccessoryType.Jolteon)
            {
                return Resources.Text_Accessory_Description_Mouse;
            }
            if (accessory == AccessoryEnums.AccessoryType.HeadsetSombra)
            {
                return Resources.Text_Accessory_Description_Sombra;
            }
            if (accessory == AccessoryEnums.AccessoryType.SpeakerViper)
            {
                return Resources.Text_Accessory_Description_Viper;
            }
            // An accessory that matches none of the tests gets an empty description.
            return string.Empty;
        }
    }
}
