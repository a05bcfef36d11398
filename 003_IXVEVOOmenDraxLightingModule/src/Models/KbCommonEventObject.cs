/*
 * Pairs an event's sender with an untyped payload object.
 */
using System;

namespace IXVEVO.Omen.DraxLightingModule.Models
{
    public struct KbCommonEventObject
    {
        public object Sender;
        public object Object;
    }
}
