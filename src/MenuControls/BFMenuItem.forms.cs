namespace MenuControls
{
    /// <summary>
    /// The rest of the names the context menu kCY calls on its items (the others are in
    /// MenuControls/BFMenuItem.start.cs).
    /// </summary>
    public partial class BFMenuItem
    {
        /// <summary>Creates the item's submenu, or keeps the open one, with its before-show and after-hide actions (CreateSubMenu).</summary>
        public void y0O(string name, UTv.xTF.KEiY setAction, UTv.xTF.KEiY setSubmenusAction) => CreateSubMenu(name, setAction, setSubmenusAction);

        /// <summary>The caption (Caption).</summary>
        public string d0V
        {
            get => Caption;
            set => SetCaption(value);
        }

        /// <summary>Sets the icon (SetImage).</summary>
        public void v0p(tImq.FIma image) => SetImage(image);

        /// <summary>Sets whether the item can be selected and clicked (SetIsSelectable).</summary>
        public void oAj(bool value) => SetIsSelectable(value);

        /// <summary>Sets whether the item is for licensed (pro) users only (IsProOnly).</summary>
        public void i0k(bool value) => IsProOnly = value;

        /// <summary>Sets whether the item is the default action, drawn bold (SetIsBold).</summary>
        public void x0z(bool value) => SetIsBold(value);

        /// <summary>Sets the image of the button shown at the right while hovered (HoverButtonImage).</summary>
        public void KA9(tImq.FIma image) => HoverButtonImage = image;

        /// <summary>Sets the action of the hover button (HoverButtonClickAction).</summary>
        public void OAf(yC6.kCY.EEZQ action) => HoverButtonClickAction = action;

        /// <summary>Whether keyboard and mouse selection may land on the item: selectable and shown.</summary>
        public bool lAI() => IsSelectable && IsAvailable;
    
        /// <summary>Marks the item as one of the menu's standard entries, which SetupCommonTrayMenuItems replaces when run again (InternalFlag).</summary>
        public void m0Z(bool value) => InternalFlag = value;

        /// <summary>Whether the item is one of the menu's standard entries (InternalFlag).</summary>
        public bool l0M() => InternalFlag;

        /// <summary>Whether the item is shown in the menu (IsAvailable).</summary>
        public bool S0o() => IsAvailable;

        /// <summary>The text the item's tool tip shows (ToolTipText; empty for none).</summary>
        public string q0x => ToolTipText ?? "";

        /// <summary>The action of the hover button (HoverButtonClickAction).</summary>
        public yC6.kCY.EEZQ iAA() => HoverButtonClickAction;

        /// <summary>The image of the hover button (HoverButtonImage).</summary>
        public tImq.FIma CAN() => HoverButtonImage;

        /// <summary>Whether the caption is wider than the menu lets it be, so it is cut off (and shown whole in a tool tip).</summary>
        private bool isCaptionTruncated;

        /// <summary>Sets whether the caption is cut off (the menu measures it when it lays out its items).</summary>
        public void cAv(bool value) => isCaptionTruncated = value;

        /// <summary>Whether the caption is cut off.</summary>
        public bool KAF() => isCaptionTruncated;
    }
}
