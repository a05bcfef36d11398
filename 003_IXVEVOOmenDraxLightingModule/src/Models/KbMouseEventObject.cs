/*
 * Carries a mouse event's sender and WPF arguments together with a KbMouseEventType value.
 */
using System;
using System.Windows.Input;
using IXVEVO.Omen.DraxLightingModule.Enums;

namespace IXVEVO.Omen.DraxLightingModule.Models
{
    public struct KbMouseEventObject
    {
        public KbMouseEventType Type;
        public object Sender;
        public MouseEventArgs EventArgs;
    }
}
