/*
 * Gives dialog view models default IDialogAware behaviour: closing is always allowed and the open
 * and close hooks do nothing. Derived classes close the dialog by calling RaiseRequestCloseEvent,
 * which wraps the result and parameters in a DialogResult for RequestClose.
 */
using System;
using Prism.Mvvm;
using Prism.Services.Dialogs;

namespace IXVEVO.Omen.Core.Common.DialogAware
{
    /// <summary>
    /// Base of the hub's dialog view models: a bindable dialog that closes itself through RequestClose.
    /// </summary>
    public abstract class DialogAwareBindableBase : BindableBase, IDialogAware
    {
        private string _title = string.Empty;

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public event Action<IDialogResult> RequestClose;

        public virtual bool CanCloseDialog() => true;

        public virtual void OnDialogClosed()
        {
        }

        public virtual void OnDialogOpened(IDialogParameters parameters)
        {
        }

        /// <summary>
        /// With no subscriber to RequestClose the call does nothing.
        /// </summary>
        protected void RaiseRequestCloseEvent(ButtonResult result = ButtonResult.None, IDialogParameters parameters = null)
        {
            RequestClose?.Invoke(new DialogResult(result, parameters));
        }
    }
}
