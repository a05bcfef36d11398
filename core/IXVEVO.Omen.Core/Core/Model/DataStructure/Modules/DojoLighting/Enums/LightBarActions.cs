namespace IXVEVO.Omen.Core.Model.DataStructure.Modules.DojoLighting.Enums
{
    /// <summary>The commands the light bar's background process and the hub exchange.</summary>
    public enum LightBarActions
    {
        Refresh = 1,
        CurrentMonitorLedState,
    }
}
