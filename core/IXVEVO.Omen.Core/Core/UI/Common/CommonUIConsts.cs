namespace IXVEVO.Omen.Core.UI.Common
{
    /// <summary>
    /// Names of views and menu entries shared by the hub's modules.
    /// </summary>
    public static class CommonUIConsts
    {
        public const string LaunchView = "LaunchView";
        public const string GameLauncherControl = "GameLauncherControl";
        public const string OptimizerLauncherControl = "OptimizerLauncherControl";
        public const string VirtualCameraControl = "VirtualCameraControl";
        public const string SupportControl = "SupportControl";
        public const string FeedbackControl = "FeedbackControl";
        public const string PERFORMANCE_PAGE_CONTROL = "PerformanceControl";
        public const string GeForceNowPromo = "GeForceNowPromo";
        public const string GeForceNowPromotionalTile = "GeForceNowPromotionalTile";
        public const string NoNavigate = "NoNavigate";
        public const string OmenCCFeedbackEmail = "feedback@example.invalid";
        public const string OmenCCFeedbackEmailSubject = "Command%20Center%20Feedback";
    }
}
