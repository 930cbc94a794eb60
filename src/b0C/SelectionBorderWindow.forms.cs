namespace b0C
{
    public partial class SelectionBorderWindow
    {
        /// <summary>
        /// The border window of a context menu: a child of the menu that covers it and lets the
        /// mouse through, drawn with the menu's border width (RCz).
        /// </summary>
        public SelectionBorderWindow(yC6.kCY menu)
            : base(menu.aIu2, nameof(SelectionBorderWindow), WindowStyleType.ChildControl, new ElvoRio.BFRectangle(0, 0, menu.Width, menu.Height), menu, null, transparent: true)
        {
            borderStyle = menu;
        }
    }
}
