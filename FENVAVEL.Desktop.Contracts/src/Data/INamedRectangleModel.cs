/*
 * An identified, named integer rectangle that raises property-change notifications and can be
 * cloned into another INamedRectangleModel.
 */
using FENVAVEL.Drawing;

using System;
using System.ComponentModel;

namespace FENVAVEL.Desktop.Contracts.Data
{
	public interface INamedRectangleModel : INotifyPropertyChanged, ICloneable<INamedRectangleModel>, IIdentifiable<int>
	{
		string Name { get; set; }
		int X { get; set; }
		int Y { get; set; }
		int Width { get; set; }
		int Height { get; set; }
	}
}
