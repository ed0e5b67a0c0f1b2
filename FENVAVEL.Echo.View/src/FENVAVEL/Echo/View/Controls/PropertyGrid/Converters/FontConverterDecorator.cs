/*
 * Forwards every conversion and standard-value query to the converter given at construction, and
 * decides on each call whether that converter or the base TypeConverter answers.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace FENVAVEL.Echo.View.Controls.PropertyGrid.Converters
{
    /// <summary>
    /// Hands every conversion on to the decorated converter; with none it falls back to the plain
    /// TypeConverter behaviour.
    /// </summary>
    public class FontConverterDecorator : TypeConverter
    {
        private readonly TypeConverter _converter;

        /// <summary>
        /// converter may be null; every member then answers exactly as a plain TypeConverter would.
        /// </summary>
        public FontConverterDecorator(TypeConverter converter)
        {
            _converter = converter;
        }

        /// <summary>
        /// For bool results ?. with ?? is enough, because the nullable value is null only when no
        /// converter is held.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            => _converter?.CanConvertFrom(context, sourceType) ?? base.CanConvertFrom(context, sourceType);

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            => _converter?.CanConvertTo(context, destinationType) ?? base.CanConvertTo(context, destinationType);

        /// <summary>
        /// This uses an explicit null test rather than ??, so a null result from the wrapped
        /// converter is returned as it is instead of falling back to the base.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            => _converter != null ? _converter.ConvertFrom(context, culture, value) : base.ConvertFrom(context, culture, value);

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            => _converter != null ? _converter.ConvertTo(context, culture, value, destinationType) : base.ConvertTo(context, culture, value, destinationType);

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            => _converter?.GetStandardValuesSupported(context) ?? base.GetStandardValuesSupported(context);

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            => _converter != null ? _converter.GetStandardValues(context) : base.GetStandardValues(context);
    }
}
