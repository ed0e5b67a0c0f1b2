/*
 * Defines a contract for checking and performing value conversions between runtime types.
 */
using System;

namespace FENVAVEL.Reflection
{
    public interface ITypeConverter
    {
        bool CanConvert(Type fromType, Type toType);

        object Convert(object value, Type toType);
    }
}
