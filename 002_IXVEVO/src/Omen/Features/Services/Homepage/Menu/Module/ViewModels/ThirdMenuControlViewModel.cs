/*
 * Backs the third-level menu control. Each ThirdMenuChange event is delivered on the UI thread,
 * replaces the displayed collection and shows the control, and a null payload hides it. The
 * control starts collapsed with an empty collection until the first event arrives.
 */
using System.Collections.ObjectModel;
using System.Windows;
using Prism.Events;
using Prism.Mvvm;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.UI.Common.Events;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.ViewModels;

public class ThirdMenuControlViewModel : BindableBase
{
	private Visibility _selfVisibility = Visibility.Collapsed;

	private ObservableCollection<IMenuItem> _subMenuCollection = new ObservableCollection<IMenuItem>();

	public Visibility SelfVisibility
	{
		get
		{
			return _selfVisibility;
		}
		set
		{
			SetProperty(ref _selfVisibility, value, "SelfVisibility");
		}
	}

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

	public ThirdMenuControlViewModel()
	{
		Mediator.EventAggregator.GetEvent<ThirdMenuChange>().Subscribe(HandleThirdMenuChanged, ThreadOption.UIThread);
	}

	private void HandleThirdMenuChanged(ObservableCollection<IMenuItem> menu)
	{
		SubMenuCollection = menu;
		// Only a null payload collapses the control, so an empty collection still leaves it
		// visible.
		SelfVisibility = ((menu == null) ? Visibility.Collapsed : Visibility.Visible);
	}
}
