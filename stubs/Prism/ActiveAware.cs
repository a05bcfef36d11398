// Stand-in for Prism's IActiveAware: a region tells its views (and their view models) when they are active.
using System;

namespace Prism
{
    public interface IActiveAware
    {
        bool IsActive { get; set; }
        event EventHandler IsActiveChanged;
    }
}
