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

        public DelegateCommand<string> MenuAddCommand
        {
            get { return _menuAddCommand; }
            set { SetProperty(ref _menuAddCommand, value); }
        }

        private bool _menuAniAddDelButtonVisibility;

        public bool MenuAniAddDelButtonVisibility
        {
            get { return _menuAniAddDelButtonVisibility; }
            set { SetProperty(ref _menuAniAddDelButtonVisibility, value); }
        }

        private DelegateCommand<string> _menuDeleteCommand;

        public DelegateCommand<string> MenuDeleteCommand
        {
            get { return _menuDeleteCommand; }
            set { SetProperty(ref _menuDeleteCommand, value); }
        }

        private bool _menuDeleteBtnVisibility;

        public bool MenuDeleteBtnVisibility
        {
            get { return _menuDeleteBtnVisibility; }
            set { SetProperty(ref _menuDeleteBtnVisibility, value); }
        }

        private string _menuImage2;

        public string MenuImage2
        {
            get { return _menuImage2; }
            set { SetProperty(ref _menuImage2, value); }
        }
    }
}
