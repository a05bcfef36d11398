/*
 * Drives the chassis lighting animation editor, where the user picks one of four effects
 * (Breathing, ColorCycle, AudioPulse, SystemVitals) and edits its theme, custom color stages,
 * speed, audio band, or system vitals mode and gradient. Every edit is written into the working
 * copy _animationData. StartAnimationPreview then restarts the on-screen brush animation and
 * pushes that copy to the LedPreview sub-model. UpdateCommonButtonsEnableStatus compares the copy
 * with the Default and UserStore sub-models to enable Reset, Discard and Apply. UpdateUI brings
 * the combo box, speed, visibility flags and checked buttons back in line with the data after
 * construction, navigation or a common button action. The system vitals preview runs a background
 * loop that reads CPU or GPU figures delivered by a pipe callback and picks a gradient color once
 * a second.
 */
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.Common;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.Common.Extensions;
using IXVEVO.Omen.Core.Common.PipeUtility;
using IXVEVO.Omen.Core.Common.Utilities;
using IXVEVO.Omen.Core.Model.DataStructure.Enums;
using IXVEVO.Omen.Core.UI.Common.Converter;
using IXVEVO.Omen.Core.UI.Common.Enums;
using IXVEVO.Omen.Core.UI.Common.Events;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using IXVEVO.Omen.DraxLightingModule.Enums;
using SystemVitals = IXVEVO.Omen.DraxLightingModule.Enums.SystemVitals;
using IXVEVO.Omen.DraxLightingModule.Events;
using IXVEVO.Omen.DraxLightingModule.Models;
using IXVEVO.Omen.DraxLightingModule.Properties;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using ColorConverter = System.Windows.Media.ColorConverter;
using MenuItem = IXVEVO.Omen.Core.UI.Common.Models.MenuItem;
using IXVEVO.Omen.Core.Model.DataStructure;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels
{
    /// <summary>
    /// View model bound by the chassis animation view: it holds the button collections and
    /// visibility flags the view shows. As INavigationAware it reloads the stored data when the
    /// view is entered and stops the preview when it is left. As IShellChangeAware it switches the
    /// color picker border height between the desktop and mini shells.
    /// </summary>
    public class ChassisAnimationControlViewModel : KBLightingBaseViewModel, INavigationAware, IShellChangeAware
    {
        #region Scheme field
        private bool _schemeButtonsVisible;
        private ObservableCollection<IMenuItem> _schemeButtonCollection;
        private DelegateCommand<string> _schemeBtnClickedCmd;
        #endregion

        #region Theme field
        private bool _themeButtonsVisible;
        private ObservableCollection<IMenuItem> _themeButtonCollection;
        private ObservableCollection<IMenuItem> _breathingThemesCollection;
        private ObservableCollection<IMenuItem> _colorCycleThemesCollection;
        private DelegateCommand<string> _themeBtnClickedCmd;
        #endregion

        #region Stage Button field
        private ObservableCollection<IMenuItem> _addDelColorButtonCollection;
        private DelegateCommand<string> _stageSelectedCommand;
        private DelegateCommand<string> _addStageBtnCmd;
        private DelegateCommand<string> _delStageBtnCmd;
        #endregion

        #region Speed field
        /// <summary>
        /// Mirrors the LedRunSpeed of the selected animation. The Speed setter writes it back into
        /// the data only for Breathing and ColorCycle.
        /// </summary>
        private KeyboardLightingConsts.LedRunSpeed _speed;
        #endregion

        #region Audio Mode field

        private bool _audioModeVisble;
        private ObservableCollection<IMenuItem> _audioModeButtonCollection;
        private DelegateCommand<string> _audioModeClickCommand;

        #endregion

        #region System Vitals field

        /// <summary>
        /// Last mode and preset chosen with the system vitals buttons; their click handlers also
        /// copy them into _animationData.SystemVital.
        /// </summary>
        private SystemVitals _currentSystemMode;
        private SystemVitalsPreset _currentSystemPreset;

        private bool _systemVitalsSchemeButtonsVisible;
        private ObservableCollection<IMenuItem> _systemVitalsScheme_Collection;
        private ObservableCollection<IMenuItem> _systemVitalsTheme_Collection;


        private DelegateCommand<string> _systemVitalSchemeButtonClickedCommand;
        private DelegateCommand<string> _systemVitalThemeButtonClickedCommand;

        #endregion


        #region ComboBox field
        private IMenuItem _effectComboBox;
        private DelegateCommand<ComboBoxMenuItem> _comboBoxSelectedChangeCommand;
        #endregion

        #region Common Buttons field
        private DelegateCommand<string> _commonButtonsClickCommand;
        #endregion

        #region ColorPicker field
        private bool _basicAdvColorPickerVisible;
        private DelegateCommand<string> _colorClick;
        private DelegateCommand<string> _colorPickerClickCommand;
        private DelegateCommand _mouseLeftButtonUpAndDragCompletedCommand;
        #endregion

        #region LocalResource
        private ResourceDictionary _localResource;
        #endregion

        #region const field
        /// <summary>
        /// Prefix added to each radio group name for the mini-view copies (Menu2ndGroupName), so
        /// the desktop and mini buttons belong to separate groups.
        /// </summary>
        private const string _prefixMiniGroupName = "Mini";
        /// <summary>
        /// Picker border sizes handed to the inherited color picker: 48 is the border width, 7 the
        /// height in the desktop shell and 27 in the mini shell, as chosen by the constructor and
        /// OnShellChange.
        /// </summary>
        const double _colorPickerWidthGap = 48;
        const double _colorPickerOn1stDisplayBorderHeight = 7;
        const double _colorPickerOn2ndDisplayBorderHeight = 27;
        #endregion

        /// <summary>
        /// Source of the sub-models keyed by ChassisSubModel. UserStore supplies the stored data,
        /// Default is the reference for enabling Reset, and LedPreview receives every preview.
        /// </summary>
        private IChassisLightingDraxControlModel _model;

        private IRegionManager _regionManager;

        /// <summary>
        /// Effect being edited. It indexes _animationData.Animations for Breathing and ColorCycle
        /// and is stamped onto the data's Type on each preview.
        /// </summary>
        private ChassisAnimationType _currentEffect;

        private SolidColorBrush _selectedColorBrush;

        /// <summary>
        /// Working copy changed by every handler. ComboBoxChange and OnNavigatedTo reload it from
        /// UserStore and Reset replaces it. It is compared with UserStore to enable Apply and
        /// Discard.
        /// </summary>
        private ChassisLightingAnimationInfo _animationData;

        /// <summary>
        /// Zero-based index into the current effect's CustomColor list for the stage being edited.
        /// The stage buttons carry one-based MenuData, so "1" maps to 0.
        /// </summary>
        private int _selectedStageIndex;

        public bool SchemeButtonsVisible
        {
            get => _schemeButtonsVisible;
            set => SetProperty(ref _schemeButtonsVisible, value);
        }

        public ObservableCollection<IMenuItem> SchemeButtonCollection
        {
            get => _schemeButtonCollection;
            set => SetProperty(ref _schemeButtonCollection, value);
        }

        /// <summary>
        /// Builds the two scheme radio buttons: preset themes (checked at start) and custom colors.
        /// Each MenuData is a KbColorScheme name, which OnSchemeBtnClicked compares against.
        /// </summary>
        private ObservableCollection<IMenuItem> GetSchemeButtons()
        {
            string groupName = "DrxChassisSchemeGroup";

            return new ObservableCollection<IMenuItem>()
            {
                new MiniMenuItem()
                {
                   MenuName= Resources.Text_ThemesCapital,
                   MenuCommand = SchemeBtnClickedCmd,
                   MenuData = KeyboardLightingConsts.KbColorScheme.Colors.ToString(),
                   MenuStyle = Application.Current.Resources["ChassisLightingModeMenuButtonStyle"] as Style,
                   MenuGroupName = groupName,
                   Menu2ndStyle = LocalResource["LightingModeMenuButtonMiniViewStyle"] as Style,
                   Menu2ndGroupName = _prefixMiniGroupName + groupName,
                   MenuChecked = true
                },
               new MiniMenuItem()
                {
                   MenuName= Resources.Text_CustomCapital,
                   MenuCommand = SchemeBtnClickedCmd,
                   MenuData = KeyboardLightingConsts.KbColorScheme.CustomColors.ToString(),
                   MenuStyle = Application.Current.Resources["ChassisLightingModeMenuButtonStyle"] as Style,
                   MenuGroupName = groupName,
                   Menu2ndStyle = LocalResource["LightingModeMenuButtonMiniViewStyle"] as Style,
                   Menu2ndGroupName = _prefixMiniGroupName + groupName,
                   MenuChecked = false
                }
            };
        }


        /// <summary>
        /// Created on first read and cached, so every button built with it shares one command
        /// instance; the other command properties here follow the same pattern.
        /// </summary>
        public DelegateCommand<string> SchemeBtnClickedCmd => _schemeBtnClickedCmd ?? (_schemeBtnClickedCmd = new DelegateCommand<string>(OnSchemeBtnClicked));
        /// <summary>
        /// Choosing theme colors shows the theme buttons and hides the picker. It then sets the
        /// theme to Neon, checking the first button whose data is Neon; both theme sets contain
        /// one. Choosing custom colors shows the picker, loads stage 0 into the stage buttons and
        /// picker, and marks the theme Custom. Any other value changes no data, but the preview and
        /// common button state are still refreshed.
        /// </summary>
        private void OnSchemeBtnClicked(string obj)
        {
            if (obj == KeyboardLightingConsts.KbColorScheme.Colors.ToString())
            {
                BasicAdvColorPickerVisible = false;
                ThemeButtonsVisible = true;
                foreach (var item in ThemeButtonCollection)
                {
                    if (item.MenuData == CommonAnimationTheme.Neon.ToString())
                    {
                        _animationData.Animations[_currentEffect].Theme = CommonAnimationTheme.Neon;
                        item.MenuChecked = true;
                        break;
                    }
                }
            }
            else if (obj == KeyboardLightingConsts.KbColorScheme.CustomColors.ToString())
            {
                BasicAdvColorPickerVisible = true;
                ThemeButtonsVisible = false;
                // Marks stage button 0 checked and shows CustomColor[0] in the picker, so the list
                // must hold at least one color when custom is chosen.
                UpdateStageEditedColor(0);
                UpdateColorPickerValue(_animationData.Animations[_currentEffect].CustomColor[0].ToString());
                _animationData.Animations[_currentEffect].Theme = CommonAnimationTheme.Custom;
            }

            StartAnimationPreview(_animationData);
            UpdateCommonButtonsEnableStatus();
        }

        #region Theme Buttons

        public bool ThemeButtonsVisible
        {
            get => _themeButtonsVisible;
            set => SetProperty(ref _themeButtonsVisible, value);
        }

        public ObservableCollection<IMenuItem> ThemeButtonCollection
        {
            get => _themeButtonCollection;
            set => SetProperty(ref _themeButtonCollection, value);
        }

        /// <summary>
        /// Three theme buttons for Breathing, with Volcano checked first. The Volcano button
        /// carries CommonAnimationTheme.Neon as its data, the value OnThemeBtnClicked parses and
        /// OnSchemeBtnClicked looks for. The group name is shared with the color cycle set;
        /// ComboBoxChange binds only one set at a time.
        /// </summary>
        private ObservableCollection<IMenuItem> GetBreathingThemeButtons()
        {
            string groupName = "DrxChassisThemeGroup";

            return new ObservableCollection<IMenuItem>()
            {
                new MiniMenuItem()
                {
                   MenuName= Resources.Text_Volcano,
                   MenuImage = @"/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-volcano-gradient.png",
                   MenuCommand = ThemeBtnClickedCmd,
                   MenuData = CommonAnimationTheme.Neon.ToString(),
                   MenuStyle = Application.Current.Resources["ShorterThemeMenuButtonStyle"] as Style,
                   MenuGroupName = groupName,
                   Menu2ndStyle = LocalResource["ThemeMenuButtonMiniViewStyle"] as Style,
                   Menu2ndGroupName = _prefixMiniGroupName + groupName,
                   MenuVisibility = true,
                   MenuChecked = true
                },
                new MiniMenuItem()
                {
                   MenuName= Resources.Text_Jungle,
                   MenuImage = @"/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-jungle-gradient.png",
                   MenuCommand = ThemeBtnClickedCmd,
                   MenuData = CommonAnimationTheme.Jungle.ToString(),
                   MenuStyle = Application.Current.Resources["ShorterThemeMenuButtonStyle"] as Style,
                   MenuGroupName = groupName,
                   Menu2ndStyle = LocalResource["ThemeMenuButtonMiniViewStyle"] as Style,
                   Menu2ndGroupName = _prefixMiniGroupName + groupName,
                   MenuVisibility = true,
                   MenuChecked = false
                },
                new MiniMenuItem()
                {
                   MenuName= Resources.Text_Ocean,
                   MenuImage = @"/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-ocean-gradient.png",
                   MenuCommand = ThemeBtnClickedCmd,
                   MenuData = CommonAnimationTheme.Ocean.ToString(),
                   MenuStyle = Application.Current.Resources["ShorterThemeMenuButtonStyle"] as Style,
                   MenuGroupName = groupName,
                   Menu2ndStyle = LocalResource["ThemeMenuButtonMiniViewStyle"] as Style,
                   Menu2ndGroupName = _prefixMiniGroupName + groupName,
                   MenuVisibility = true,
                   MenuChecked = false
                }
            };
        }

        /// <summary>
        /// Five theme buttons for ColorCycle, with Galaxy checked first. It adds Galaxy and Unicorn
        /// to the three breathing themes. Every MenuData is a CommonAnimationTheme name so that
        /// OnThemeBtnClicked can parse it.
        /// </summary>
        private ObservableCollection<IMenuItem> GetColorCycleThemeButtons()
        {
            string groupName = "DrxChassisThemeGroup";

            return new ObservableCollection<IMenuItem>()
            {
                new MiniMenuItem()
                {
                   MenuName= Resources.Text_Galaxy,
                   MenuImage = @"/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-galaxy-gradient.png",
                   MenuCommand = ThemeBtnClickedCmd,
                   MenuData = CommonAnimationTheme.Galaxy.ToString(),
                   MenuStyle = Application.Current.Resources["ShorterThemeMenuButtonStyle"] as Style,
                   MenuGroupName = groupName,
                   Menu2ndStyle = LocalResource["ThemeMenuButtonMiniViewStyle"] as Style,
                   Menu2ndGroupName = _prefixMiniGroupName + groupName,
                   MenuVisibility = true,
                   MenuChecked = true
                },
                new MiniMenuItem()
                {
                   MenuName= Resources.Text_Volcano,
                   MenuImage = @"/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-volcano-gradient.png",
                   MenuCommand = ThemeBtnClickedCmd,
                   MenuData = CommonAnimationTheme.Neon.ToString(),
                   MenuStyle = Application.Current.Resources["ShorterThemeMenuButtonStyle"] as Style,
                   MenuGroupName = groupName,
                   Menu2ndStyle = LocalResource["ThemeMenuButtonMiniViewStyle"] as Style,
                   Menu2ndGroupName = _prefixMiniGroupName + groupName,
                   MenuVisibility = true,
                   MenuChecked = false
                },
                new MiniMenuItem()
                {
                   MenuName= Resources.Text_Jungle,
                   MenuImage = @"/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-jungle-gradient.png",
                   MenuCommand = ThemeBtnClickedCmd,
                   MenuData = CommonAnimationTheme.Jungle.ToString(),
                   MenuStyle = Application.Current.Resources["ShorterThemeMenuButtonStyle"] as Style,
                   MenuGroupName = groupName,
                   Menu2ndStyle = LocalResource["ThemeMenuButtonMiniViewStyle"] as Style,
                   Menu2ndGroupName = _prefixMiniGroupName + groupName,
                   MenuVisibility = true,
                   MenuChecked = false
                },
                new MiniMenuItem()
                {
                   MenuName= Resources.Text_Ocean,
                   MenuImage = @"/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-ocean-gradient.png",
                   MenuCommand = ThemeBtnClickedCmd,
                   MenuData = CommonAnimationTheme.Ocean.ToString(),
                   MenuStyle = Application.Current.Resources["ShorterThemeMenuButtonStyle"] as Style,
                   MenuGroupName = groupName,
                   Menu2ndStyle = LocalResource["ThemeMenuButtonMiniViewStyle"] as Style,
                   Menu2ndGroupName = _prefixMiniGroupName + groupName,
                   MenuVisibility = true,
                   MenuChecked = false
                },
                new MiniMenuItem()
                {
                   MenuName= Resources.Text_Unicorn,
                   MenuImage = @"/IXVEVO.Omen.Core.UI.Common;component/Assets/unicorn_gradient@3x.png",
                   MenuCommand = ThemeBtnClickedCmd,
                   MenuData = CommonAnimationTheme.Unicorn.ToString(),
                   MenuStyle = Application.Current.Resources["ShorterThemeMenuButtonStyle"] as Style,
                   MenuGroupName = groupName,
                   Menu2ndStyle = LocalResource["ThemeMenuButtonMiniViewStyle"] as Style,
                   Menu2ndGroupName = _prefixMiniGroupName + groupName,
                   MenuVisibility = true,
                   MenuChecked = false
                }
            };
        }

        public DelegateCommand<string> ThemeBtnClickedCmd => _themeBtnClickedCmd ?? (_themeBtnClickedCmd = new DelegateCommand<string>(OnThemeBtnClicked));
        /// <summary>
        /// Enum.Parse turns the button's MenuData back into CommonAnimationTheme and throws if it
        /// is not a member name, so new theme buttons must use ToString of a theme as their data.
        /// </summary>
        private void OnThemeBtnClicked(string obj)
        {
            CommonAnimationTheme targetTheme = (CommonAnimationTheme)Enum.Parse(typeof(CommonAnimationTheme), obj);

            _animationData.Animations[_currentEffect].Theme = targetTheme;

            StartAnimationPreview(_animationData);
            UpdateCommonButtonsEnableStatus();
        }

        #endregion

        #region Stage areaAdd / Delete Buttons
        public ObservableCollection<IMenuItem> AddDelColorButtonCollection
        {
            get => _addDelColorButtonCollection;
            set => SetProperty(ref _addDelColorButtonCollection, value);
        }

        /// <summary>
        /// Builds four stage slots, so the view shows at most four custom color stages. Only slot 1
        /// starts visible and all start disabled; UpdateStageEditedColor later sets their real
        /// state from the data. The call also resets _selectedStageIndex to 0.
        /// </summary>
        public ObservableCollection<IMenuItem> GetStageButtonCollection()
        {
            _selectedStageIndex = 0;
            return new ObservableCollection<IMenuItem>
            {
                new MiniKBLightingAniMenuItem
                {
                     MenuName= "1",
                     MenuCommand = StageSelectedCommand,
                     MenuAddCommand=AddStageBtnCmd,
                     MenuDeleteCommand=DelStageBtnCmd,
                     MenuData="1",
                     MenuVisibility = true,
                     MenuEnabled = false,
                     MenuGroupName = "DrxChassisAniDelColor",
                     Menu2ndGroupName = "MiniDrxChassisAniDelColor",
                     MenuImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-delete-icon.png",
                     MenuImage2 = "/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-add-color.png"
                },
                new MiniKBLightingAniMenuItem
                {
                     MenuName= "2",
                     MenuCommand = StageSelectedCommand,
                     MenuAddCommand=AddStageBtnCmd,
                     MenuDeleteCommand=DelStageBtnCmd,
                     MenuData="2",
                     MenuVisibility = false,
                     MenuEnabled = false,
                     MenuGroupName = "DrxChassisAniDelColor",
                     Menu2ndGroupName = "MiniDrxChassisAniDelColor",
                     MenuImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-delete-icon.png",
                     MenuImage2 = "/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-add-color.png"
                },
                new MiniKBLightingAniMenuItem
                {
                     MenuName= "3",
                     MenuCommand = StageSelectedCommand,
                     MenuAddCommand=AddStageBtnCmd,
                     MenuDeleteCommand=DelStageBtnCmd,
                     MenuData="3",
                     MenuVisibility = false,
                     MenuEnabled = false,
                     MenuGroupName = "DrxChassisAniDelColor",
                     Menu2ndGroupName = "MiniDrxChassisAniDelColor",
                     MenuImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-delete-icon.png",
                     MenuImage2 = "/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-add-color.png"
                },
                new MiniKBLightingAniMenuItem
                {
                     MenuName= "4",
                     MenuCommand = StageSelectedCommand,
                     MenuAddCommand=AddStageBtnCmd,
                     MenuDeleteCommand=DelStageBtnCmd,
                     MenuData="4",
                     MenuVisibility = false,
                     MenuEnabled = false,
                     MenuGroupName = "DrxChassisAniDelColor",
                     Menu2ndGroupName = "MiniDrxChassisAniDelColor",
                     MenuImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-delete-icon.png",
                     MenuImage2 = "/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-add-color.png"
                }
            };
        }

        public DelegateCommand<string> StageSelectedCommand => _stageSelectedCommand ??
                (_stageSelectedCommand = new DelegateCommand<string>(OnStageSelectedClick));

        public DelegateCommand<string> AddStageBtnCmd => _addStageBtnCmd ??
              (_addStageBtnCmd = new DelegateCommand<string>(OnStageAddColorClick));

        public DelegateCommand<string> DelStageBtnCmd => _delStageBtnCmd ??
              (_delStageBtnCmd = new DelegateCommand<string>(OnStageDeleteClick));

        /// <summary>
        /// Deletes the clicked stage (MenuData "3" removes index 2). It then selects the new last
        /// stage, matching what EditColorStage has just loaded into the picker.
        /// </summary>
        protected void OnStageDeleteClick(string obj)
        {
            _selectedStageIndex = int.Parse(obj.ToString()) - 1;
            EditColorStage(ChassisLightingConsts.PhaseButtonAction.DeletePhase, _selectedStageIndex);
            _selectedStageIndex = _animationData.Animations[_currentEffect].CustomColor.Count - 1;
            UpdateCommonButtonsEnableStatus();
        }
        /// <summary>
        /// Appends a stage and selects it. With two colors, the new color lands at index 2 and
        /// _selectedStageIndex becomes 2.
        /// </summary>
        protected void OnStageAddColorClick(string obj)
        {
            EditColorStage(ChassisLightingConsts.PhaseButtonAction.AddPhase);
            _selectedStageIndex = _animationData.Animations[_currentEffect].CustomColor.Count - 1;
            UpdateCommonButtonsEnableStatus();
        }
        /// <summary>
        /// Only moves the selection and the picker value; the data and the preview stay unchanged.
        /// </summary>
        private void OnStageSelectedClick(string obj)
        {
            _selectedStageIndex = int.Parse(obj.ToString()) - 1;
            EditColorStage(ChassisLightingConsts.PhaseButtonAction.SelectPhase, _selectedStageIndex);
        }

        /// <summary>
        /// DeletePhase and SelectPhase need a valid index, while AddPhase ignores it. Add and
        /// delete both end by selecting the last stage and restarting the preview. Select only
        /// updates the buttons and the picker.
        /// </summary>
        private void EditColorStage(ChassisLightingConsts.PhaseButtonAction act, int index = -1)
        {
            switch (act)
            {
                case ChassisLightingConsts.PhaseButtonAction.AddPhase:
                    // The application brush is added as is. The preview later clones custom colors
                    // in BuildOnScreenAnimationColorBrush before animating them.
                    _animationData.Animations[_currentEffect].CustomColor.Add(Application.Current.Resources["OmenRed2019"] as SolidColorBrush);
                    int lastIndex = _animationData.Animations[_currentEffect].CustomColor.Count - 1;
                    UpdateStageEditedColor(lastIndex);
                    UpdateColorPickerValue(_animationData.Animations[_currentEffect].CustomColor[lastIndex].ToString());
                    StartAnimationPreview(_animationData);
                    break;
                case ChassisLightingConsts.PhaseButtonAction.DeletePhase:
                    _animationData.Animations[_currentEffect].CustomColor.RemoveAt(index);
                    // After a removal the last remaining stage becomes the edited one, whichever
                    // position was deleted. Removing index 0 of three colors leaves two and
                    // selects index 1.
                    int lastColorIndex = _animationData.Animations[_currentEffect].CustomColor.Count - 1;
                    UpdateStageEditedColor(lastColorIndex);
                    UpdateColorPickerValue(_animationData.Animations[_currentEffect].CustomColor[lastColorIndex].ToString());
                    StartAnimationPreview(_animationData);
                    break;
                case ChassisLightingConsts.PhaseButtonAction.SelectPhase:
                    UpdateStageEditedColor(index);
                    UpdateColorPickerValue(_animationData.Animations[_currentEffect].CustomColor[index].ToString());
                    break;
            }
        }

        /// <summary>
        /// Recomputes every stage slot from the current effect's CustomColor list and checks the
        /// slot at selectedIdx. A slot holding a color shows it as its background. The slot just
        /// past the last color stays enabled with MenuVisibility false, and slots beyond that are
        /// hidden and disabled. With two colors: slots 0 and 1 are colored, slot 2 is enabled but
        /// not visible, slot 3 is off. AudioPulse and SystemVitals do not edit stages, so they
        /// return at once.
        /// </summary>
        protected void UpdateStageEditedColor(int selectedIdx)
        {
            if (_currentEffect == ChassisAnimationType.AudioPulse || _currentEffect == ChassisAnimationType.SystemVitals)
            {
                return;
            }

            for (int i = 0; i < AddDelColorButtonCollection.Count; i++)
            {
                // Each slot is cast to KBLightingAniMenuItem and, to set its color, to
                // SelectedZoneMenuItem. The collection must therefore hold items that fit both
                // casts, as the MiniKBLightingAniMenuItem objects from GetStageButtonCollection
                // do.
                KBLightingAniMenuItem customItem = (KBLightingAniMenuItem)AddDelColorButtonCollection[i];
                customItem.MenuEnabled = true;
                customItem.MenuVisibility = true;
                ChassisBasicAnimation animation = _animationData.Animations[_currentEffect];
                if (i < animation.CustomColor.Count)
                {
                    ((SelectedZoneMenuItem)customItem).MenuBackgroundBrush = animation.CustomColor[i];
                }
                else if (i == animation.CustomColor.Count)
                {
                    customItem.MenuVisibility = false;
                }
                else
                {
                    customItem.MenuVisibility = false;
                    customItem.MenuEnabled = false;
                }
                // Only the slot at selectedIdx is set checked; the loop never sets MenuChecked to
                // false on the others.
                if (i == selectedIdx)
                {
                    customItem.MenuChecked = true;
                    UpdateDeleteBtnVisibility(customItem, i);
                }
            }
        }

        /// <summary>
        /// Clears every delete button, then shows one on the selected slot only while more than one
        /// color remains, so the last stage cannot be deleted from the view.
        /// </summary>
        protected void UpdateDeleteBtnVisibility(KBLightingAniMenuItem selectedItem, int index)
        {
            var animation = _animationData.Animations[_currentEffect];
            foreach (KBLightingAniMenuItem customItem in AddDelColorButtonCollection)
            {
                customItem.MenuDeleteBtnVisibility = false;
            }
            if (animation.CustomColor.Count > 1)
            {
                selectedItem.MenuDeleteBtnVisibility = true;
            }
        }

        #endregion

        #region Speed
        /// <summary>
        /// The setter's side effects run on every assignment, even when the value is unchanged,
        /// because SetProperty's result is not checked. So each UpdateSpeedSlider call restarts the
        /// preview for Breathing and ColorCycle. For other effects the value is only stored.
        /// </summary>
        public KeyboardLightingConsts.LedRunSpeed Speed
        {
            get => _speed;
            set
            {
                SetProperty(ref _speed, value);
                if (_currentEffect == ChassisAnimationType.Breathing ||
                    _currentEffect == ChassisAnimationType.ColorCycle)
                {
                    _animationData.Animations[_currentEffect].Speed = _speed;
                    StartAnimationPreview(_animationData);
                    UpdateCommonButtonsEnableStatus();
                }
            }
        }
        #endregion

        #region Audio Mode

        public bool AudioModeVisble
        {
            get => _audioModeVisble;
            set => SetProperty(ref _audioModeVisble, value);
        }
        public ObservableCollection<IMenuItem> AudioModeButtonCollection
        {
            get => _audioModeButtonCollection;
            set => SetProperty(ref _audioModeButtonCollection, value);
        }

        /// <summary>
        /// The MenuData literals "Treble" and "Bass" must match the AudioTrebleBass member names,
        /// because UpdateButtonCheckStatus checks these buttons by comparing with the enum's
        /// ToString.
        /// </summary>
        private ObservableCollection<IMenuItem> GetAudioModeButtonCollection()
        {
            return new ObservableCollection<IMenuItem>()
            {
                new MiniMenuItem()
                {
                   MenuName= Resources.Text_TrebleCapital,
                   MenuCommand = AudioModeClickedCommand,
                   MenuData = "Treble",
                   MenuStyle = Application.Current.Resources["ChassisLightingModeMenuButtonStyle"] as Style,
                   MenuGroupName = "DrxChassisAudioModeGroup",
                   Menu2ndStyle = LocalResource["LightingModeMenuButtonMiniViewStyle"] as Style,
                   Menu2ndGroupName = "MiniDrxChassisAudioModeGroup",
                   MenuChecked = true
                },
               new MiniMenuItem()
                {
                   MenuName= Resources.Text_BassCapital,
                   MenuCommand = AudioModeClickedCommand,
                   MenuData = "Bass",
                   MenuStyle = Application.Current.Resources["ChassisLightingModeMenuButtonStyle"] as Style,
                   MenuGroupName = "DrxChassisAudioModeGroup",
                   Menu2ndStyle = LocalResource["LightingModeMenuButtonMiniViewStyle"] as Style,
                   Menu2ndGroupName = "MiniDrxChassisAudioModeGroup",
                   MenuChecked = false
                }
            };
        }

        public DelegateCommand<string> AudioModeClickedCommand => _audioModeClickCommand ?? (_audioModeClickCommand = new DelegateCommand<string>(OnAudioModeClicked));

        /// <summary>
        /// Any value other than "Treble" selects Bass.
        /// </summary>
        private void OnAudioModeClicked(string obj)
        {
            var targetMode = obj == "Treble" ? AudioTrebleBass.Treble : AudioTrebleBass.Bass;
            _animationData.AudioPulse.AudioPulse = targetMode;

            StartAnimationPreview(_animationData);
            UpdateCommonButtonsEnableStatus();
        }

        #endregion


        #region System Vitals

        public SystemVitals CurrentSystemMode
        {
            get => _currentSystemMode;
            set => SetProperty(ref _currentSystemMode, value);
        }
        public SystemVitalsPreset CurrentSystemPreset
        {
            get => _currentSystemPreset;
            set => SetProperty(ref _currentSystemPreset, value);
        }

        public bool SystemVitalsSchemeButtonsVisible
        {
            get => _systemVitalsSchemeButtonsVisible;
            set => SetProperty(ref _systemVitalsSchemeButtonsVisible, value);
        }
        public ObservableCollection<IMenuItem> SystemVitalsScheme_Collection
        {
            get => _systemVitalsScheme_Collection;
            set => SetProperty(ref _systemVitalsScheme_Collection, value);
        }
        public ObservableCollection<IMenuItem> SystemVitalsTheme_Collection
        {
            get => _systemVitalsTheme_Collection;
            set => SetProperty(ref _systemVitalsTheme_Collection, value);
        }

        /// <summary>
        /// Gradient preset buttons, none checked at start. Each MenuData is a SystemVitalsPreset
        /// name parsed by OnSystemVitalThemeChecked. Each preset also needs a color table loaded by
        /// the constructor before the vitals preview indexes it.
        /// </summary>
        private ObservableCollection<IMenuItem> GetSystemVitalsGradientButtonCollection()
        {
            return new ObservableCollection<IMenuItem>()
            {
                new MiniMenuItem()
                {
                   MenuName= Resources.Text_Gradient1,
                   MenuImage=@"/IXVEVO.Omen.Core.UI.Common;component/Assets/SysGradient1.png",
                   MenuCommand = SystemVitalThemeButtonClickedCommand,
                   MenuData =  SystemVitalsPreset.Gradient1.ToString(),
                   MenuStyle = Application.Current.Resources["ShorterThemeMenuButtonStyle"] as Style,
                   MenuGroupName = "DrxChassisSystemVitalsGradientGroup",
                   Menu2ndStyle = LocalResource["ThemeMenuButtonMiniViewStyle"] as Style,
                   Menu2ndGroupName = "MiniDrxChassisSystemVitalsGradientGroup",
                   MenuChecked = false,
                   MenuVisibility =true
                },
               new MiniMenuItem()
                {
                   MenuName= Resources.Text_Gradient2,
                   MenuImage=@"/IXVEVO.Omen.Core.UI.Common;component/Assets/SysGradient2.png",
                   MenuCommand = SystemVitalThemeButtonClickedCommand,
                   MenuData = SystemVitalsPreset.Gradient2.ToString(),
                   MenuStyle = Application.Current.Resources["ShorterThemeMenuButtonStyle"] as Style,
                   MenuGroupName = "DrxChassisSystemVitalsGradientGroup",
                   Menu2ndStyle = LocalResource["ThemeMenuButtonMiniViewStyle"] as Style,
                   Menu2ndGroupName = "MiniDrxChassisSystemVitalsGradientGroup",
                   MenuChecked = false,
                   MenuVisibility = true
                }
            };
        }

        /// <summary>
        /// Mode buttons for four vitals, none checked at start until UpdateButtonCheckStatus checks
        /// the stored mode. MenuData is the SystemVitals name, which also decides which shared
        /// sample GetSystemVitalValue returns.
        /// </summary>
        private ObservableCollection<IMenuItem> GetSystemVitalsSchemeButtonCollection()
        {
            return new ObservableCollection<IMenuItem>()
            {
                new MiniMenuItem()
                {
                   MenuName= Resources.Text_CPU_Utilization,
                   MenuCommand = SystemVitalSchemeButtonClickedCommand,
                   MenuData = SystemVitals.CpuUtilization.ToString(),
                   MenuStyle = Application.Current.Resources["ChassisLightingModeMenuButtonStyle"] as Style,
                   MenuGroupName = "DrxChassisSystemVitalSchemeGroup",
                   Menu2ndStyle = LocalResource["SystemVitalsMenuButtonMiniViewStyle"] as Style,
                   Menu2ndGroupName = "MiniDrxChassisSystemVitalSchemeGroup",
                   MenuChecked = false,
                   MenuVisibility = true
                },
               new MiniMenuItem()
                {
                   MenuName= Resources.Text_CPU_Temperature,
                   MenuCommand = SystemVitalSchemeButtonClickedCommand,
                   MenuData = SystemVitals.CpuTemperature.ToString(),
                   MenuStyle = Application.Current.Resources["ChassisLightingModeMenuButtonStyle"] as Style,
                   MenuGroupName = "DrxChassisSystemVitalSchemeGroup",
                   Menu2ndStyle = LocalResource["SystemVitalsMenuButtonMiniViewStyle"] as Style,
                   Menu2ndGroupName = "MiniDrxChassisSystemVitalSchemeGroup",
                   MenuChecked = false,
                   MenuVisibility = true
                },
               new MiniMenuItem()
                {
                   MenuName= Resources.Text_GpuUsage,
                   MenuCommand = SystemVitalSchemeButtonClickedCommand,
                   MenuData = SystemVitals.GpuUtilization.ToString(),
                   MenuStyle = Application.Current.Resources["ChassisLightingModeMenuButtonStyle"] as Style,
                   MenuGroupName = "DrxChassisSystemVitalSchemeGroup",
                   Menu2ndStyle = LocalResource["SystemVitalsMenuButtonMiniViewStyle"] as Style,
                   Menu2ndGroupName = "MiniDrxChassisSystemVitalSchemeGroup",
                   MenuChecked = false,
                   MenuVisibility = true
               },
               new MiniMenuItem()
                {
                   MenuName= Resources.Text_GPUTemperature,
                   MenuCommand = SystemVitalSchemeButtonClickedCommand,
                   MenuData = SystemVitals.GpuTemperature.ToString(),
                   MenuStyle = Application.Current.Resources["ChassisLightingModeMenuButtonStyle"] as Style,
                   MenuGroupName = "DrxChassisSystemVitalSchemeGroup",
                   Menu2ndStyle = LocalResource["SystemVitalsMenuButtonMiniViewStyle"] as Style,
                   Menu2ndGroupName = "MiniDrxChassisSystemVitalSchemeGroup",
                   MenuChecked = false,
                   MenuVisibility = true
                }
            };
        }
        /// <summary>
        /// Latest GPU and CPU samples. They are static, so every instance shares them.
        /// ReceiveMsg_PerformanceMonitor overwrites them from pipe messages, and the system vitals
        /// loop reads them on a worker thread.
        /// </summary>
        private static PerformanceMonitorData_Simple _gpu_Perf_Data = new PerformanceMonitorData_Simple();
        private static PerformanceMonitorData_Simple _cpu_Perf_Data = new PerformanceMonitorData_Simple();

        public DelegateCommand<string> SystemVitalSchemeButtonClickedCommand => _systemVitalSchemeButtonClickedCommand ?? (_systemVitalSchemeButtonClickedCommand = new DelegateCommand<string>(OnSystemVitalSchemeChecked));
        /// <summary>
        /// Parses the mode and records it in both CurrentSystemMode and the working data. It then
        /// restarts the preview, so the sampling loop reads the newly chosen vital.
        /// </summary>
        private void OnSystemVitalSchemeChecked(string obj)
        {
            CurrentSystemMode = (SystemVitals)Enum.Parse(typeof(SystemVitals), obj);
            _animationData.SystemVital.Mode = CurrentSystemMode;
            StartAnimationPreview(_animationData);
            UpdateCommonButtonsEnableStatus();
        }

        public DelegateCommand<string> SystemVitalThemeButtonClickedCommand => _systemVitalThemeButtonClickedCommand ?? (_systemVitalThemeButtonClickedCommand = new DelegateCommand<string>(OnSystemVitalThemeChecked));
        /// <summary>
        /// Same flow for the gradient preset: the new preset takes effect because the restarted
        /// preview rebuilds its color list from the matching table.
        /// </summary>
        private void OnSystemVitalThemeChecked(string obj)
        {
            CurrentSystemPreset = (SystemVitalsPreset)Enum.Parse(typeof(SystemVitalsPreset), obj);
            _animationData.SystemVital.Preset = CurrentSystemPreset;
            StartAnimationPreview(_animationData);
            UpdateCommonButtonsEnableStatus();
        }

        #endregion

        /// <summary>
        /// These point at items 0, 1 and 2 of CommonButtonCollection once the constructor builds
        /// it. They are null before that, which UpdateCommonButtonsEnableStatus checks.
        /// </summary>
        public IMenuItem ResetButton { get; set; }

        public IMenuItem DiscardButton { get; set; }

        public IMenuItem ApplyButton { get; set; }

        #region ComboBox Control
        public IMenuItem EffectComboBox
        {
            get => _effectComboBox;
            set => SetProperty(ref _effectComboBox, value);
        }
        public DelegateCommand<ComboBoxMenuItem> ComboBoxSelectedChangeCommand =>
            _comboBoxSelectedChangeCommand ?? (_comboBoxSelectedChangeCommand = new DelegateCommand<ComboBoxMenuItem>(ComboBoxChange));

        /// <summary>
        /// Item order must match the numeric values of ChassisAnimationType. ComboBoxChange turns
        /// the selected index straight into the enum, and UpdateUI sets the index from the enum's
        /// integer value.
        /// </summary>
        private IMenuItem GetEffectComboBox()
        {
            var EffectComboBox = new MiniComboBoxMenuItem()
            {
                MenuStyle = Application.Current.Resources["ComboBoxStyle1"] as Style,
                MenuItemContainerStyle = Application.Current.Resources["ComboBoxItemStyle1"] as Style,
                Menu2ndStyle = LocalResource["ComboBoxMiniViewStyle"] as Style,
                MenuItem2ndContainerStyle = LocalResource["ComboBoxItemMiniViewStyle"] as Style,
                MenuSelectionChangedCommand = ComboBoxSelectedChangeCommand,
                MenuItemsSource = new ObservableCollection<IMenuItem>()
                {
                    new MenuItem(){MenuName= Resources.Text_Breathing,
                                   MenuData = ChassisAnimationType.Breathing.ToString()},
                    new MenuItem(){MenuName= Resources.Text_ColorCycle,
                                   MenuData = ChassisAnimationType.ColorCycle.ToString()},
                    new MenuItem(){MenuName= Resources.Text_AudioPulse,
                                   MenuData = ChassisAnimationType.AudioPulse.ToString()},

                    #region System Vitals Mode
                    new MenuItem(){MenuName= Resources.Text_SystemMonitoring,
                                   MenuData = ChassisAnimationType.SystemVitals.ToString()},
                    #endregion

                }
            };

            CountingMaxLengthOfCombo(EffectComboBox);
            EffectComboBox.MenuWidth = _comboboxActualWidth;
            EffectComboBox.Menu2ndWidth = _combobox2ndActualWidth;
            return EffectComboBox;
        }

        /// <summary>
        /// Sizes both widths from the longest item name, with a floor of 19 characters, at 11 units
        /// per character for the desktop style and 23 for the mini style. If no name is longer than
        /// 19 characters, the widths are 209 and 437; a 24-character name gives 264 and 552.
        /// </summary>
        private void CountingMaxLengthOfCombo(MiniComboBoxMenuItem comboObj)
        {
            #region Prevent string cutoff on minimal style combo box
            int maxNameLength = 19000 / 1000; //widthPolicy = 19000
            foreach (IMenuItem item in comboObj.MenuItemsSource)
            {
                maxNameLength = item.MenuName.Length > maxNameLength ? item.MenuName.Length : maxNameLength;
            }
            _comboboxActualWidth = maxNameLength * 11;
            _combobox2ndActualWidth = maxNameLength * 23;
            #endregion
        }

        /// <summary>
        /// Set to 208 in the constructor and overwritten by CountingMaxLengthOfCombo when the combo
        /// box is built.
        /// </summary>
        private int _comboboxActualWidth;
        private int _combobox2ndActualWidth;

        private Dictionary<ChassisAnimationType, int> _comboIndexMap = new Dictionary<ChassisAnimationType, int>()
        {
            {ChassisAnimationType.Breathing, (int)ChassisAnimationType.Breathing},
            {ChassisAnimationType.ColorCycle, (int)ChassisAnimationType.ColorCycle},
            {ChassisAnimationType.AudioPulse, (int)ChassisAnimationType.AudioPulse },
            {ChassisAnimationType.SystemVitals, (int)ChassisAnimationType.SystemVitals }
        };

        /// <summary>
        /// Enum.Parse accepts the index as a numeric string, so index 1 becomes the member whose
        /// value is 1. _animationData is then replaced with what UserStore returns. Breathing gets
        /// the breathing themes and every other type the color cycle themes. The stage-based
        /// effects load stage 0 into the buttons and picker, AudioPulse loads its single color, and
        /// SystemVitals loads none.
        /// </summary>
        private void ComboBoxChange(ComboBoxMenuItem obj)
        {
            _currentEffect = (ChassisAnimationType)(Enum.Parse(typeof(ChassisAnimationType), obj.MenuSelectedIndex.ToString()));
            _animationData = _model.ChassisSubModel[ChassisSubModel.UserStore].GetAnimationData();
            _animationData.Type = _currentEffect;

            if (_currentEffect == ChassisAnimationType.Breathing)
            {
                ThemeButtonCollection = _breathingThemesCollection;
            }
            else
            {
                ThemeButtonCollection = _colorCycleThemesCollection;
            }

            if (_currentEffect == ChassisAnimationType.Breathing ||
                _currentEffect == ChassisAnimationType.ColorCycle)
            {
                _selectedStageIndex = 0;
                UpdateStageEditedColor(_selectedStageIndex);
                UpdateColorPickerValue(_animationData.Animations[_currentEffect].CustomColor[_selectedStageIndex].ToString());
            }
            else if (_currentEffect == ChassisAnimationType.AudioPulse)
            {
                UpdateColorPickerValue(_animationData.AudioPulse.ColorBrush.ToString());
            }

            // UpdateSpeedSlider assigns Speed, whose setter restarts the preview a second time for
            // Breathing and ColorCycle. The visibility, checked states and common buttons are then
            // brought in line with the new effect.
            StartAnimationPreview(_animationData);
            UpdateSpeedSlider();
            UpdateColorPickerVisibility();
            UpdateButtonCheckStatus();
            UpdateCommonButtonsEnableStatus();
        }
        #endregion

        #region Common Apply / Undo / Reset Buttons
        private DelegateCommand<string> CommonButtonsClickCommand => _commonButtonsClickCommand ?? (_commonButtonsClickCommand = new DelegateCommand<string>(CommonButtonsClickCommandExecute));
        /// <summary>
        /// Reset, Discard and Apply come in this fixed order because the constructor takes them by
        /// index 0, 1 and 2. All start disabled, and Reset also starts hidden.
        /// </summary>
        private ObservableCollection<IMenuItem> GetCommonButtonCollection()
        {
            return new ObservableCollection<IMenuItem>()
            {
                new MenuItem()
                {
                   MenuName = IXVEVO.Omen.DraxLightingModule.Properties.Resources.Text_ResetToDefault,
                   MenuCommand = CommonButtonsClickCommand,
                   MenuData = KeyboardLightingConsts.CommonButtonActions.Reset.ToString(),
                   MenuVisibility = false,
                   MenuEnabled = false,
                   MenuImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/MiniCommonButtons/Reset.png"
                },
                new MenuItem()
                {
                   MenuName=IXVEVO.Omen.DraxLightingModule.Properties.Resources.Text_DiscardChanges,
                   MenuCommand = CommonButtonsClickCommand,
                   MenuData = KeyboardLightingConsts.CommonButtonActions.Discard.ToString(),
                   MenuStyle = Application.Current.Resources["StyleIntelOCButton"] as Style,
                   MenuVisibility = true,
                   MenuEnabled = false,
                   MenuImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/MiniCommonButtons/Discard.png"
                },
                new MenuItem()
                {
                   MenuName=IXVEVO.Omen.DraxLightingModule.Properties.Resources.Text_Apply,
                   MenuCommand = CommonButtonsClickCommand,
                   MenuData = KeyboardLightingConsts.CommonButtonActions.Apply.ToString(),
                   MenuStyle = Application.Current.Resources["StyleIntelOCButton"] as Style,
                   MenuVisibility = true,
                   MenuEnabled = false,
                   MenuImage = "/IXVEVO.Omen.Core.UI.Common;component/Assets/MiniCommonButtons/Apply.png"
                }
            };
        }
        /// <summary>
        /// Reset is enabled when the current effect's part of the working copy differs from the
        /// Default sub-model; only that part is compared. Apply and Discard are enabled when the
        /// whole copy differs from UserStore or when UserStore's lighting mode is not Animation. So
        /// entering this view while the chassis uses another mode enables Apply at once.
        /// </summary>
        private void UpdateCommonButtonsEnableStatus()
        {
            var DefaultInfo = _model.ChassisSubModel[ChassisSubModel.Default].GetAnimationData();
            var currentAnimationType = _animationData.Type;
            bool isReset = true;
            switch (currentAnimationType)
            {
                case ChassisAnimationType.Breathing:
                    isReset = _animationData.Animations[ChassisAnimationType.Breathing].ContentEquals(DefaultInfo.Animations[ChassisAnimationType.Breathing]);
                    break;
                case ChassisAnimationType.ColorCycle:
                    isReset = _animationData.Animations[ChassisAnimationType.ColorCycle].ContentEquals(DefaultInfo.Animations[ChassisAnimationType.ColorCycle]);
                    break;
                case ChassisAnimationType.AudioPulse:
                    isReset = _animationData.AudioPulse.ContentEquals(DefaultInfo.AudioPulse);
                    break;
                case ChassisAnimationType.SystemVitals:
                    isReset = _animationData.SystemVital.ContentEquals(DefaultInfo.SystemVital);
                    break;
            }


            // The null checks cover calls made during construction. The constructor's early
            // UpdateSpeedSlider reaches this method through the Speed setter before the common
            // buttons exist.
            if (ResetButton != null)
            {
                ResetButton.MenuEnabled = isReset ? false : true;
            }

            if (DiscardButton != null && ApplyButton != null)
            {
                bool isEnable = (_animationData.ContentEquals(_model.ChassisSubModel[ChassisSubModel.UserStore].GetAnimationData()) && ChassisLightingMode.Animation == _model.ChassisSubModel[ChassisSubModel.UserStore].LightingMode) ? false : true;
                ApplyButton.MenuEnabled = isEnable;
                DiscardButton.MenuEnabled = isEnable;

            }
        }
        /// <summary>
        /// Discard and Apply are handed to the model, and Reset replaces the working copy with the
        /// model's reset result. UpdateUI then runs ComboBoxChange, which reloads _animationData
        /// from UserStore, so after any of the three actions the view shows what that store
        /// returns.
        /// </summary>
        private void CommonButtonsClickCommandExecute(string obj)
        {
            if (obj == KeyboardLightingConsts.CommonButtonActions.Discard.ToString())
            {
                _model.ChassisLightingDiscardChanges();
            }
            else if (obj == KeyboardLightingConsts.CommonButtonActions.Apply.ToString())
            {
                _model.ChassisApplyInAnimationMode(_animationData);
            }
            else if (obj == KeyboardLightingConsts.CommonButtonActions.Reset.ToString())
            {
                _animationData = _model.ChassisResetInAnimationMode();
            }

            UpdateUI();
        }
        #endregion

        #region ColorPicker

        public bool BasicAdvColorPickerVisible
        {
            get => _basicAdvColorPickerVisible;
            set => SetProperty(ref _basicAdvColorPickerVisible, value);
        }

        /// <summary>
        /// One button per color string in ColorPickerConsts.ColorList2019. The string is kept as
        /// MenuData so OnBasicColorButtonClick can convert it back into a brush.
        /// </summary>
        public ObservableCollection<IMenuItem> GetColorButtonCollection(string groupName)
        {
            ObservableCollection<IMenuItem> returnList = new ObservableCollection<IMenuItem>();

            foreach (var colorString in ColorPickerConsts.ColorList2019)
            {
                returnList.Add(new MiniColorPickerMenuItem()
                {
                    MenuColor = (SolidColorBrush)KBAdvColorConverter.conv.ConvertFromString(colorString),
                    MenuCommand = ColorClick,
                    MenuData = colorString,
                    MenuStyle = Application.Current.Resources["BorderColorButtonStyle"] as Style,
                    MenuGroupName = groupName,
                    Menu2ndStyle = Application.Current.Resources["MiniBorderColorButtonStyle"] as Style,
                    Menu2ndGroupName = _prefixMiniGroupName + groupName
                });
            }
            return returnList;
        }

        protected DelegateCommand<string> ColorClick => _colorClick ?? (_colorClick = new DelegateCommand<string>(OnBasicColorButtonClick));

        /// <summary>
        /// The clicked color string is parsed and shown in the picker. For Breathing and ColorCycle
        /// it is written to the selected stage. For AudioPulse it becomes the audio color, and the
        /// zone swatch gets a clone so the two brushes stay independent. SystemVitals only updates
        /// the picker. Every branch then restarts the preview and refreshes the common buttons.
        /// </summary>
        protected virtual void OnBasicColorButtonClick(string obj)
        {
            var selectedColor = (SolidColorBrush)KBAdvColorConverter.conv.ConvertFromString(obj);
            UpdateColorPickerValue(selectedColor.ToString());
            switch (_currentEffect)
            {
                case ChassisAnimationType.Breathing:
                case ChassisAnimationType.ColorCycle:
                    _animationData.Animations[_currentEffect].CustomColor[_selectedStageIndex] = selectedColor;
                    UpdateStageEditedColor(_selectedStageIndex);
                    break;
                   
                case ChassisAnimationType.AudioPulse:
                    _animationData.AudioPulse.ColorBrush = selectedColor;
                    selectedZoneItem.MenuBackgroundBrush = selectedColor.Clone();
                    UpdateCommonButtonsEnableStatus();

                    break;

            }
            StartAnimationPreview(_animationData);
            UpdateCommonButtonsEnableStatus();
        }

        private IMenuItem GetColorPickerBasicBtn(string groupName)
        {
            return new MenuItem()
            {
                MenuName = Resources.Text_Basic,
                MenuCommand = ColorPickerClickCommand,
                MenuData = KeyboardLightingConsts.ColorPicker.Basic.ToString(),
                MenuChecked = true,
                MenuGroupName = groupName
            };
        }

        private IMenuItem GetColorPickerAdvBtn(string groupName)
        {
            return new MenuItem()
            {
                MenuName = Resources.Text_Advanced,
                MenuCommand = ColorPickerClickCommand,
                MenuData = KeyboardLightingConsts.ColorPicker.Advanced.ToString(),
                MenuChecked = false,
                MenuGroupName = groupName
            };
        }

        private DelegateCommand<string> ColorPickerClickCommand => _colorPickerClickCommand ?? (_colorPickerClickCommand = new DelegateCommand<string>(OnBasicAdvBtnClick));

        /// <summary>
        /// Switches the picker between its basic and advanced tabs, then reloads the picker with
        /// the current stage color or the audio color. Both tabs therefore start from the same
        /// value.
        /// </summary>
        private void OnBasicAdvBtnClick(string obj)
        {
            ColorPickerSelChanged(obj);
            switch (_currentEffect)
            {
                case ChassisAnimationType.Breathing:
                case ChassisAnimationType.ColorCycle:
                    UpdateColorPickerValue(_animationData.Animations[_currentEffect].CustomColor[_selectedStageIndex].ToString());
                    break;
                case ChassisAnimationType.AudioPulse:
                    UpdateColorPickerValue(_animationData.AudioPulse.ColorBrush.ToString());
                    break;
            }
        }

        /// <summary>
        /// Both commands share one backing field, so whichever property is read first creates the
        /// single command instance that both return.
        /// </summary>
        public DelegateCommand MouseLeftButtonUpCommand => _mouseLeftButtonUpAndDragCompletedCommand ?? (_mouseLeftButtonUpAndDragCompletedCommand = new DelegateCommand(SliderThumbDragCompletedOrMouseUpOnTrack));

        public DelegateCommand DragCompletedCommand => _mouseLeftButtonUpAndDragCompletedCommand ?? (_mouseLeftButtonUpAndDragCompletedCommand = new DelegateCommand(SliderThumbDragCompletedOrMouseUpOnTrack));

        /// <summary>
        /// Runs when a slider drag completes or the mouse is released on the track, so the data and
        /// preview change once per gesture rather than on every move. HueThumbColor, inherited from
        /// KBLightingBaseViewModel, is cloned so the stored color does not share a brush with the
        /// picker.
        /// </summary>
        private void SliderThumbDragCompletedOrMouseUpOnTrack()
        {
            switch (_currentEffect)
            {
                case ChassisAnimationType.Breathing:
                case ChassisAnimationType.ColorCycle:
                    _animationData.Animations[_currentEffect].CustomColor[_selectedStageIndex] = HueThumbColor.Clone();
                    UpdateStageEditedColor(_selectedStageIndex);

                    break;
                case ChassisAnimationType.AudioPulse:
                    _animationData.AudioPulse.ColorBrush = HueThumbColor.Clone();
                    break;
            }
            StartAnimationPreview(_animationData);
            UpdateCommonButtonsEnableStatus();

        }


        #endregion

        /// <summary>
        /// Loaded on first access from the module's ChassisLightingStyles.xaml and cached; every
        /// button builder that reads a mini-view style goes through it.
        /// </summary>
        public ResourceDictionary LocalResource
        {
            get
            {
                if (_localResource == null)
                {
                    _localResource = new ResourceDictionary
                    {
                        Source = new Uri("pack://application:,,,/IXVEVO.Omen.DraxLightingModule;component/Styles/ChassisLightingStyles.xaml", UriKind.RelativeOrAbsolute)
                    };
                }

                return _localResource;
            }
        }

        /// <summary>
        /// Brush the view shows as the preview. Each preview start replaces it; breathing and color
        /// cycle then animate it, and the system vitals loop swaps it once a second.
        /// </summary>
        public SolidColorBrush SelectedColorBrush
        {
            get => _selectedColorBrush;
            set => SetProperty(ref _selectedColorBrush, value);
        }

        /// <summary>
        /// Chooses which panels are shown for the data's type. The theme effects show the scheme
        /// buttons, plus either the theme buttons or the picker depending on whether the theme is
        /// Custom. AudioPulse shows the audio band buttons and the picker. SystemVitals shows only
        /// its mode and gradient buttons.
        /// </summary>
        private void UpdateColorPickerVisibility()
        {
            switch (_animationData.Type)
            {
                case ChassisAnimationType.Breathing:
                case ChassisAnimationType.ColorCycle:
                    SchemeButtonsVisible = true;
                    SystemVitalsSchemeButtonsVisible = false;
                    AudioModeVisble = false;
                    if (_animationData.Animations[_animationData.Type].Theme == CommonAnimationTheme.Custom)
                    {
                        ThemeButtonsVisible = false;
                        BasicAdvColorPickerVisible = true;
                    }
                    else
                    {
                        ThemeButtonsVisible = true;
                        BasicAdvColorPickerVisible = false;
                    }

                    break;
                case ChassisAnimationType.AudioPulse:
                    AudioModeVisble = true;
                    SchemeButtonsVisible = false;
                    SystemVitalsSchemeButtonsVisible = false;
                    ThemeButtonsVisible = false;
                    BasicAdvColorPickerVisible = true;
                    break;

                case ChassisAnimationType.SystemVitals:
                    SchemeButtonsVisible = false;
                    SystemVitalsSchemeButtonsVisible = true;
                    AudioModeVisble = false;
                    ThemeButtonsVisible = false;
                    BasicAdvColorPickerVisible = false;
                    break;
            }
        }

        /// <summary>
        /// Finds the combo item whose MenuData equals the data type's name, selects it, and runs
        /// ComboBoxChange itself. If no item matches, the combo box and _animationData are left as
        /// they are and only the refresh steps after the loop run.
        /// </summary>
        private void UpdateUI()
        {
            var current = _animationData.Type;
            var comboBox = (ComboBoxMenuItem)EffectComboBox;
            foreach (var item in comboBox.MenuItemsSource)
            {
                if (current.ToString() == item.MenuData)
                {
                    // The index is the enum's integer value, which lands on the matching item
                    // because the items are listed in enum order.
                    comboBox.MenuSelectedIndex = (int)current;
                    _currentEffect = current;
                    ComboBoxChange(comboBox);
                    break;
                }
            }
            UpdateSpeedSlider();
            UpdateColorPickerVisibility();
            UpdateButtonCheckStatus();
            UpdateCommonButtonsEnableStatus();
        }

        /// <summary>
        /// Brings the checked states in line with the data. For a Custom theme only the scheme
        /// buttons change and the theme buttons keep their state. For the other effects, each
        /// button is checked exactly when its MenuData equals the stored enum's ToString.
        /// </summary>
        private void UpdateButtonCheckStatus()
        {
            switch (_animationData.Type)
            {
                case ChassisAnimationType.Breathing:
                case ChassisAnimationType.ColorCycle:

                    var currentEffectData = _animationData.Animations[_animationData.Type];
                    if (currentEffectData.Theme == CommonAnimationTheme.Custom)
                    {
                        foreach (var item in SchemeButtonCollection)
                        {
                            item.MenuChecked = item.MenuData == KeyboardLightingConsts.KbColorScheme.CustomColors.ToString() ? true : false;
                        }
                    }
                    else
                    {
                        foreach (var item in SchemeButtonCollection)
                        {
                            item.MenuChecked = item.MenuData == KeyboardLightingConsts.KbColorScheme.Colors.ToString() ? true : false;
                        }
                        foreach (var item in ThemeButtonCollection)
                        {
                            item.MenuChecked = item.MenuData == currentEffectData.Theme.ToString() ? true : false;
                        }
                    }
                    break;
                case ChassisAnimationType.AudioPulse:
                    foreach (var item in AudioModeButtonCollection)
                    {
                        item.MenuChecked = item.MenuData == _animationData.AudioPulse.AudioPulse.ToString() ? true : false;
                    }
                    break;

                case ChassisAnimationType.SystemVitals:
                    foreach (var item in SystemVitalsScheme_Collection)
                    {
                        item.MenuChecked = item.MenuData == _animationData.SystemVital.Mode.ToString() ? true : false;
                    }
                    foreach (var item in SystemVitalsTheme_Collection)
                    {
                        item.MenuChecked = item.MenuData == _animationData.SystemVital.Preset.ToString() ? true : false;
                    }
                    break;
            }
        }

        private void UpdateSpeedSlider()
        {
            // Types with no entry in Animations fall back to Medium, so the slider keeps a valid
            // value for effects without a speed of their own.
            Speed = _animationData.Animations.ContainsKey(_animationData.Type) ? _animationData.Animations[_animationData.Type].Speed : KeyboardLightingConsts.LedRunSpeed.Medium;
        }

        #region Chassis Animation

        /// <summary>
        /// Seconds for one fade of opacity from 0 to 1. With AutoReverse a full breath takes twice
        /// as long, so at Medium each color lasts 10 seconds.
        /// </summary>
        private static readonly Dictionary<KeyboardLightingConsts.LedRunSpeed, double> BreathingInterval = new Dictionary<KeyboardLightingConsts.LedRunSpeed, double>
        {
            {KeyboardLightingConsts.LedRunSpeed.Fast, 2.0},
            {KeyboardLightingConsts.LedRunSpeed.Medium, 5.0},
            {KeyboardLightingConsts.LedRunSpeed.Slow, 10.0}
        };
       /// <summary>
       /// Seconds for each fade from one color to the next. With three colors at Fast, a full cycle
       /// takes 3 seconds.
       /// </summary>
       private static readonly Dictionary<KeyboardLightingConsts.LedRunSpeed, double> ColorCycleInterval = new Dictionary<KeyboardLightingConsts.LedRunSpeed, double>
        {
            {KeyboardLightingConsts.LedRunSpeed.Fast, 1.0},
            {KeyboardLightingConsts.LedRunSpeed.Medium, 2.0},
            {KeyboardLightingConsts.LedRunSpeed.Slow, 4.0}
        };

        /// <summary>
        /// Colors the current preview steps through. BuildOnScreenAnimationColorBrush rebuilds it
        /// for the theme effects and StartSystemVitalAnimation for the vitals gradient.
        /// </summary>
        private List<SolidColorBrush> _thisEffectColors { get; set; }

        /// <summary>
        /// Position in _thisEffectColors. StartAnimationPreview resets it to 0, and the Completed
        /// handlers advance and wrap it.
        /// </summary>
        private int ColorArrayIndex;

        /// <summary>
        /// Theme colors per CommonAnimationTheme, replaced from _model.GetAnimationThemes in every
        /// constructor. Because it is static, all instances see the last one loaded.
        /// </summary>
        private static Dictionary<CommonAnimationTheme, List<Color>> _animationThemesDictionary = new Dictionary<CommonAnimationTheme, List<Color>>();

        private DoubleAnimation AnimationBreathing { get; set; }
        private ColorAnimation AnimationColorCycle { get; set; }

        /// <summary>
        /// One breathing step, called first by StartAnimationPreview and then by each animation's
        /// Completed event, which keeps the chain going until StopOnScreenAnimation detaches the
        /// handler.
        /// </summary>
        private void BreathingComplete(object sender, EventArgs e)
        {
            var animation = _animationData.Animations[_currentEffect];
            // The index wraps before use and advances after, so with three colors the sequence is
            // 0, 1, 2, 0.
            ColorArrayIndex %= _thisEffectColors.Count;
            SelectedColorBrush = _thisEffectColors[ColorArrayIndex];
            AnimationBreathing = new DoubleAnimation(0.0, 1.0, TimeSpan.FromSeconds(BreathingInterval[animation.Speed]))
            {
                AutoReverse = true
            };

            AnimationBreathing.Completed += BreathingComplete;

            // The brush object from _thisEffectColors itself becomes SelectedColorBrush and has
            // its opacity animated. SnapshotAndReplace drops any earlier opacity animation on that
            // brush.
            SelectedColorBrush.BeginAnimation(SolidColorBrush.OpacityProperty, AnimationBreathing, HandoffBehavior.SnapshotAndReplace);
            ColorArrayIndex++;
        }

        /// <summary>
        /// Fills _thisEffectColors for the theme effects: a named theme takes its colors from the
        /// theme dictionary, and Custom takes the stage colors. A theme outside these cases leaves
        /// the list empty.
        /// </summary>
        private void BuildOnScreenAnimationColorBrush(ChassisBasicAnimation animation)
        {
            _thisEffectColors = new List<SolidColorBrush>();

            switch (animation.Theme)
            {
                case CommonAnimationTheme.Neon:
                case CommonAnimationTheme.Jungle:
                case CommonAnimationTheme.Ocean:
                case CommonAnimationTheme.Unicorn:
                case CommonAnimationTheme.Galaxy:
                    foreach (var color in _animationThemesDictionary[animation.Theme])
                    {
                        _thisEffectColors.Add(new SolidColorBrush(color));
                    }
                    break;
                case CommonAnimationTheme.Custom:
                    foreach (var color in animation.CustomColor)
                    {
                        // Clones are animated, so the preview never changes the brushes stored in
                        // CustomColor.
                        _thisEffectColors.Add(color.Clone());
                    }
                    break;
            }
        }

        /// <summary>
        /// Sets the brush's base color to the current entry, advances and wraps the index, then
        /// animates to the next entry. Starting at 0 with three colors it fades 0→1, then 1→2, then
        /// 2→0. With a single color, from and to are the same.
        /// </summary>
        private void ColorCycleComplete(object sender, EventArgs e)
        {
            var animation = _animationData.Animations[_currentEffect];
            var from = _thisEffectColors[ColorArrayIndex].Color;
            SelectedColorBrush.Color = from;
            ColorArrayIndex++;
            ColorArrayIndex %= _thisEffectColors.Count;
            var to = _thisEffectColors[ColorArrayIndex].Color;

            AnimationColorCycle = new ColorAnimation(from, to, TimeSpan.FromSeconds(ColorCycleInterval[animation.Speed]));
           
            AnimationColorCycle.Completed += ColorCycleComplete;

            // The new colour animation replaces the finished one on the brush, so no clocks pile up.
            SelectedColorBrush.BeginAnimation(SolidColorBrush.ColorProperty, AnimationColorCycle, HandoffBehavior.SnapshotAndReplace);
        }

        /// <summary>
        /// Held while a preview is set up and handed to LedPreview. The release call names a worker
        /// thread as the other party waiting on it.
        /// </summary>
        private Mutex _previewMutex = new Mutex();

        /// <summary>
        /// Stops the current preview, then waits up to 1.5 seconds for the mutex. On timeout it
        /// returns without starting anything or updating LedPreview. Otherwise it resets the index
        /// and brush, stamps _currentEffect onto animationInfo.Type, starts the effect's preview,
        /// and passes the whole info to the LedPreview sub-model. A Mutex belongs to the thread
        /// that acquired it, so acquire and release must run on the same thread, as this
        /// synchronous body does.
        /// </summary>
        private void StartAnimationPreview(ChassisLightingAnimationInfo animationInfo)
        {

            StopOnScreenAnimation();
            if (!_previewMutex.WaitOne(1500))
            {
                // Mutex failure.  
                return;
            }
       
            ColorArrayIndex = 0;
            SelectedColorBrush = new SolidColorBrush();
            // Stamping the type here means callers do not have to set it before asking for a
            // preview.
            animationInfo.Type = _currentEffect;

            switch (_currentEffect)
            {
                case ChassisAnimationType.Breathing:
                    BuildOnScreenAnimationColorBrush(animationInfo.Animations[_currentEffect]);
                    BreathingComplete(this, null);
                    break;
                case ChassisAnimationType.ColorCycle:
                    BuildOnScreenAnimationColorBrush(animationInfo.Animations[_currentEffect]);
                    ColorCycleComplete(this, null);
                    break;
                case ChassisAnimationType.AudioPulse:
                    // AudioPulse shows a static copy of its color; no animation is started.
                    SelectedColorBrush = animationInfo.AudioPulse.ColorBrush.Clone();
                    UpdateColorPickerValue(SelectedColorBrush.ToString());
                    break;
                case ChassisAnimationType.SystemVitals:
                    // StartSystemVitalAnimation is async void and is not awaited. It returns at
                    // its first await, so the mutex is released before the sampling loop begins.
                    StartSystemVitalAnimation();
                    break;
            }
            _model.ChassisSubModel[ChassisSubModel.LedPreview].SetAnimationData(animationInfo);
            _previewMutex.ReleaseMutex();//release control to workerThread
        }

        /// <summary>
        /// Detaches the Completed handlers, so a breathing or color cycle chain ends once its
        /// running animation finishes. It also cancels any system vitals run and removes the
        /// performance callback. The running animation is left on its brush; the next preview
        /// replaces SelectedColorBrush instead.
        /// </summary>
        private void StopOnScreenAnimation()
        {
            if (AnimationColorCycle != null)
            {
                AnimationColorCycle.Completed -= ColorCycleComplete;
            }
            if (AnimationBreathing != null)
            {
                AnimationBreathing.Completed -= BreathingComplete;
            }
            _sysVitalCancelTokenSource?.Cancel();
            SystemVitalsInfoUtility.Instance.DismissPerformanceMonitorCallback(PERFMONITORID);
        }

        /// <summary>
        /// Token source for the current system vitals run. It is replaced on each start and
        /// cancelled by StopOnScreenAnimation.
        /// </summary>
        CancellationTokenSource _sysVitalCancelTokenSource;
        private async void StartSystemVitalAnimation()
        {
            _sysVitalCancelTokenSource?.Cancel();
            _sysVitalCancelTokenSource = new CancellationTokenSource();
            CancellationToken cancelToken = _sysVitalCancelTokenSource.Token;

            // Registered under a fixed id so that DismissPerformanceMonitorCallback in
            // StopOnScreenAnimation can remove the same entry.
            SystemVitalsInfoUtility.Instance.AddPerformanceMonitorCallback(PERFMONITORID, ReceiveMsg_PerformanceMonitor);

            // Mode and preset are read from a clone taken at the start, so this run keeps them
            // even if the working data changes; a change goes through a new preview.
            SystemVitalsData sysData =(SystemVitalsData)_animationData.SystemVital.Clone();

            _thisEffectColors = new List<SolidColorBrush>();

            foreach (var color in _systemVitalMultiGradientColorTable[sysData.Preset])
            {
                _thisEffectColors.Add(new SolidColorBrush(color));
            }

            // Shows the first gradient color at once, while no sample has yet been taken.
            SelectedColorBrush = _thisEffectColors[0];

            await Task.Delay(1200);
            // The token source is made before the 1.2 second delay, so a stop or restart during
            // the delay cancels this call and it starts no loop.
            if (cancelToken.IsCancellationRequested)
            {
                return;
            }

            // Every second the worker samples the chosen vital and posts the color change to the
            // UI dispatcher. The token is checked again there, so a sample taken just before
            // cancellation is not shown. The reading is used directly as an index: 57 selects the
            // 58th gradient color. The table therefore needs an entry for every value the monitor
            // reports.
            Task.Run(async () => {
                do {
                    double percentage = GetSystemVitalValue(sysData.Mode);

                    await Application.Current.Dispatcher.BeginInvoke(new Action(() => {
                        if (!cancelToken.IsCancellationRequested)
                        {
                            SelectedColorBrush = _thisEffectColors[(int)(percentage)];
                        }
                    }));

                    await Task.Delay(TimeSpan.FromSeconds(1));
                } while (!cancelToken.IsCancellationRequested);
            }, cancelToken);
        }

        /// <summary>
        /// Returns the latest shared integer reading for the vital. Any other mode gives 0, which
        /// selects the first gradient color.
        /// </summary>
        private double GetSystemVitalValue(SystemVitals vitals)
        {
            switch (vitals)
            {
                case SystemVitals.GpuUtilization:
                    return _gpu_Perf_Data.UsageInt;

                case SystemVitals.GpuTemperature:
                    return _gpu_Perf_Data.TemperatureInt;

                case SystemVitals.CpuUtilization:
                    return _cpu_Perf_Data.UsageInt;

                case SystemVitals.CpuTemperature:
                    return _cpu_Perf_Data.TemperatureInt;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Id under which the performance callback is added and dismissed; both calls must use this
        /// same string.
        /// </summary>
        private const string PERFMONITORID = "DraxLightingModule";
        /// <summary>
        /// Runs for each pipe message. Only the GPU and CPU performance commands are handled. Each
        /// carries a JSON PerformanceMonitorData_Simple in SendParameter, which is copied into the
        /// matching static sample. Other FuncType values are ignored.
        /// </summary>
        private void ReceiveMsg_PerformanceMonitor(object obj)
        {
            PerseusRevMsg model = (PerseusRevMsg)obj;

            switch (model.FuncType)
            {
                case (int)PipeMsgCmd.PerformanceMonitor_GPU:
                    var gpuData = JsonConvert.DeserializeObject<PerformanceMonitorData_Simple>(model.SendParameter as string);
                    PerformanceMonitorHelper.Copy_PerformanceMonitorData_Simple(ref _gpu_Perf_Data, gpuData);

                    break;

                case (int)PipeMsgCmd.PerformanceMonitor_CPU:

                    var cpuData = JsonConvert.DeserializeObject<PerformanceMonitorData_Simple>(model.SendParameter as string);
                    PerformanceMonitorHelper.Copy_PerformanceMonitorData_Simple(ref _cpu_Perf_Data, cpuData);

                    break;
            }
        }

        /// <summary>
        /// Gradient colors per preset, filled by InitialSystemVitalGradientColorTableFromJson. The
        /// vitals loop indexes each list by the sampled value.
        /// </summary>
        private static Dictionary<SystemVitalsPreset, List<Color>> _systemVitalMultiGradientColorTable = new Dictionary<SystemVitalsPreset, List<Color>>();

        /// <summary>
        /// Reads a JSON array of color strings from the common data structure stream at dataPath
        /// and converts each one with WPF's ColorConverter. The list is stored under preset.
        /// ["#FF0000","#00FF00"] yields two Colors in that order, and that order is what the vitals
        /// loop indexes.
        /// </summary>
        public static void InitialSystemVitalGradientColorTableFromJson(string dataPath, SystemVitalsPreset preset)
        {
            List<Color> colorCodeList = new List<Color>();
            using (var stream = CommonDataStructureHelper.GetAJsonStreamFromCommonDataStructure(dataPath))
            {
                var json = new StreamReader(stream).ReadToEnd();

                List<string> colors = JsonConvert.DeserializeObject<List<string>>(json);
                foreach (var hexColor in colors)
                {
                    colorCodeList.Add((Color)(ColorConverter.ConvertFromString(hexColor)));
                }

                _systemVitalMultiGradientColorTable.Add(preset, colorCodeList);
            }
        }

        #endregion
        #region Event handler

        /// <summary>
        /// Key under which IsNavigationTarget stores its flag in the navigation parameters for
        /// OnNavigatedTo to read back.
        /// </summary>
        private const string _shellChange = "ShellChange";
        private bool notShellChange = false;
        private ShellAppearanceEnum _appearance;
        public ShellAppearanceEnum Appearance
        {
            get => _appearance;
            set => SetProperty(ref _appearance, value);
        }
        /// <summary>
        /// Stores the new appearance and resizes the picker border: Mini uses 27, while Desktop and
        /// any other value use 7.
        /// </summary>
        public void OnShellChange(ShellAppearanceEnum args)
        {
            Appearance = args;
            switch (_appearance)
            {
                case ShellAppearanceEnum.Desktop:
                default:
                    BorderHeight = _colorPickerOn1stDisplayBorderHeight;
                    break;
                case ShellAppearanceEnum.Mini:
                    BorderHeight = _colorPickerOn2ndDisplayBorderHeight;
                    break;
            }
        }

        /// <summary>
        /// Is environment changed
        /// </summary>
        /// <param name="navigationContext"></param>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Stores true in the parameters when the journal's current entry is already this view,
            // otherwise false. A missing journal or entry throws and also counts as false.
            try
            {
                switch (navigationContext.NavigationService.Journal.CurrentEntry.Uri.ToString())
                {
                    case "ChassisAnimationControl":
                        navigationContext.Parameters.Add(_shellChange, true);
                        break;

                    default:
                        navigationContext.Parameters.Add(_shellChange, false);
                        break;
                }
            }
            catch
            {
                navigationContext.Parameters.Add(_shellChange, false);
            }
            // Always true, so Prism reuses this one instance for every navigation to the view.
            return true;
        }

        /// <summary>
        /// Leaving the view stops the on-screen preview, the vitals loop and the performance
        /// callback.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            StopOnScreenAnimation();
        }

        /// <summary>
        /// Environment changed : load correct Theme
        /// </summary>
        /// <param name="navigationContext"></param>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // A missing or non-bool parameter makes the cast throw, which leaves notShellChange
            // true.
            try
            {
                notShellChange = !(bool)navigationContext.Parameters[_shellChange];
            }
            catch
            {
                notShellChange = true;
            }
            // Puts the LED preview in animation mode, reloads the stored data as the working copy,
            // and pushes it to the preview before the UI is refreshed and the on-screen preview
            // restarted.
            _model.ChassisSubModel[ChassisSubModel.LedPreview].LightingMode = ChassisLightingMode.Animation;
            _animationData = _model.ChassisSubModel[ChassisSubModel.UserStore].GetAnimationData();
            _model.ChassisSubModel[ChassisSubModel.LedPreview].SetAnimationData(_animationData);
            _model.ChassisSubModel[ChassisSubModel.LedPreview].LightingMode = ChassisLightingMode.Animation;
            UpdateUI();
            UpdateStageEditedColor(_selectedStageIndex);
            UpdateColorPickerValue();

            StartAnimationPreview(_animationData);
        }

        #endregion
        
        #region constructor

        /// <summary>
        /// Order matters here. The working copy and effect are loaded first, and the theme and
        /// gradient tables before any preview. Collections are built before UpdateStageEditedColor
        /// and UpdateButtonCheckStatus read them, and the combo box before UpdateUI casts it.
        /// UpdateSpeedSlider already starts a preview during construction, before the common
        /// buttons exist.
        /// </summary>
        public ChassisAnimationControlViewModel(IAnalyticsService analyticsService, IChassisLightingDraxControlModel model, IRegionManager regionManager
            ) : base(analyticsService, Orientation.Vertical)
        {
            // Starting widths, overwritten when GetEffectComboBox measures the item names.
            _comboboxActualWidth = 208; _combobox2ndActualWidth = 208;
            _model = model;
            _regionManager = regionManager;

            _animationData = _model.ChassisSubModel[ChassisSubModel.UserStore].GetAnimationData();
            _currentEffect = _animationData.Type;

            OmenPubSubEventBase<ShellAppearanceChangedEvent, ShellAppearanceEnum>.Instance.Subscribe(OnShellChange);

            _animationThemesDictionary = _model.GetAnimationThemes();

            InitialSystemVitalGradientColorTableFromJson("IXVEVO.Omen.Core.Model.DataStructure.JSON.Gradient1.json", SystemVitalsPreset.Gradient1);
            InitialSystemVitalGradientColorTableFromJson("IXVEVO.Omen.Core.Model.DataStructure.JSON.Gradient2.json", SystemVitalsPreset.Gradient2);

            #region objct initialize
            #region kb lighting scheme buttons group
            // Zone swatch that OnBasicColorButtonClick recolors for AudioPulse. It gets an empty
            // brush so it is never null.
            selectedZoneItem = new SelectedZoneMenuItem();
            selectedZoneItem.MenuBackgroundBrush = new SolidColorBrush();
            SchemeButtonCollection = GetSchemeButtons();
            _colorCycleThemesCollection = GetColorCycleThemeButtons();
            _breathingThemesCollection = GetBreathingThemeButtons();

            // This choice matters only for the two theme effects. UpdateUI at the end of the
            // constructor runs ComboBoxChange, which sets ThemeButtonCollection again.
            if (_currentEffect == ChassisAnimationType.ColorCycle)
            {
                ThemeButtonCollection = _colorCycleThemesCollection;

            }
            else
            {
                ThemeButtonCollection = _breathingThemesCollection;
            }

            AudioModeButtonCollection = GetAudioModeButtonCollection();
            SystemVitalsScheme_Collection = GetSystemVitalsSchemeButtonCollection();
            SystemVitalsTheme_Collection = GetSystemVitalsGradientButtonCollection();
            #endregion

            UpdateSpeedSlider();

            #region color picker
            ColorButtonCollection = GetColorButtonCollection("DrxChassisBasicColorBtn");
            ColorPickerBasicBtn = GetColorPickerBasicBtn("BasicAdvButton");
            ColorPickerAdvancedBtn = GetColorPickerAdvBtn("BasicAdvButton");
            #endregion
            #region stage area
            AddDelColorButtonCollection = GetStageButtonCollection();
            #endregion

            #region color picker in kb lighting vm
            // Sets up the inherited color picker: the hue and brightness commands, slider images,
            // labels, and the desktop border size.
            VisibilityBasic = Visibility.Visible;

            BrightValueChanged = new DelegateCommand<RoutedPropertyChangedEventArgs<double>>(OnBrightValueChanged);
            HueValueChanged = new DelegateCommand<RoutedPropertyChangedEventArgs<double>>(OnHueValueChanged);

            HueSliderImage = @"/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-hue-gradient.png";
            BrightSliderImage = @"/IXVEVO.Omen.Core.UI.Common;component/Assets/kb-lighting-gradient.png";

            LabelHue = Resources.Text_Hue;
            LabelBright = IXVEVO.Omen.Core.UI.Common.Properties.Resources.Text_Intensity;
            BorderHeight = _colorPickerOn1stDisplayBorderHeight;
            BorderWidth = _colorPickerWidthGap;
            #endregion
            // For the stage-based effects, loads the stored stage into the buttons and picker;
            // AudioPulse loads its single color instead.
            UpdateColorPickerVisibility();
            if (_currentEffect == ChassisAnimationType.Breathing ||
                _currentEffect == ChassisAnimationType.ColorCycle)
            {
                UpdateStageEditedColor(_selectedStageIndex);
                UpdateColorPickerValue(_animationData.Animations[_currentEffect].CustomColor[_selectedStageIndex].ToString());
            }
            else if (_currentEffect == ChassisAnimationType.AudioPulse)
            {
                UpdateColorPickerValue(_animationData.AudioPulse.ColorBrush.ToString());
            }

            #region common buttons
            // Fixed positions from GetCommonButtonCollection: 0 is Reset, 1 Discard, 2 Apply.
            CommonButtonCollection = GetCommonButtonCollection();
            ResetButton = CommonButtonCollection[0];
            DiscardButton = CommonButtonCollection[1];
            ApplyButton = CommonButtonCollection[2];
            #endregion

            #region ComboBox

            EffectComboBox = GetEffectComboBox();

            #endregion
            #endregion

            // Runs last, once every collection and the combo box exist, to align all controls with
            // the loaded data.
            UpdateUI();

            // Module-level events: navigating away from the module stops the preview, and window
            // state changes pause or resume it.
            OmenPubSubEventBase<DraxLightingEvents<DraxSwitchViews>, DraxSwitchViews>.Instance.Subscribe
                (OnDraxLightingModuleNavigateChange);
            OmenPubSubEventBase<DraxLightingEvents<WindowState>, WindowState>.Instance.Subscribe(OnWindowStateChange);
        }
        #endregion
        private void OnDraxLightingModuleNavigateChange(DraxSwitchViews switchViews)
        {
            if(switchViews == DraxSwitchViews.ModuleNavigateFrom) { StopOnScreenAnimation(); }
        }
        /// <summary>
        /// Acts only when the active view in DraxChassisLightingRegion has a type name containing
        /// ChassisAnimationControl. Restoring to Normal restarts the preview, minimizing stops it,
        /// and Maximized does nothing. Any exception, including one from a region with no active
        /// view, is logged and the change is ignored.
        /// </summary>
        private void OnWindowStateChange(WindowState state)
        {
           try
           {
                if (_regionManager.Regions["DraxChassisLightingRegion"].ActiveViews.FirstOrDefault().ToString().IndexOf("ChassisAnimationControl") != -1)
                {
                    switch (state)
                    {
                        case WindowState.Normal:
                            StartAnimationPreview(_animationData);
                            break;
                        case WindowState.Minimized:
                            StopOnScreenAnimation();
                            break;
                    }
                }
           }
           catch( Exception e ) { this.LogError(e.ToString() ?? ""); }
        }

        /// <summary>
        /// JSON shape of a theme color entry: the theme under "AnimationTheme" and its color
        /// strings under "Data".
        /// </summary>
        internal class ThemeColorCode
        {
            [JsonProperty("AnimationTheme")]
            public CommonAnimationTheme Theme { get; set; }

            [JsonProperty("Data")]
            public List<string> Data { get; set; }
        }
    }

}
