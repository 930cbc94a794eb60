namespace MenuControls
{
    /// <summary>
    /// The menu item's constructor and the names its callers (the menus, the language manager) use
    /// for its parts.
    /// </summary>
    public partial class BFMenuItem
    {
        /// <summary>
        /// A row of ownerMenu, drawn as a child window of it. The menu adds it (AddItem/InsertItem).
        /// A default-action item is drawn bold; a pro-only item is marked as such.
        /// </summary>
        public BFMenuItem(yC6.kCY ownerMenu, tEZW itemType, string caption, tImq.FIma? image, yC6.kCY.EEZQ? clickAction, yC6.kCY.hEZL? mouseEnterAction, yC6.kCY.DEZ4? mouseLeaveAction, bool isSelectable, bool isChecked, bool isProOnly, bool isDefaultActionItem, yC6.kCY? subMenu, tImq.FIma? hoverButtonImage, yC6.kCY.EEZQ? hoverButtonClickAction, object? tag)
            : base(ownerMenu.aIu2, caption, WindowStyleType.ChildControl, BFRectangle.Empty, ownerMenu)
        {
            this.OwnerMenu = ownerMenu;
            this.ItemType = itemType;
            this.Caption = caption;
            this.Icon = image;
            this.ClickAction = clickAction;
            this.MouseEnterAction = mouseEnterAction;
            this.MouseLeaveAction = mouseLeaveAction;
            this.IsSelectable = isSelectable;
            this.isChecked = isChecked;
            this.IsProOnly = isProOnly;
            this.IsBold = isDefaultActionItem;
            this.SubMenu = subMenu;
            this.HoverButtonImage = hoverButtonImage;
            this.HoverButtonClickAction = hoverButtonClickAction;
            this.ItemTag = tag;
            this.IsAvailable = true;
        }

        /// <summary>True when the item is for licensed (pro) users only.</summary>
        public bool IsProOnly { get; set; }

        /// <summary>The caller's object that this item stands for (a language, a setting).</summary>
        public object? ItemTag { get; set; }

        /// <summary>The menu this item is a row of.</summary>
        public yC6.kCY F0h => this.OwnerMenu;

        /// <summary>The item's submenu, or null.</summary>
        public yC6.kCY? EAT() => this.SubMenu;

        /// <summary>Sets the item's submenu.</summary>
        public void nA2(yC6.kCY? subMenu) => this.SubMenu = subMenu;

        public tEZW R05() => this.ItemType;

        /// <summary>The action a click runs.</summary>
        public yC6.kCY.EEZQ? xAH() => this.ClickAction;

        public void dAQ(yC6.kCY.EEZQ? clickAction) => this.ClickAction = clickAction;

        /// <summary>Checks or unchecks the item and redraws it.</summary>
        public void MAd(bool isChecked) => this.IsChecked = isChecked;

        public void QIuJ(object? tag) => this.ItemTag = tag;
    }
}
