// Stand-in for Prism's dialog service: shows the view registered under a name in a modal window,
// with its view model told when it opens and closes, and hands the result to the caller.
using System;
using System.Collections.Generic;
using System.Windows;
using Prism.Ioc;

namespace Prism.Services.Dialogs
{
    public enum ButtonResult
    {
        None = 0,
        Abort = 3,
        Cancel = 2,
        Ignore = 5,
        No = 7,
        OK = 1,
        Retry = 4,
        Yes = 6
    }

    public interface IDialogParameters
    {
        void Add(string key, object value);
        bool TryGetValue<T>(string key, out T value);
    }

    public class DialogParameters : IDialogParameters
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public void Add(string key, object value) => _values[key] = value;

        public bool TryGetValue<T>(string key, out T value)
        {
            if (_values.TryGetValue(key, out var found) && found is T typed)
            {
                value = typed;
                return true;
            }
            value = default(T);
            return false;
        }
    }

    public interface IDialogResult
    {
        ButtonResult Result { get; }
        IDialogParameters Parameters { get; }
    }

    public class DialogResult : IDialogResult
    {
        public DialogResult(ButtonResult result = ButtonResult.None, IDialogParameters parameters = null)
        {
            Result = result;
            Parameters = parameters ?? new DialogParameters();
        }

        public ButtonResult Result { get; }

        public IDialogParameters Parameters { get; }
    }

    public interface IDialogAware
    {
        string Title { get; }
        event Action<IDialogResult> RequestClose;
        bool CanCloseDialog();
        void OnDialogClosed();
        void OnDialogOpened(IDialogParameters parameters);
    }

    public interface IDialogService
    {
        void ShowDialog(string name, IDialogParameters parameters, Action<IDialogResult> callback);
    }

    public class DialogService : IDialogService
    {
        private readonly IContainerProvider _container;

        public DialogService(IContainerProvider container)
        {
            _container = container;
        }

        public void ShowDialog(string name, IDialogParameters parameters, Action<IDialogResult> callback)
        {
            var view = (FrameworkElement)_container.Resolve(typeof(object), name);
            view.DataContext ??= _container.Resolve(typeof(IDialogAware), name);
            var aware = view.DataContext as IDialogAware;
            IDialogResult result = new DialogResult();
            var window = new Window
            {
                Content = view,
                Title = aware?.Title,
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Owner = Application.Current?.MainWindow
            };
            // A view model that is not IDialogAware still gets a window here, with no title and no
            // open or close calls, while Prism's dialog service throws for such a view model.
            if (aware != null)
            {
                Action<IDialogResult> close = r =>
                {
                    result = r;
                    window.Close();
                };
                aware.RequestClose += close;
                window.Closing += (s, e) => e.Cancel = !aware.CanCloseDialog();
                window.Closed += (s, e) =>
                {
                    aware.RequestClose -= close;
                    aware.OnDialogClosed();
                };
                // The parameters go on as given, null included, while Prism hands over an empty
                // DialogParameters when the caller passes null.
                aware.OnDialogOpened(parameters);
            }
            window.ShowDialog();
            callback?.Invoke(result);
        }
    }
}
