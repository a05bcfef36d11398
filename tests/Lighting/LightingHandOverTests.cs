using System;
using IXVEVO.Omen.Core.Common.LightStudio;
using IXVEVO.Omen.Core.Common.WindowsLighting;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using Xunit;

namespace IXVEVO.Tests.Lighting
{
    /// <summary>
    /// The lighting pages yield while Light Studio or Windows dynamic lighting controls the device; the
    /// page's context calls back (the page reloads) only when that control starts or ends.
    /// </summary>
    public class LightingHandOverTests
    {
        [Fact]
        public void Context_CallsBack_OnlyWhenControlByOtherSoftwareStartsOrEnds()
        {
            string device = "IXVEVO.Tests.Keyboard" + Guid.NewGuid().ToString("N");
            int reloads = 0;
            var context = new OmenLightStudioDataContext(device, () => reloads++);
            try
            {
                context.UpdateVisibility();
                LightStudioHelper.LightStudioItems.Add(device);
                context.UpdateVisibility();
                Assert.True(context.IsLightStudioItem);
                // Light Studio hands the device on to Windows: still controlled by other software.
                WindowsLightingHelper.ControlledDevices.Add(device);
                LightStudioHelper.LightStudioItems.Remove(device);
                context.UpdateVisibility();
                Assert.True(context.IsWindowsLightingControlEnabled);
                WindowsLightingHelper.ControlledDevices.Remove(device);
                context.UpdateVisibility();
            }
            finally
            {
                LightStudioHelper.LightStudioItems.Remove(device);
                WindowsLightingHelper.ControlledDevices.Remove(device);
            }

            Assert.Equal(2, reloads);
            Assert.False(context.IsLightStudioItem || context.IsWindowsLightingControlEnabled);
        }
    }
}
