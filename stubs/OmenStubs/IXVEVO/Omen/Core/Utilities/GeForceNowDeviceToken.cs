// Stand-in for the cloud's game-streaming promotion link: the link is the configured value "GeForceNowPromoUrl" (null when not configured).
using System.Threading.Tasks;

namespace IXVEVO.Omen.Core.Utilities
{
    public class GeForceNowDeviceToken
    {
        private readonly IConfigAccess _configAccess;

        public GeForceNowDeviceToken(IConfigAccess configAccess)
        {
            _configAccess = configAccess;
        }

        public Task<string> GetPromoUrl() => Task.FromResult(_configAccess?.GetValue("GeForceNowPromoUrl"));
    }
}
