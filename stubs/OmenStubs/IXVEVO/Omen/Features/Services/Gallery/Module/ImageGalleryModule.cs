// Stand-in for the hub's feature module IXVEVO.Omen.Features.Services.Gallery.Module.ImageGalleryModule (not in this repository): an empty Prism module.
using Prism.Ioc;
using Prism.Modularity;

namespace IXVEVO.Omen.Features.Services.Gallery.Module
{
    public class ImageGalleryModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
