/*
 * Class with no members; instances carry no state or behaviour of their own.
 */
namespace IXVEVO.Omen.Core.UI.Common.ViewModels
{
    public class LightingTypeButtonViewModel
    {
    }
}
