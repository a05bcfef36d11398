/*
 * Interfaces for chassis lighting. The control model applies static, animation or off settings,
 * resets static and animation settings (returning a brush or animation info), discards changes,
 * and returns animation themes as color lists. ChassisSubModel maps ChassisSubModel values
 * (Default, UserStore, LedPreview) to helpers, each holding a lighting mode, a static brush and
 * animation data.
 */
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.Model.DataStructure.Enums;
using IXVEVO.Omen.DraxLightingModule.Enums;
using System.Collections.Generic;
using System.Windows.Media;
using static IXVEVO.Omen.Core.UI.Common.Models.KeyboardLightingConsts;

namespace IXVEVO.Omen.DraxLightingModule.Models
{
    public interface IChassisLightingDraxControlModel
    {
        Dictionary<ChassisSubModel, IChassisSettingHelper> ChassisSubModel { get; }
        void ChassisLightingDiscardChanges();
        SolidColorBrush ChassisResetInStaticMode();
        void ChassisApplyInStaticMode(SolidColorBrush brush);
        void ChassisApplyInOffMode();
        void ChassisApplyInAnimationMode(ChassisLightingAnimationInfo animationInfo);
        ChassisLightingAnimationInfo ChassisResetInAnimationMode();
        Dictionary<CommonAnimationTheme, List<Color>> GetAnimationThemes();
        void DropCurrentSettingToUserStore();
    }

    public interface IChassisSettingHelper
    {
        ChassisLightingMode LightingMode { get; set; }
        SolidColorBrush StaticColorBrush { get; set; }
        ChassisLightingAnimationInfo GetAnimationData();
        void SetAnimationData(ChassisLightingAnimationInfo animationData);
    }
}
