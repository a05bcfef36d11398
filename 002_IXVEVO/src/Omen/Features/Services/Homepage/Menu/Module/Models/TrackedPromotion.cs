/*
 * Serializable JSON record of a codename and an integer expire_time. NullValueHandling.Include
 * makes a null codename serialize as an explicit null.
 */
using Newtonsoft.Json;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models
{
    [System.Serializable]
    public class TrackedPromotion
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public string codename { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Include)]
        public int expire_time { get; set; }
    }
}
