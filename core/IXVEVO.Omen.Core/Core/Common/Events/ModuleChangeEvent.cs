using Prism.Events;

namespace IXVEVO.Omen.Core.Common.Events
{
    /// <summary>
    /// Published when the hub's current module changes.
    /// </summary>
    public class ModuleChangeEvent : PubSubEvent<ModuleInfo> { }
}
