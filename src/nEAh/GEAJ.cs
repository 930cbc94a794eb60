namespace nEAh
{
    /// <summary>
    /// The framework's tree view; the tree pickers use it as a plain Windows Forms TreeView.
    /// </summary>
    public class GEAJ : TreeView
    {
    }
}
