/*
 * Declares what a keyboard lighting model must provide: it builds animation effect data, loads
 * static data, gives key layouts for each keyboard language, colours keys from a key collection or
 * a stored colour set, applies an animation effect, turns keys off and switches mode. It also
 * exposes read-only state: the current keyboard and animation modes, a brush for keys with no
 * colour, and flags for Light Studio items, Windows lighting control and lighting controlled by
 * others.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using IXVEVO.Omen.DraxLightingModule.Enums;

namespace IXVEVO.Omen.DraxLightingModule.Models
{
    public interface IKBLightingDraxModel
    {
        KBAnimationModeData InitializeEffect();
        KeyboardMode KeyboardMode { get; }
        int AnimationMode { get; }
        void InitializeStaticData();
        List<string[]> GetKeyLayout(KeyboardLang keyboardLang);
        void SetKeyColor(ObservableCollection<KBLightingInfoValue> keysCollection, bool isSetLightingOn = false, string modeName ="");
        void SetKeyColor(KBStaticModeColorData colorData, ObservableCollection<KBLightingInfoValue> keysCollection, bool isSetLightingOn = false);
        void SetAnimationEffect(KBLightingAniEffectInfo effectItem, bool saveToRegistry = false, bool isResetToDefault = false);
        void SetKeyOff();
        void SetMode(KeyboardMode mode);
        SolidColorBrush NoColorBackgroundBrush { get; }
        bool IsLightStudioItem { get; }
        bool IsWindowsLightingControlEnabled { get; }
        bool IsLightingControlledByOther { get; }
    }
}
