/*
 * Picks the editor template for each property-grid row. A fixed set of colour-adjustment
 * properties is matched by source property name first. The rest are matched by their exact
 * declared CLR type, and Rect properties are split further by display name. The template
 * properties are set from outside, typically XAML. A template left unset, an unmatched property or
 * an item that is not a PropertyDefinition all yield null.
 */
using System.Windows;
using System.Windows.Controls;

using FENVAVEL.Data;

using Telerik.Windows.Controls.Data.PropertyGrid;

namespace FENVAVEL.Desktop.Modules.Properties.Converters
{
    public class OutputModelPropertyTemplateSelector : DataTemplateSelector
    {
        public DataTemplate IntDataTemplate { get; set; }
        public DataTemplate FloatDataTemplate { get; set; }
        public DataTemplate OpMonProgramDestDataTemplate { get; set; }
        public DataTemplate OpMonProgramSourceDataTemplate { get; set; }
        public DataTemplate ScaledDestDataTemplate { get; set; }
        public DataTemplate ScaledSourceDataTemplate { get; set; }
        public DataTemplate OutputModeTemplate { get; set; }
        public DataTemplate ConnectorTypeTemplate { get; set; }
        public DataTemplate FrameRateTemplate { get; set; }
        public DataTemplate HueTemplate { get; set; }
        public DataTemplate SaturationTemplate { get; set; }
        public DataTemplate BrightnessTemplate { get; set; }
        public DataTemplate ContrastTemplate { get; set; }
        public DataTemplate GammaTemplate { get; set; }
        public DataTemplate HDRTemplate { get; set; }
        public DataTemplate ColorDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate selectedTemplate = null;

            if (item is PropertyDefinition propertyDef)
            {
                // Name checks run before type checks, so a property named Hue gets HueTemplate
                // even when its type is int or float.
                if (IsPropertyName(propertyDef, "Hue"))
                    selectedTemplate = HueTemplate;
                else if (IsPropertyName(propertyDef, "Saturation"))
                    selectedTemplate = SaturationTemplate;
                else if (IsPropertyName(propertyDef, "Brightness"))
                    selectedTemplate = BrightnessTemplate;
                else if (IsPropertyName(propertyDef, "Contrast"))
                    selectedTemplate = ContrastTemplate;
                else if (IsPropertyName(propertyDef, "Gamma"))
                    selectedTemplate = GammaTemplate;
                else if (IsPropertyType(propertyDef, typeof(int)))
                    selectedTemplate = IntDataTemplate;
                else if (IsPropertyType(propertyDef, typeof(float)))
                    selectedTemplate = FloatDataTemplate;
                else if (IsPropertyType(propertyDef, typeof(Rect)))
                {
                    // A Rect property with any other display name gets no template.
                    if(propertyDef.DisplayName == "ScaledSource")
                        selectedTemplate = ScaledSourceDataTemplate;
                    else if(propertyDef.DisplayName == "ScaledDest")
                        selectedTemplate = ScaledDestDataTemplate;
                }
                else if (IsPropertyType(propertyDef, typeof(OutputMode)))
                    selectedTemplate = OutputModeTemplate;
                else if (IsPropertyType(propertyDef, typeof(ConnectorType)))
                    selectedTemplate = ConnectorTypeTemplate;
                else if (IsPropertyType(propertyDef, typeof(FrameRate)))
                    selectedTemplate = FrameRateTemplate;
                else if (IsPropertyType(propertyDef, typeof(HDR)))
                    selectedTemplate = HDRTemplate;
                else if (IsPropertyType(propertyDef, typeof(System.Windows.Media.Color)))
                    selectedTemplate = ColorDataTemplate;
            }

            return selectedTemplate;
        }

        /// <summary>
        /// Exact type equality: a property of type int? or of a derived type does not match, so an
        /// int? property gets no IntDataTemplate.
        /// </summary>
        public static bool IsPropertyType(PropertyDefinition propertyDefintion, System.Type type) => propertyDefintion.SourceProperty.PropertyType.Equals(type);
        /// <summary>
        /// Compares the source property's CLR name, not its DisplayName, with a case-sensitive
        /// ordinal match, so "hue" does not select HueTemplate.
        /// </summary>
        public static bool IsPropertyName(PropertyDefinition propertyDefinition, string name) => propertyDefinition.SourceProperty.Name.Equals(name);
    }
}
