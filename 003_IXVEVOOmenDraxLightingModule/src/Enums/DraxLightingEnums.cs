namespace IXVEVO.Omen.DraxLightingModule.Enums
{
    /// <summary>
    /// Navigation and window notices; OmenWindowClose makes the keyboard model tell the background
    /// lighting process to quit. StaticPanel and EFFECT_ANIMATION are published just before the
    /// keyboard region shows the static or animation page, so that page loads its data first.
    /// </summary>
    public enum DraxSwitchViews : int
    {
        ModuleNavigateTo,
        ModuleWasNavigateTo,
        ModuleNavigateFrom,
        OmenWindowClose,
        StaticPanel,
        EFFECT_ANIMATION
    }
    public enum ChassisSubModel
    {
        Default = 0,
        UserStore,
        LedPreview
    }

    public enum ChassisLightingMode
    {
        Static = 0,
        Animation,
        Off
    }

    public enum ChassisAnimationType
    {
        Breathing,
        ColorCycle,
        AudioPulse,
        SystemVitals,
    }

    /// <summary>
    /// Values are byte codes; UK_English is 8, not the next in sequence.
    /// </summary>
    public enum KeyboardLang : byte
    {
        Global = 0x0,
        JP = 0x1,
        UK_English = 8
    }

    /// <summary>
    /// Off is also derived from LightsOn being false, whatever KbLightingMode holds.
    /// </summary>
    public enum KeyboardMode
    {
        Animation = 0x0000,
        Static,
        Off
    }
    
    public enum KbMouseEventType
    {
        Unknown,
        MouseDown,
        MouseUp,
        MouseMove
    }
}
