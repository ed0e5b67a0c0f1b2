/*
 * Gives a list of ElementBase items its own type name, adding no members.
 */
using System.Collections.Generic;

namespace Calrevel.Elements
{
    public class ElementBaseCollection : List<ElementBase>
    {
    }
}
