/*
 * Pairs a property panel with a list of the types associated with it.
 */
using Calrevel.Controls.PropertyPanels;

using System;
using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Desktop.Contracts.Services.UIProperties
{
	public class PropertyPanelBaseAndAssociatedTypes
	{
		public PropertyPanelBaseAndAssociatedTypes(PropertyPanelBase panelBase, IEnumerable<Type> associatedTypesList)
		{
			PropertyPanelBase = panelBase;
			// Copies the given sequence into a fresh list, so later changes to the caller's
			// collection are not seen here; a null sequence throws.
			AssociatedTypes = new List<Type>();
			AssociatedTypes.AddRange(associatedTypesList.ToList());
		}

		public PropertyPanelBase PropertyPanelBase { get; set; }
		public List<Type> AssociatedTypes { get; set; }
	}
}
