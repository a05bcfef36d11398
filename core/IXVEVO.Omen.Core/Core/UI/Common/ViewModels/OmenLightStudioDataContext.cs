/*
 * Follows, for one device, whether its lighting is currently controlled by Light Studio or by
 * Windows dynamic lighting. The constructor reads both helpers' flags straight into the backing
 * fields, so no change notification or callback fires at creation. Each UpdateVisibility call
 * reads the helpers again and raises change notifications for whichever flag changed.
 */
using System;
using IXVEVO.Omen.Core.Common.LightStudio;
using IXVEVO.Omen.Core.Common.WindowsLighting;
using Prism.Mvvm;

namespace IXVEVO.Omen.Core.UI.Common.ViewModels
{
    /// <summary>
    /// Tells whether a device's lighting is handed over to Light Studio or to Windows dynamic
    /// lighting; <see cref="UpdateVisibility"/> reads it again and calls back when it changed.
    /// </summary>
    public class OmenLightStudioDataContext : BindableBase
    {
        private readonly LightStudioHelper _lightStudioHelper;
        private readonly WindowsLightingHelper _windowsLightingHelper;
        private readonly Action _lightingChangedCallback;
        private bool _isLightStudioItem;
        private bool _isWindowsLightingControlEnabled;

        public OmenLightStudioDataContext(string deviceName, Action lightingChangedCallback)
        {
            _lightStudioHelper = new LightStudioHelper(deviceName);
            _windowsLightingHelper = new WindowsLightingHelper(deviceName, null);
            _lightingChangedCallback = lightingChangedCallback;
            _isLightStudioItem = _lightStudioHelper.IsLightStudioItem;
            _isWindowsLightingControlEnabled = _windowsLightingHelper.IsWindowsLightingControlEnabled;
        }

        public bool IsLightStudioItem
        {
            get { return _isLightStudioItem; }
            private set { SetProperty(ref _isLightStudioItem, value); }
        }

        public bool IsWindowsLightingControlEnabled
        {
            get { return _isWindowsLightingControlEnabled; }
            private set { SetProperty(ref _isWindowsLightingControlEnabled, value); }
        }

        public void UpdateVisibility()
        {
            // The callback fires only when the combined state flips. Example: moving from Light
            // Studio to Windows lighting keeps it true, so both properties notify but no callback
            // runs. Turning both off runs it once.
            bool wasControlledByOther = IsLightStudioItem || IsWindowsLightingControlEnabled;
            IsLightStudioItem = _lightStudioHelper.IsLightStudioItem;
            IsWindowsLightingControlEnabled = _windowsLightingHelper.IsWindowsLightingControlEnabled;
            if (wasControlledByOther != (IsLightStudioItem || IsWindowsLightingControlEnabled))
            {
                _lightingChangedCallback?.Invoke();
            }
        }
    }
}
