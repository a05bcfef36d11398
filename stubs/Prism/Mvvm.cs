// Stand-in for Prism's MVVM members that this hub calls (BindableBase, the view-model locator).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Prism.Mvvm
{
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
            {
                return false;
            }
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs args)
        {
            PropertyChanged?.Invoke(this, args);
        }
    }

    /// <summary>ViewModelLocator.AutoWireViewModel="True" on a view gives it its view model by convention.</summary>
    public static class ViewModelLocator
    {
        /// <summary>
        /// Registered as bool with default false; Prism's AutoWireViewModel is a nullable bool that
        /// defaults to null.
        /// </summary>
        public static readonly DependencyProperty AutoWireViewModelProperty = DependencyProperty.RegisterAttached(
            "AutoWireViewModel", typeof(bool), typeof(ViewModelLocator), new PropertyMetadata(false, OnAutoWireViewModelChanged));

        public static bool GetAutoWireViewModel(DependencyObject view) => (bool)view.GetValue(AutoWireViewModelProperty);

        public static void SetAutoWireViewModel(DependencyObject view, bool value) => view.SetValue(AutoWireViewModelProperty, value);

        private static void OnAutoWireViewModelChanged(DependencyObject view, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                ViewModelLocationProvider.AutoWireViewModel(view);
            }
        }
    }

    /// <summary>Finds a view's view model by convention: Views.X is served by ViewModels.XViewModel.</summary>
    public static class ViewModelLocationProvider
    {
        private static Func<Type, object> _factory = Activator.CreateInstance;

        public static void SetDefaultViewModelFactory(Func<Type, object> factory)
        {
            _factory = factory;
        }

        public static Type FindViewModelType(Type viewType)
        {
            // The suffix is always ViewModel; Prism appends only Model to a view name ending in
            // View, so MainView maps to MainViewModel there but to MainViewViewModel here.
            var name = viewType.FullName.Replace(".Views.", ".ViewModels.") + "ViewModel";
            return viewType.Assembly.GetType(name);
        }

        /// <summary>Gives the view its view model when it has none yet.</summary>
        public static void AutoWireViewModel(object view)
        {
            if (view is FrameworkElement element && element.DataContext == null)
            {
                var viewModelType = FindViewModelType(view.GetType());
                if (viewModelType != null)
                {
                    element.DataContext = _factory(viewModelType);
                }
            }
        }
    }
}
