/*
 * Bundles a keyboard event's sender with its WPF key event arguments.
 */
using System;
using System.Windows.Input;

namespace IXVEVO.Omen.DraxLightingModule.Models
{
    public struct KbKeyEventObject
    {
        public object Sender;
        public KeyEventArgs EventArgs;
    }
}
