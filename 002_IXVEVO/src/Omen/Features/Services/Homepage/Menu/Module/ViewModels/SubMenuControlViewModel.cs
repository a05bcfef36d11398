/*
 * Holds the second-level items shown by the submenu control. Each SubMenuChanged event on the
 * shared Mediator aggregator replaces the whole collection with that item's
 * SecondLevelMenuCollection, so the view rebinds to the new instance.
 */
using System.Collections.ObjectModel;
using Prism.Mvvm;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Events;
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models;
using IXVEVO.Omen.Core.UI.Common.Models;
using static IXVEVO.Omen.Core.Common.Events.Mediator;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.ViewModels;

public class SubMenuControlViewModel : BindableBase
{
	private ObservableCollection<IMenuItem> _subMenuCollection = new ObservableCollection<IMenuItem>();

	public ObservableCollection<IMenuItem> SubMenuCollection
	{
		get
		{
			return _subMenuCollection;
		}
		set
		{
			SetProperty(ref _subMenuCollection, value, "SubMenuCollection");
		}
	}

	public SubMenuControlViewModel()
	{
		EventAggregator.GetEvent<SubMenuChanged>().Subscribe(HandleSubMenuChanged);
	}

	private void HandleSubMenuChanged(MultilevelMenuItem item)
	{
		SubMenuCollection = item.SecondLevelMenuCollection;
	}

	/// <summary>
	/// The index must fall within the current collection, or the indexer throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	internal void SetMenuItemWidth(int index, double width)
	{
		SubMenuCollection[index].MenuWidth = width;
	}
}
