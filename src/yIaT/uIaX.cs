namespace yIaT
{
    /// <summary>A span along one axis: where it starts and how long it is (a column's span in the list).</summary>
    public readonly struct uIaX
    {
        public readonly int Start;

        public readonly int Length;

        public uIaX(int start, int length)
        {
            this.Start = start;
            this.Length = length;
        }
    }
}
