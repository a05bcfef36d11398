using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using IXVEVO.Omen.Core.Analytics;
using IXVEVO.Omen.Core.UI.Common.Models;
using Prism.Mvvm;
using IXVEVO.Omen.Core.Model.DataStructure.Structs;

namespace IXVEVO.Omen.Core.UI.Common.ViewModels
{
    public class AnimationColorPickerViewModel : BindableBase
    {
        public AnimationColorPickerViewModel(string groupNamePrefix, Orientation orientation)
        {
        }

        public virtual int Brightness { get; set; }

        public virtual bool SystemVitalsModeVisible { get; set; }

        protected LightingAnimationData _currentAniData;

        public virtual LightingAnimationData CurrentAniData
        {
            get { return _currentAniData; }
            protected set { SetProperty(ref _currentAniData, value); }
        }

        protected virtual void CustomColor_ColorChangedEvent(SolidColorBrush obj)
        {
        }
    }
}
