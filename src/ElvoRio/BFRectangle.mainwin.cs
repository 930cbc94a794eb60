namespace ElvoRio
{
    public partial struct BFRectangle
    {
        /// <summary>
        /// The rectangle, in the control's client coordinates, holds the mouse pointer (whose
        /// screen position is turned into the control's client coordinates first).
        /// </summary>
        public bool ContainsMouseCursorConvertScreenToClient(Control control)
        {
            Point client = control.PointToClient(Cursor.Position);
            return Contains(client.X, client.Y);
        }
    }
}
