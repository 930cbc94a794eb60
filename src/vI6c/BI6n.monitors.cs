using ElvoRio;

namespace vI6c
{
    public sealed partial class BI6n
    {
        /// <summary>A monitor identity as an object property (the fields NIHG.WriteToJson writes).</summary>
        public void UI6Y(string name, IIHP.NIHG value)
        {
            using (StartPropertyNeedDispose(name))
            {
                value.WriteToJson(this);
            }
        }

        /// <summary>Opens an array property; the items written until the returned object is disposed go into it.</summary>
        public qI6D.hI6u StartPropertyArrayNeedDispose(string name)
        {
            this.writer.WritePropertyName(name);
            this.writer.WriteStartArray();
            return new qI6D.hI6u(this.writer);
        }

        /// <summary>One part of a split monitor as an array item: its bounds and padding (read back by BFMonitorEnumSplitSub(BFJsonNode)).</summary>
        public void uI66(BFMonitorEnumSplitSub item)
        {
            this.writer.WriteStartObject();
            YnDd("x", item.SplitBounds.X);
            YnDd("y", item.SplitBounds.Y);
            YnDd("width", item.SplitBounds.Width);
            YnDd("height", item.SplitBounds.Height);
            YnDd("paddingLeft", item.SplitPadding.Left);
            YnDd("paddingTop", item.SplitPadding.Top);
            YnDd("paddingRight", item.SplitPadding.Right);
            YnDd("paddingBottom", item.SplitPadding.Bottom);
            this.writer.WriteEndObject();
        }
    }
}
