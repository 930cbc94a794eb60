/*
 * Tells design-time tooling that ButtonImage values have sub-properties, and answers with
 * ButtonImage's own property descriptors whatever value or attribute filter is passed.
 */
using System.ComponentModel;
using ButtonImages;

namespace ButtonImageConverters
{
    public class ButtonImageConverter : TypeConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext? context)
        {
            return true;
        }

        public override PropertyDescriptorCollection? GetProperties(ITypeDescriptorContext? context, object value, Attribute[]? attributes)
        {
            return TypeDescriptor.GetProperties(typeof(ButtonImage));
        }
    }
}
