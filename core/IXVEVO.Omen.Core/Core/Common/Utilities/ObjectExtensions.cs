/*
 * Lets any reference, even a null one, be tested with IsNull().
 */
namespace IXVEVO.Omen.Core.Common.Utilities
{
    public static class ObjectExtensions
    {
        public static bool IsNull(this object obj) => obj == null;
    }
}
