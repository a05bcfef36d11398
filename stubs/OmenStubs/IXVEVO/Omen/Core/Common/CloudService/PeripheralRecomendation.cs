// Stand-in for the cloud's recommendation of a peripheral.
namespace IXVEVO.Omen.Core.Common.CloudService
{
    /// <summary>
    /// One recommended peripheral; IsNew is set once the recommendation has been checked.
    /// </summary>
    public class PeripheralRecomendation
    {
        public string Model { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string PeripheralImageUrl { get; set; }
        public string ReasonImageUrl { get; set; }
        public string ActionUrl { get; set; }
        public string ReasonTitle { get; set; }
        public long Position { get; set; }
        public bool IsNew { get; set; }

        public void CheckForNewRecommendations()
        {
            IsNew = true;
        }
    }
}
