namespace IXVEVO.Omen.Core.UI.Common.Enums
{
    /// <summary>
    /// The tutorials the hub can open; the names of the first ones are also view names.
    /// </summary>
    public enum CommonTutorialEnum
    {
        LaunchView = 1,
        GameLauncher,
        ImageGalleryIntro,
        KeyboardRemap,
        OptimizerLauncher,
        VirtualCamera
    }
}
