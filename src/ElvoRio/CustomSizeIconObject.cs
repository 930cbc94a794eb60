namespace ElvoRio
{
    /// <summary>
    /// A picture for a tray notification in the size it is given (the notification wants 64 pixels
    /// wide or more); empty until a bitmap is set.
    /// </summary>
    public class CustomSizeIconObject
    {
        /// <summary>The picture; null when there is none.</summary>
        public Bitmap? Bitmap { get; set; }

        public CustomSizeIconObject()
        {
        }

        /// <summary>True when a picture is set.</summary>
        public bool HasIcon() => Bitmap != null;

        /// <summary>The picture's width (0 without one).</summary>
        public int Width => Bitmap?.Width ?? 0;

        /// <summary>The picture's size (empty without one).</summary>
        public Size Size => Bitmap?.Size ?? Size.Empty;
    }
}
