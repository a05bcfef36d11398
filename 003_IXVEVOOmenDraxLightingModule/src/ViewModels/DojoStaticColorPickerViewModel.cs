/*
 * Adds drag tracking to the static color picker. The left-button-down command marks a slider drag
 * as in progress. The left-button-up command clears the mark and then calls the action given to
 * the constructor, so the owner learns when a drag ends and can read IsSliderDragging while one is
 * under way.
 */
using System;
using System.Windows.Controls;
using IXVEVO.Omen.Core.UI.Common.ViewModels;
using Prism.Commands;

namespace IXVEVO.Omen.DraxLightingModule.ViewModels;

public class DojoStaticColorPickerViewModel : StaticColorPickerViewModel
{
    private Action _sliderChangedCompletedAction;
    public bool IsSliderDragging => _isSliderDragging;
    private bool _isSliderDragging;

    public DojoStaticColorPickerViewModel(Action sliderChangedCompletedAction, string groupNamePrefix,
        Orientation orientation = Orientation.Vertical) : base(groupNamePrefix, orientation)
    {
        _sliderChangedCompletedAction = sliderChangedCompletedAction;
    }


    private DelegateCommand _mouseLeftButtonDownCommand;
    public DelegateCommand MouseLeftButtonDownCommand => _mouseLeftButtonDownCommand ?? (_mouseLeftButtonDownCommand = new DelegateCommand(MouseLeftButtonDown));

    private DelegateCommand _mouseLeftButtonUpCommand;
    public DelegateCommand MouseLeftButtonUpCommand => _mouseLeftButtonUpCommand ?? (_mouseLeftButtonUpCommand = new DelegateCommand(MouseLeftButtonUp));

    private void MouseLeftButtonDown()
    {
        _isSliderDragging = true;
    }

    private void MouseLeftButtonUp()
    {
        _isSliderDragging = false;

        // Invoked without a null check, so the constructor must receive a non-null action.
        _sliderChangedCompletedAction.Invoke();
    }
}
