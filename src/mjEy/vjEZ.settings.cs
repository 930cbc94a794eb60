namespace mjEy
{
    public partial class vjEZ
    {
        /// <summary>Whether the mouse is over the control (IsMouseOver), as hover painting reads it.</summary>
        protected bool gjEx => IsMouseOver;
    }
}
