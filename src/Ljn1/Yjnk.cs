namespace Ljn1
{
    /// <summary>
    /// Marks a control that subscribes to framework events through weak references.
    /// </summary>
    public partial interface Yjnk
    {
    }

    /// <summary>
    /// The same mark under the name the list view uses.
    /// </summary>
    public partial interface IWeakSubscribee : Yjnk
    {
    }
}
