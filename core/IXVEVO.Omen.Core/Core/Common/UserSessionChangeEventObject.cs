namespace IXVEVO.Omen.Core.Common
{
    public class UserSessionChangeEventObject
    {
    }
}
