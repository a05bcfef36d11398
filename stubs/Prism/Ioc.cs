// Stand-in for Prism's container abstractions and a small container of its own: registrations,
// singletons, instances and constructor injection (the constructor with the most parameters that can
// be served; a parameter with a default value that cannot be served gets its default).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Prism.Ioc
{
    public interface IContainerProvider
    {
        object Resolve(Type type);
        object Resolve(Type type, string name);
    }

    public interface IContainerRegistry
    {
        IContainerRegistry RegisterInstance(Type type, object instance);
        IContainerRegistry RegisterSingleton(Type from, Type to);
        IContainerRegistry Register(Type from, Type to, string name);
    }

    public interface IContainerExtension : IContainerProvider, IContainerRegistry
    {
    }

    public static class ContainerExtensions
    {
        public static T Resolve<T>(this IContainerProvider provider) => (T)provider.Resolve(typeof(T));

        public static IContainerRegistry RegisterInstance<T>(this IContainerRegistry registry, T instance) => registry.RegisterInstance(typeof(T), instance);

        public static IContainerRegistry RegisterSingleton<TFrom, TTo>(this IContainerRegistry registry) where TTo : TFrom => registry.RegisterSingleton(typeof(TFrom), typeof(TTo));

        /// <summary>Registers a dialog view and its view model under the given name.</summary>
        public static IContainerRegistry RegisterDialog<TView, TViewModel>(this IContainerRegistry registry, string name = null)
        {
            // Prism ties TViewModel to TView through the view-model locator and requires it to be
            // IDialogAware; this stub instead registers it as IDialogAware under the dialog's
            // name, with no such constraint.
            registry.Register(typeof(Services.Dialogs.IDialogAware), typeof(TViewModel), name ?? typeof(TView).Name);
            return registry.Register(typeof(object), typeof(TView), name ?? typeof(TView).Name);
        }
    }

    public class Container : IContainerExtension
    {
        private readonly Dictionary<(Type, string), Func<object>> _factories = new Dictionary<(Type, string), Func<object>>();

        public Container()
        {
            RegisterInstance(typeof(IContainerExtension), this);
            RegisterInstance(typeof(IContainerProvider), this);
            RegisterInstance(typeof(IContainerRegistry), this);
            Mvvm.ViewModelLocationProvider.SetDefaultViewModelFactory(Resolve);
        }

        public IContainerRegistry RegisterInstance(Type type, object instance)
        {
            _factories[(type, null)] = () => instance;
            return this;
        }

        public IContainerRegistry RegisterSingleton(Type from, Type to)
        {
            object instance = null;
            var gate = new object();
            _factories[(from, null)] = () =>
            {
                lock (gate)
                {
                    return instance ??= Create(to);
                }
            };
            return this;
        }

        public IContainerRegistry Register(Type from, Type to, string name)
        {
            _factories[(from, name)] = () => Create(to);
            return this;
        }

        public object Resolve(Type type) => Resolve(type, null);

        public object Resolve(Type type, string name)
        {
            if (_factories.TryGetValue((type, name), out var factory))
            {
                return factory();
            }
            if (name != null)
            {
                throw new InvalidOperationException($"Nothing is registered as {type.Name} under the name '{name}'.");
            }
            if (type.IsAbstract || type.IsInterface || type.IsPrimitive || type == typeof(string))
            {
                throw new InvalidOperationException($"Nothing is registered for {type.FullName}.");
            }
            return Create(type);
        }

        private bool CanResolve(Type type) => _factories.ContainsKey((type, null)) || (!type.IsAbstract && !type.IsInterface && !type.IsPrimitive && type != typeof(string));

        private object Create(Type type)
        {
            var constructor = type.GetConstructors()
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault(c => c.GetParameters().All(p => p.HasDefaultValue || CanResolve(p.ParameterType)))
                ?? throw new InvalidOperationException($"No constructor of {type.FullName} can be served.");
            var arguments = constructor.GetParameters()
                .Select(p => _factories.ContainsKey((p.ParameterType, null)) || !p.HasDefaultValue ? Resolve(p.ParameterType) : p.DefaultValue)
                .ToArray();
            return constructor.Invoke(arguments);
        }
    }
}
