using System.Windows;
using Prism.Events;

namespace IXVEVO.Omen.Core.UI.Common.Events
{
    /// <summary>
    /// Shows or hides the shell's blur mask behind a dialog.
    /// </summary>
    public class ShowBlurMaskEvent : PubSubEvent<Visibility> { }
}
