/*
 * Empty interface; implementing it adds no required members at all.
 */
namespace IXVEVO.Omen.Core.UI.Common.ViewModels
{
    public interface IViewModelBase
    {
    }
}
