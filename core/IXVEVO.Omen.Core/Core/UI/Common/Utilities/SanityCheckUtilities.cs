namespace IXVEVO.Omen.Core.UI.Common.Utilities
{
    public static class SanityCheckUtilities
    {
    }
}
