/*
 * Backs the download confirmation dialog. Opening it dims the shell through ShowBlurMaskEvent,
 * picks the prompt text and analytics labels from the dialog parameters, and reports a screen
 * view. Either button reports its click with the label chosen at opening and then asks the dialog
 * service to close; only the install button returns ButtonResult.Yes. Closing publishes the event
 * again to hide the mask.
 */
using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Properties;
using Prism.Commands;
using Prism.Events;
using Prism.Services.Dialogs;
using System.Windows;
using Prism.Modularity;
using IXVEVO.Omen.Core.UI.Common.Enums;
using IXVEVO.Omen.Core.Utilities;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.Common.DialogAware;
using IXVEVO.Omen.Core.UI.Common.Events;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using IXVEVO.Omen.Core.UI.Common.Consts.AccessoryGA;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.ViewModels
{
    public class DownloadPromptViewModel : DialogAwareBindableBase
    {
        #region local variables
        private readonly IEventAggregator _eventAggregator;
        private string _downLoadConfirmationText = string.Empty;
        /// <summary>
        /// Set only when the dialog opens with the "LIGHT STUDIO" key, and read by both button
        /// handlers; otherwise it keeps its earlier value, which is empty on a new instance.
        /// </summary>
        private string _currentViewLabel = string.Empty;
        #endregion
        #region Commands
        public DelegateCommand CloseCommand { get; }
        public DelegateCommand InstallCommand { get; }
        #endregion Commands
        #region Properties        
        /// <summary>
        /// Info-style header data built once per instance from the shared info text and the blue
        /// info icon path.
        /// </summary>
        public StartupSanityCheckHeader InstallHeaderItem { get; } = new StartupSanityCheckHeader()
        {
            HeaderBackgroundType = HeaderBackgroundTypes.Info,
            MenuName = Core.UI.Common.Properties.Resources.Text_INFO,
            MenuData = "/IXVEVO.Omen.Core.UI.Common;component/Assets/icon_info_blue.png",
        };
        #endregion

        public DownloadPromptViewModel(IEventAggregator eventAggregator)
        {
            CloseCommand = new DelegateCommand(CloseExecute);
            InstallCommand = new DelegateCommand(InstallCommandExecute);
            _eventAggregator = eventAggregator;
        }

        #region events
        public override void OnDialogOpened(IDialogParameters parameters)
        {
            _eventAggregator.GetEvent<ShowBlurMaskEvent>().Publish(Visibility.Visible);
            // Cleared before the parameter check so that a dialog opened without a matching key
            // shows no leftover text.
            DownLoadConfirmationText = string.Empty;
            if (parameters != null)
            {
                // This is declared const, so GaConstants.HomeModuleV2NameView must itself be a
                // compile-time constant.
                const string LOADSCREENNAME = GaConstants.HomeModuleV2NameView;
                var gaLabel = string.Empty;
                var key = string.Empty;
                // The match is exact and case-sensitive; any other key, or no key at all, leaves
                // both the text and gaLabel empty.
                if (parameters.TryGetValue(Core.Utilities.Constants.DOWNLOAD_DIALOG_PARAMTER_KEY, out key) && key == "LIGHT STUDIO")
                {
                    DownLoadConfirmationText = Properties.Resources.Text_Download_Prompt_OLS;
                    gaLabel = MenuAnalyticsStatics.InstallLightStudio;
                    _currentViewLabel = MenuAnalyticsStatics.DownloadOLSLabel;
                }
                // The call is not awaited, so the hit runs fire-and-forget and no failure from it
                // reaches this method.
                MenuAnalytics.DownloadDialogScreenViewHit(LOADSCREENNAME, gaLabel).ConfigureAwait(false);
            }
        }

        public override void OnDialogClosed()
        {
            // Hides the mask that OnDialogOpened showed.
            _eventAggregator.GetEvent<ShowBlurMaskEvent>().Publish(Visibility.Hidden);
            base.OnDialogClosed();
        }

        #endregion
        #region execute command methods
        internal void CloseExecute()
        {
            MenuAnalytics.TrackDownloadDialogButtonClicked(MenuAnalyticsStatics.DownloadCancelClickedEventAction, _currentViewLabel).ConfigureAwait(false);
            RaiseRequestCloseEvent();
        }

        internal void InstallCommandExecute()
        {
            MenuAnalytics.TrackDownloadDialogButtonClicked(MenuAnalyticsStatics.DownloadInstallClickedEventAction, _currentViewLabel).ConfigureAwait(false);
            // This is the only path that returns a result; CloseExecute closes without one.
            RaiseRequestCloseEvent(ButtonResult.Yes);
        }
        #endregion
        public string DownLoadConfirmationText
        {
            get => _downLoadConfirmationText;
            // SetProperty raises change notification only when the new value differs from the old
            // one.
            private set => SetProperty(ref _downLoadConfirmationText, value);
        }
    }
}
