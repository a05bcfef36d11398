/*
 * Checks that ProfileMetadataModel copies each field of a ProfileMetadata source, also exposes
 * IsDefault through the IProfileMetadata interface, uses the name as its ToString text, and
 * replaces an empty icon path with a packaged default image.
 */
using System.Collections.Generic;
using Hp.Omen.SDKs.OmenProfileInterfaces.DataStructures;
using IXVEVO.Omen.SDKs.OmenProfilesToolbar.Models;
using Xunit;

namespace IXVEVO.Tests.Toolbar
{
    public class ProfileMetadataModelTests
    {
        [Fact]
        public void CopiesTheSourceFields_AndGivesAnEmptyIconTheDefaultImage()
        {
            var owner = new UserProfiles();
            // The source is built on a bare UserProfiles owner, which its constructor takes.
            var src = new ProfileMetadata(owner)
            {
                Id = "p1",
                Name = "Racing",
                AppList = new List<string> { "game.exe" },
                IconPath = "icon.png",
                IsIconCustom = true,
                CreatedTime = 10,
                IconChangeTimestamp = 20,
                IsManualSelected = true,
                LegacyIsPersistent = true,
                IsDefault = true
            };

            var model = new ProfileMetadataModel(src);

            Assert.Equal(("p1", "Racing", "icon.png", 10L, 20L), (model.Id, model.Name, model.IconPath, model.CreatedTime, model.IconChangeTimestamp));
            Assert.Equal(new[] { "game.exe" }, model.AppList);
            Assert.True(model.IsIconCustom && model.IsManualSelected && model.LegacyIsPersistent);
            Assert.True(model.IsDefault && ((IProfileMetadata)model).IsDefault);
            Assert.Equal("Racing", model.ToString());

            // The same source is reused with only the icon path emptied. The new model's path is
            // not empty but ends in the default image's resource path.
            src.IconPath = string.Empty;
            Assert.EndsWith("component/Resources/Images/profile_default_image.png", new ProfileMetadataModel(src).IconPath);
        }
    }
}
