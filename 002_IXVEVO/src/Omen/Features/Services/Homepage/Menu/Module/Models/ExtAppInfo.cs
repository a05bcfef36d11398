namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models
{
    /// <summary>
    /// Microsoft store app Info instance
    /// </summary>
    public class ExtAppInfo
    {
        /// <summary>
        ///  Name of the Microsoft store app package name
        /// </summary>
        public string PackageName { get; set; }

        /// <summary>
        /// Microsoft store app publisher ID
        /// </summary>
        public string PubId { get; set; }

        /// <summary>
        /// Microsoft store app ID
        /// </summary>
        public string AppId { get; set; }
    }
}
