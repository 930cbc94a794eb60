using System.Drawing;

namespace Jjni
{
    /// <summary>
    /// A control that the framework sizes and binds: it gives its preferred size.
    /// </summary>
    public partial interface mjn3
    {
        Size PreferredSize { get; }
    }

    /// <summary>
    /// The same contract under the name the list view uses.
    /// </summary>
    public partial interface IBindableComponent : mjn3
    {
    }
}
