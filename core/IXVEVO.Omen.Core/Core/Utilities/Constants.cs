namespace IXVEVO.Omen.Core.Utilities
{
    /// <summary>
    /// Names shared across the hub's modules.
    /// </summary>
    public static class Constants
    {
        /// <summary>Key of the dialog parameter that names the app a download prompt is about.</summary>
        public const string DOWNLOAD_DIALOG_PARAMTER_KEY = "DownloadDialogParameterKey";
    }
}
