/*
 * Declares Prism pub/sub event types, each carrying a payload of its type argument, or none for
 * UpdateFeatureServiceMenu. Publishers and subscribers find each event through the event
 * aggregator by its type.
 */
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models;
using Prism.Events;
using System.Collections.ObjectModel;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Events
{
    public class GearListChanged : PubSubEvent<ObservableCollection<MultilevelMenuItem>> { }

    public class ServiceListChanged : PubSubEvent<ObservableCollection<MultilevelMenuItem>> { }

    public class SubMenuChanged : PubSubEvent<MultilevelMenuItem> { }

    public class InstallFailed : PubSubEvent<string> { }

    public class UpdateFeatureServiceMenu : PubSubEvent { }

    public class HasHomepageContentLoaded : PubSubEvent<bool> { }
}
