namespace IXVEVO.Omen.Core.Utilities.Notification
{
    /// <summary>
    /// The user's notification settings.
    /// </summary>
    public class NotificationsSettingsRegistry
    {
    }
}
