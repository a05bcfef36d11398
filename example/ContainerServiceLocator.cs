using System;
using System.Collections.Generic;
using CommonServiceLocator;
using Prism.Ioc;

namespace IXVEVO.Example
{
    /// <summary>
    /// Lets code that is not built by the container (ServiceLocator.Current) reach it.
    /// </summary>
    public class ContainerServiceLocator : ServiceLocatorImplBase
    {
        private readonly IContainerProvider _container;

        public ContainerServiceLocator(IContainerProvider container)
        {
            _container = container;
        }

        protected override object DoGetInstance(Type serviceType, string key) => _container.Resolve(serviceType, key);

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType) => new[] { _container.Resolve(serviceType) };
    }
}
