namespace IXVEVO.Omen.Core.UI.Common.Consts.AccessoryGA
{
    /// <summary>
    /// Analytics names of the accessory pages and of the menu's own events.
    /// </summary>
    public static class GaConstants
    {
        public const string AccessoryHeadsetAudioLabModuleName = "/Accessory/HeadsetAudioLab";
        public const string AccessoryHeadsetAudioLabZazuModuleName = "/Accessory/HeadsetAudioLabZazu";
        public const string AccessoryHeadsetFoghornModuleName = "/Accessory/HeadsetFoghorn";
        public const string AccessoryHeadsetPharahModuleName = "/Accessory/HeadsetPharah";
        public const string AccessoryHeadsetSombraModuleName = "/Accessory/HeadsetSombra";
        public const string AccessoryKeyboardLightingModuleName = "/Accessory/KeyboardLighting";
        public const string AccessoryKeyboardWinstonModuleName = "/Accessory/KeyboardWinston";
        public const string AccessoryMonitorCirrusModuleName = "/Accessory/MonitorCirrus";
        public const string AccessoryMonitorEwokDisplayModuleName = "/Accessory/MonitorEwokDisplay";
        public const string AccessoryMonitorJawaDisplayModuleName = "/Accessory/MonitorJawaDisplay";
        public const string AccessoryMonitorKimuraDisplayModuleName = "/Accessory/MonitorKimuraDisplay";
        public const string AccessoryMonitorTurbulenceModuleName = "/Accessory/MonitorTurbulence";
        public const string AccessoryMouseDaffy2ModuleName = "/Accessory/MouseDaffy2";
        public const string AccessoryMouseJolteonModuleName = "/Accessory/MouseJolteon";
        public const string AccessoryMouseLightingV2ModuleName = "/Accessory/MouseLightingV2";
        public const string AccessoryMouseModuleName = "/Accessory/Mouse";
        public const string AccessoryMousePadLightingModuleName = "/Accessory/MousePadLighting";
        public const string AccessorySpeakerViperModuleName = "/Accessory/SpeakerViper";
        public const string AccessoryWoody2LightingModuleName = "/Accessory/Woody2Lighting";
        public const string HomeModuleV2NameView = "/HomeV2";
        public const string UPDATESModuleName = "/Updates";
        public const string CategoryUpdates = "Updates";
        public const string ActionUpdatesMenuItemClicked = "UpdatesMenuItemClicked";
        public const string LabelNA = "NA";
        public const string SourceFromMenu = "FromMenu";
        public const string SourceFromTitle = "FromTitle";
    }
}
