// Stand-in for the hub's feature module OmenFeedback.OmenFeedbackModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace OmenFeedback
{
    public class OmenFeedbackModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
