/*
 * Exposes a RouterData record to WPF binding and property grids. Each property reads straight from
 * BaseObject, and each setter writes through only when the value differs, then raises
 * PropertyChanged with the property's name. The DataMember and Category attributes mark the
 * properties for serialization and group them as General or Advanced for display.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using FENVAVEL.Data;
using Calrevel.Common;
using Calrevel.Extensions;

namespace WpfControls.Bindable.Common
{
	public class BindableRouterData : BindingWrapper<RouterData>
	{
		public BindableRouterData()
		{
		}

		/// <summary>
		/// Stores the given instance itself, so edits made through this wrapper change that same
		/// RouterData.
		/// </summary>
		public BindableRouterData(RouterData router)
		{
            BaseObject = router;
		}

		public BindableRouterData(BindableRouterData copyFrom)
			: base(copyFrom)
		{
		}

		/// <summary>
		/// Falls back to "Untitled" when Name is null or empty; Id 3 with an empty name gives "3:
		/// Untitled".
		/// </summary>
		public override string ToString()
		{
			var name = string.IsNullOrEmpty(Name) ? "Untitled" : Name;
			return string.Format("{0}: {1}", Id, name);
		}

		[DataMember, Category("Advanced")]
		public string TransportType
		{
			get
			{
				return BaseObject.TransportType;
			}
			set
			{
				// The equality guard stops repeated assignments of the same value from firing
				// change notifications.
				if (BaseObject.TransportType != value)
				{
					BaseObject.TransportType = value;

					OnPropertyChanged("TransportType");
				}
			}
		}

		[DataMember, Category("General")]
		public string Name
		{
			get
			{
				return BaseObject.Name;
			}
			set
			{
				if (BaseObject.Name != value)
				{
					BaseObject.Name = value;

					OnPropertyChanged("Name");
				}
			}
		}

		/// <summary>
		/// Outputs and Inputs are stored as given, with no range check here.
		/// </summary>
		[DataMember, Category("General")]
		public int Outputs
		{
			get
			{
				return BaseObject.Outputs;
			}
			set
			{
				if (BaseObject.Outputs != value)
				{
					BaseObject.Outputs = value;

					OnPropertyChanged("Outputs");
				}
			}
		}

		[DataMember, Category("General")]
		public int Inputs
		{
			get
			{
				return BaseObject.Inputs;
			}
			set
			{
				if (BaseObject.Inputs != value)
				{
					BaseObject.Inputs = value;

					OnPropertyChanged("Inputs");
				}
			}
		}

		[DataMember, Category("General")]
		public int Id
		{
			get
			{
				return BaseObject.Id;
			}
			set
			{
				if (BaseObject.Id != value)
				{
					BaseObject.Id = value;

					OnPropertyChanged("Id");
				}
			}
		}

		[DataMember, Category("General")]
		public string RouterType
		{
			get
			{
				return BaseObject.RouterType;
			}
			set
			{
				if (BaseObject.RouterType != value)
				{
					BaseObject.RouterType = value;

					OnPropertyChanged("RouterType");
				}
			}
		}

		[DataMember, Category("General")]
		public ConnectorType ConnectorType
		{
			get
			{
				return BaseObject.ConnectorType;
			}
			set
			{
				if (BaseObject.ConnectorType != value)
				{
					BaseObject.ConnectorType = value;

					OnPropertyChanged("ConnectorType");
				}
			}
		}
		[DataMember, Category("General")]
		public int Port
		{
			get
			{
				return BaseObject.Port;
			}
			set
			{
				if (BaseObject.Port != value)
				{
					BaseObject.Port = value;

					OnPropertyChanged("Port");
				}
			}
		}

        /// <summary>
        /// Returns true if the BaseObject represents an internal crosspoint.
        /// </summary>
        public bool IsInternalCrosspoint => BaseObject.IsInternalCrosspoint();

    }

}
