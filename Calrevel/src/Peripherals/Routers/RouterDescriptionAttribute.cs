using System;

namespace Calrevel.Peripherals.Routers
{
    /// <summary>
    /// RouterDescriptionAttribute is used to provide supplemental information
    /// to any clients that need to present custom information about a control router.  This information
    /// may be presented via a user interface or other means.  This attribute is also used
    /// to allow adding new types dynamically during runtime.
    /// </summary>
    /// <remarks>
    /// This attribute is typically attached to a class that implements one of Calrevel's IControlRouter
    /// interfaces.  The information provided by instances of this type will be presented at runtime
    /// via user interfaces to allow a user to add instances of the described control system to a project at runtime.
    /// <para>
    /// Although this attribute type adds flexibility to Calrevel, it's possible that other clients may not read or parse
    /// this information in the same way for both backwards compatibility reasons and because 
    /// new option types are regularly being added to the Calrevel SDK.
    /// </para>
    /// </remarks>
    public class RouterDescriptionAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets the manufacturer of the product which is linked with the attributed class.
        /// </summary>
        public string Manufacturer { get; set; }
    }
}
