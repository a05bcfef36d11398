/*
 * Extends the zone item with add and delete commands, their visibility flags and a second image,
 * for one colour stage of an animation.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using Prism.Commands;
using Prism.Mvvm;

namespace IXVEVO.Omen.Core.UI.Common.Models
{
    /// <summary>
    /// A colour stage of an animation, with its add and delete buttons.
    /// </summary>
    public class KBLightingAniMenuItem : SelectedZoneMenuItem
    {
        private DelegateCommand<string> _menuAddCommand;
        private bool _menuAniAddDelButtonVisibility;
        private DelegateCommand<string> _menuDeleteCommand;
        /// <summary>
        /// AnimationColorPickerViewModel.UpdateDeleteBtnVisibility sets this to true only while the
        /// shown animation has more than one custom colour. With no animation data it sets false.
        /// </summary>
        private bool _menuDeleteBtnVisibility;
        private string _menuImage2;

        public DelegateCommand<string> MenuAddCommand { get => _menuAddCommand; set => SetProperty(ref _menuAddCommand, value); }
        public bool MenuAniAddDelButtonVisibility { get => _menuAniAddDelButtonVisibility; set => SetProperty(ref _menuAniAddDelButtonVisibility, value); }
        public DelegateCommand<string> MenuDeleteCommand { get => _menuDeleteCommand; set => SetProperty(ref _menuDeleteCommand, value); }
        public bool MenuDeleteBtnVisibility { get => _menuDeleteBtnVisibility; set => SetProperty(ref _menuDeleteBtnVisibility, value); }
        public string MenuImage2 { get => _menuImage2; set => SetProperty(ref _menuImage2, value); }
    }
}
