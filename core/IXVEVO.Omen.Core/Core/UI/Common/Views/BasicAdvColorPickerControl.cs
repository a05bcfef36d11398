/*
 * Builds a colour picker in code, with swatch buttons in a wrap panel above hue and brightness
 * sliders, all bound to a StaticColorPickerViewModel. It talks to the hosting page only through
 * pub/sub events. Once loaded, it publishes the request string "initColorPickerData". The page's
 * CommonColorPickerData reply sets the swatches, labels, slider images and colour. Each colour the
 * user picks goes out as a SolidColorBrush. The reply subscription is made in the constructor,
 * before Loaded can publish the request, so it exists before any reply arrives.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using IXVEVO.Omen.Core.Common.Events;
using IXVEVO.Omen.Core.UI.Common.Events;
using IXVEVO.Omen.Core.UI.Common.Models;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using Prism.Events;
using MenuItem = IXVEVO.Omen.Core.UI.Common.Models.MenuItem;

namespace IXVEVO.Omen.Core.UI.Common.Views
{
    /// <summary>
    /// The shared colour picker that pages place in a region: it asks the page for its setup through
    /// <c>CommonColorPickerEvents&lt;string&gt;</c>, takes it from <c>CommonColorPickerEvents&lt;CommonColorPickerData&gt;</c>
    /// and tells the picked colour through <c>CommonColorPickerEvents&lt;SolidColorBrush&gt;</c>.
    /// </summary>
    public class BasicAdvColorPickerControl : UserControl
    {
        /// <summary>
        /// The class name is the group prefix for the default swatches; a page's data can replace
        /// that collection later.
        /// </summary>
        private readonly StaticColorPickerViewModel _viewModel = new StaticColorPickerViewModel(nameof(BasicAdvColorPickerControl), Orientation.Vertical);

        public BasicAdvColorPickerControl()
        {
            // DataContext is set before the content is built, so the code-made bindings, which
            // give only paths, resolve against this view model.
            DataContext = _viewModel;
            Content = CreateContent();
            // Only ChangeColor raises ColorChangedEvent. OnColorPickerData goes through
            // UpdateColorPickerValue instead, so a colour the page sends is not published back to
            // it by that call.
            _viewModel.ColorChangedEvent += brush => OmenPubSubEventBase<CommonColorPickerEvents<SolidColorBrush>, SolidColorBrush>.Instance.Publish(brush);
            // Replies are handled on the UI thread, since the handler writes properties the view
            // is bound to.
            OmenPubSubEventBase<CommonColorPickerEvents<CommonColorPickerData>, CommonColorPickerData>.Instance.Subscribe(OnColorPickerData, ThreadOption.UIThread);
            // Loaded fires again each time the control re-enters the visual tree, so the page is
            // asked again each time.
            Loaded += (sender, e) => OmenPubSubEventBase<CommonColorPickerEvents<string>, string>.Instance.Publish("initColorPickerData");
        }

        private void OnColorPickerData(CommonColorPickerData data)
        {
            // A non-null ColorButtonCollection marks a full setup, and then every layout field is
            // copied, even ones that are null. Data with only Color set changes the colour and
            // keeps the current layout.
            if (data.ColorButtonCollection != null)
            {
                _viewModel.ColorButtonCollection = data.ColorButtonCollection;
                _viewModel.ColorPickerBasicColorLabel = data.ColorPickerBasicColorLabel;
                _viewModel.HueSliderImage = data.HueSliderImage;
                _viewModel.BrightSliderImage = data.BrightSliderImage;
                _viewModel.BorderWidth = data.BorderWidth;
                _viewModel.BorderHeight = data.BorderHeight;
                _viewModel.LabelHue = data.LabelHue;
                _viewModel.LabelBright = data.LabelBright;
            }
            // A null Color keeps the current colour.
            if (data.Color != null)
            {
                _viewModel.UpdateColorPickerValue(data.Color);
            }
        }

        private UIElement CreateContent()
        {
            // Swatch template: a 24 by 24 button that takes its background, command and command
            // parameter from its item.
            var swatch = new FrameworkElementFactory(typeof(Button));
            swatch.SetBinding(Control.BackgroundProperty, new Binding(nameof(ColorPickerMenuItem.MenuColor)));
            swatch.SetBinding(Button.CommandProperty, new Binding(nameof(MenuItem.MenuCommand)));
            swatch.SetBinding(Button.CommandParameterProperty, new Binding(nameof(MenuItem.MenuData)));
            swatch.SetValue(FrameworkElement.WidthProperty, 24.0);
            swatch.SetValue(FrameworkElement.HeightProperty, 24.0);
            var swatchPanel = new FrameworkElementFactory(typeof(WrapPanel));
            var swatches = new ItemsControl
            {
                ItemTemplate = new DataTemplate { VisualTree = swatch },
                ItemsPanel = new ItemsPanelTemplate(swatchPanel)
            };
            swatches.SetBinding(ItemsControl.ItemsSourceProperty, nameof(StaticColorPickerViewModel.ColorButtonCollection));

            var panel = new StackPanel();
            panel.Children.Add(swatches);
            // Hue runs from 0 to 360 and brightness from 0 to 100. Each slider's moves go to the
            // view model's matching command.
            panel.Children.Add(CreateSlider(nameof(StaticColorPickerViewModel.LabelHue), 360, nameof(StaticColorPickerViewModel.HueValue), _viewModel.HueValueChanged));
            panel.Children.Add(CreateSlider(nameof(StaticColorPickerViewModel.LabelBright), 100, nameof(StaticColorPickerViewModel.BrightValue), _viewModel.BrightValueChanged));
            return panel;
        }

        private static UIElement CreateSlider(string labelPath, double maximum, string valuePath, ICommand valueChanged)
        {
            var label = new TextBlock();
            label.SetBinding(TextBlock.TextProperty, labelPath);
            var slider = new Slider { Minimum = 0, Maximum = maximum };
            // OneWay: a colour set in the view model moves the slider, but a drag does not write
            // the value back. A change reaches the view model only through the command.
            slider.SetBinding(RangeBase.ValueProperty, new Binding(valuePath) { Mode = BindingMode.OneWay });
            slider.ValueChanged += (sender, e) =>
            {
                // ValueChanged also fires when the binding moves the slider, for example after
                // UpdateColorPickerValue. Only a change made while the slider holds mouse capture
                // or keyboard focus counts as the user's, so colours set from outside are not
                // echoed back as new picks.
                if (slider.IsMouseCaptureWithin || slider.IsKeyboardFocusWithin)
                {
                    // The RoutedPropertyChangedEventArgs<double> itself is passed as the command
                    // parameter.
                    valueChanged.Execute(e);
                }
            };
            var panel = new StackPanel();
            panel.Children.Add(label);
            panel.Children.Add(slider);
            return panel;
        }
    }
}
