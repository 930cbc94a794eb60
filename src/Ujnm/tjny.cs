namespace Ujnm
{
    /// <summary>
    /// Marks a control whose property changes the framework follows.
    /// </summary>
    public partial interface tjny
    {
    }

    /// <summary>
    /// The same mark under the name the list view uses.
    /// </summary>
    public partial interface IPropertyNotifier : tjny
    {
    }
}
