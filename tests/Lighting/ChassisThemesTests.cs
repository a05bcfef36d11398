using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IXVEVO.Omen.Core.Model.DataStructure;
using IXVEVO.Omen.Core.Model.DataStructure.Enums;
using Newtonsoft.Json.Linq;
using Xunit;

namespace IXVEVO.Tests.Lighting
{
    /// <summary>
    /// The chassis looks its theme buttons' colours up in the core's theme table, and the default settings
    /// name only themes of that table (or the custom colours).
    /// </summary>
    public class ChassisThemesTests
    {
        private static JToken Read(string name) =>
            JToken.Parse(new StreamReader(CommonDataStructureHelper.GetAJsonStreamFromCommonDataStructure("IXVEVO.Omen.Core.Model.DataStructure.JSON." + name)).ReadToEnd());

        [Fact]
        public void ChassisThemes_AreInTheTable_AndTheDefaultsNameThem()
        {
            var table = Read("ThemeColorCode.json").ToDictionary(t => Enum.Parse<CommonAnimationTheme>((string)t["AnimationTheme"]), t => t["Data"].Count());
            // The themes the chassis offers and BuildOnScreenAnimationColorBrush colours.
            var offered = new[] { CommonAnimationTheme.Neon, CommonAnimationTheme.Jungle, CommonAnimationTheme.Ocean, CommonAnimationTheme.Unicorn, CommonAnimationTheme.Galaxy };
            Assert.All(offered, theme => Assert.True(table.GetValueOrDefault(theme) > 0, theme.ToString()));

            var defaults = new[] { "DrxChassisDefaultSetting.json", "DrxNvStudioChassisDefaultSetting.json" }
                .SelectMany(file => Read(file)["AnimationData"]["Animations"].Children<JProperty>())
                .Select(animation => Enum.Parse<CommonAnimationTheme>((string)animation.Value["Theme"]));
            Assert.All(defaults, theme => Assert.True(theme == CommonAnimationTheme.Custom || offered.Contains(theme), theme.ToString()));
        }
    }
}
