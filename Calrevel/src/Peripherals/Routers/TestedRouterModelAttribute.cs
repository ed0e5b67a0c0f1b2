/*
 * Attribute that may be applied several times to one router class, each use naming a model and,
 * with the two-argument constructor, a firmware string; Firmware stays null otherwise.
 */
using System;

namespace Calrevel.Peripherals.Routers
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class TestedRouterModelAttribute : Attribute
    {
        public string Model { get; set; }
        public string Firmware { get; set; }

        public TestedRouterModelAttribute(string model)
        {
            Model = model;
        }

        public TestedRouterModelAttribute(string model, string firmware)
        {
            Model = model;
            Firmware = firmware;
        }
    }
}
