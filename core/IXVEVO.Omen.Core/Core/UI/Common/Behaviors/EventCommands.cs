using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace IXVEVO.Omen.Core.UI.Common.Behaviors
{
    /// <summary>
    /// Runs a view model's command when a control raises an event (the views have no event-to-command
    /// library): a slider's ValueChanged that the user makes (not one the view model sets) runs
    /// <c>ValueChanged</c> with the event's arguments, a combo box's SelectionChanged runs
    /// <c>SelectionChanged</c> with the combo's data context (its menu item). A press or release of
    /// the left button on a control (seen before the control handles it, as a slider does) and the end
    /// of a thumb drag in it run <c>MouseLeftButtonDown</c>, <c>MouseLeftButtonUp</c> and
    /// <c>DragCompleted</c>, without a parameter.
    /// </summary>
    public static class EventCommands
    {
        public static readonly DependencyProperty ValueChangedProperty = DependencyProperty.RegisterAttached(
            "ValueChanged", typeof(ICommand), typeof(EventCommands), new PropertyMetadata(null, OnValueChangedChanged));

        public static readonly DependencyProperty SelectionChangedProperty = DependencyProperty.RegisterAttached(
            "SelectionChanged", typeof(ICommand), typeof(EventCommands), new PropertyMetadata(null, OnSelectionChangedChanged));

        public static readonly DependencyProperty MouseLeftButtonDownProperty = DependencyProperty.RegisterAttached(
            "MouseLeftButtonDown", typeof(ICommand), typeof(EventCommands), new PropertyMetadata(null, (control, e) => OnEventCommandChanged(control, e, UIElement.PreviewMouseLeftButtonDownEvent)));

        public static readonly DependencyProperty MouseLeftButtonUpProperty = DependencyProperty.RegisterAttached(
            "MouseLeftButtonUp", typeof(ICommand), typeof(EventCommands), new PropertyMetadata(null, (control, e) => OnEventCommandChanged(control, e, UIElement.PreviewMouseLeftButtonUpEvent)));

        public static readonly DependencyProperty DragCompletedProperty = DependencyProperty.RegisterAttached(
            "DragCompleted", typeof(ICommand), typeof(EventCommands), new PropertyMetadata(null, (control, e) => OnEventCommandChanged(control, e, Thumb.DragCompletedEvent)));

        public static ICommand GetValueChanged(DependencyObject control) => (ICommand)control.GetValue(ValueChangedProperty);

        public static void SetValueChanged(DependencyObject control, ICommand value) => control.SetValue(ValueChangedProperty, value);

        public static ICommand GetSelectionChanged(DependencyObject control) => (ICommand)control.GetValue(SelectionChangedProperty);

        public static void SetSelectionChanged(DependencyObject control, ICommand value) => control.SetValue(SelectionChangedProperty, value);

        public static ICommand GetMouseLeftButtonDown(DependencyObject control) => (ICommand)control.GetValue(MouseLeftButtonDownProperty);

        public static void SetMouseLeftButtonDown(DependencyObject control, ICommand value) => control.SetValue(MouseLeftButtonDownProperty, value);

        public static ICommand GetMouseLeftButtonUp(DependencyObject control) => (ICommand)control.GetValue(MouseLeftButtonUpProperty);

        public static void SetMouseLeftButtonUp(DependencyObject control, ICommand value) => control.SetValue(MouseLeftButtonUpProperty, value);

        public static ICommand GetDragCompleted(DependencyObject control) => (ICommand)control.GetValue(DragCompletedProperty);

        public static void SetDragCompleted(DependencyObject control, ICommand value) => control.SetValue(DragCompletedProperty, value);

        private static void OnValueChangedChanged(DependencyObject control, DependencyPropertyChangedEventArgs e)
        {
            if (control is RangeBase slider && e.OldValue == null)
            {
                slider.ValueChanged += (sender, args) =>
                {
                    if (slider.IsMouseCaptureWithin || slider.IsKeyboardFocusWithin)
                    {
                        GetValueChanged(slider)?.Execute(args);
                    }
                };
            }
        }

        private static void OnSelectionChangedChanged(DependencyObject control, DependencyPropertyChangedEventArgs e)
        {
            if (control is Selector selector && e.OldValue == null)
            {
                selector.SelectionChanged += (sender, args) => GetSelectionChanged(selector)?.Execute(selector.DataContext);
            }
        }

        private static void OnEventCommandChanged(DependencyObject control, DependencyPropertyChangedEventArgs e, RoutedEvent routedEvent)
        {
            if (control is UIElement element && e.OldValue == null)
            {
                element.AddHandler(routedEvent, new RoutedEventHandler((sender, args) => ((ICommand)element.GetValue(e.Property))?.Execute(null)), true);
            }
        }
    }
}
