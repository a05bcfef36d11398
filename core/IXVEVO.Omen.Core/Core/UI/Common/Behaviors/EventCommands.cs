using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace IXVEVO.Omen.Core.UI.Common.Behaviors
{
    /// <summary>
    /// Runs a view model's command when a control raises an event (the views have no event-to-command
    /// library): a slider's ValueChanged runs <c>ValueChanged</c> with the event's arguments, a combo
    /// box's SelectionChanged runs <c>SelectionChanged</c> with the combo's data context (its menu item).
    /// </summary>
    public static class EventCommands
    {
        public static readonly DependencyProperty ValueChangedProperty = DependencyProperty.RegisterAttached(
            "ValueChanged", typeof(ICommand), typeof(EventCommands), new PropertyMetadata(null, OnValueChangedChanged));

        public static readonly DependencyProperty SelectionChangedProperty = DependencyProperty.RegisterAttached(
            "SelectionChanged", typeof(ICommand), typeof(EventCommands), new PropertyMetadata(null, OnSelectionChangedChanged));

        public static ICommand GetValueChanged(DependencyObject control) => (ICommand)control.GetValue(ValueChangedProperty);

        public static void SetValueChanged(DependencyObject control, ICommand value) => control.SetValue(ValueChangedProperty, value);

        public static ICommand GetSelectionChanged(DependencyObject control) => (ICommand)control.GetValue(SelectionChangedProperty);

        public static void SetSelectionChanged(DependencyObject control, ICommand value) => control.SetValue(SelectionChangedProperty, value);

        private static void OnValueChangedChanged(DependencyObject control, DependencyPropertyChangedEventArgs e)
        {
            if (control is RangeBase slider && e.OldValue == null)
            {
                slider.ValueChanged += (sender, args) => GetValueChanged(slider)?.Execute(args);
            }
        }

        private static void OnSelectionChangedChanged(DependencyObject control, DependencyPropertyChangedEventArgs e)
        {
            if (control is Selector selector && e.OldValue == null)
            {
                selector.SelectionChanged += (sender, args) => GetSelectionChanged(selector)?.Execute(selector.DataContext);
            }
        }
    }
}
