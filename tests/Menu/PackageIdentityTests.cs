using IXVEVO.Omen.Features.Services.Homepage.Menu.Module.Models;
using Xunit;

namespace IXVEVO.Tests.Menu
{
    /// <summary>
    /// How the install flow names the app of an install link or package.
    /// </summary>
    public class PackageIdentityTests
    {
        [Theory]
        [InlineData("ms-windows-store://pdp/?productid=9p4lvv1tpwll", "OMENLightStudio")]
        [InlineData("[INSTALL]ms-windows-store://pdp/?productid=9NRG3P44P39W", "OMENSpectate")]
        [InlineData("ms-windows-store://pdp/?productid=UNKNOWN", "")]
        [InlineData("AD2F1837.HPQuickDrop", "HPQuickDrop")]
        public void AppNameComesFromTheProductIdOrThePackageName(string data, string appName)
        {
            Assert.Equal(appName, PackageIdentity.ParseAppName(data));
        }

        [Fact]
        public void ProductIdOfAnInstallLinkNamesItsApp()
        {
            // InstallAppAsync keys the double-click guard and the install state by this name.
            Assert.Equal("OMENLightStudio", PackageIdentity.GetAppName("9p4lvv1tpwll"));
            Assert.Equal(string.Empty, PackageIdentity.GetAppName("9XXXXXXXXXXX"));
        }
    }
}
