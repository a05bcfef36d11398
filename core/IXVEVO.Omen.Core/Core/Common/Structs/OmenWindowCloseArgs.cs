/*
 * Has no members, so an instance carries no data of its own.
 */
namespace IXVEVO.Omen.Core.Common.Structs
{
    public class OmenWindowCloseArgs
    {
    }
}
