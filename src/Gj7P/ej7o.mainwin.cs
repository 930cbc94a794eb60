namespace Gj7P
{
    public partial class ej7o<Pj7G>
    {
        /// <summary>
        /// The header's draw state: true while a column divider is being dragged, which is when the
        /// pointer shows the one cursor IsCurrentCursorNotSpecial does not count as plain.
        /// </summary>
        private bool sjJc()
        {
            return !IsCurrentCursorNotSpecial();
        }

        /// <summary>
        /// A row's colour when nothing set one: an item that was never given a back colour reports
        /// the list's own.
        /// </summary>
        private Color njhC => base.BackColor;
    }
}
