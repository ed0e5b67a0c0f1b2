/*
 * Wraps a DrawingOutput, held in BaseObject, for data binding. Each property reads and writes the
 * wrapped object and raises PropertyChanged only on a real change. CopyFrom refreshes every value
 * from a newer DrawingOutput through these setters, so only changed values notify. The rectangle
 * list is replaced only when its content differs.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using Calrevel.Common;
using Calrevel.Net;

namespace WpfControls.Bindable.Net;

/// <summary>
/// IsReference = true keeps object identity during serialization, so a shared instance is written
/// once.
/// </summary>
[DataContract(IsReference = true)]
public class BindableDrawingOutput : BindingWrapper<DrawingOutput> {
	#region Ctor

	public BindableDrawingOutput() {
	}

	public BindableDrawingOutput(DrawingOutput output) {
		BaseObject = output;
	}

	#endregion
	public override void CopyFrom(DrawingOutput copyFrom) {
		ID = copyFrom.ID;
		PortId = copyFrom.PortId;
		FrameID = copyFrom.FrameID;
		RenewalMasterFrameID = copyFrom.RenewalMasterFrameID;
		Name = copyFrom.Name;
		HActive = copyFrom.HActive;
		VActive = copyFrom.VActive;
		HTotal = copyFrom.HTotal;
		VTotal = copyFrom.VTotal;
		Rotation = copyFrom.Rotation;
		// The source's RefreshRate is exposed here as VerticalRefresh, which writes
		// BaseObject.RefreshRate and notifies under that name.
		VerticalRefresh = copyFrom.RefreshRate;
		Interlaced = copyFrom.Interlaced;
		IsFrameLocked = copyFrom.IsFrameLocked;
		OutputMode = copyFrom.OutputMode;
		HdcpStatus = copyFrom.HdcpStatus;
		//compare rectangle list
		bool rectCompare = true;
		// Compares by count and then element by element, so a different list instance with equal
		// content causes no assignment and no notification. For example, two lists of two
		// rectangles whose second entries differ fail at i = 1 and trigger a replacement.
		if (Rectangles.Count != copyFrom.Rectangles.Count) {
			rectCompare = false;
		} else {
			for (int i = 0; i < Rectangles.Count; i++) {
				if (Rectangles[i] != copyFrom.Rectangles[i]) {
					rectCompare = false;
					break;
				}
			}
		}
		if (!rectCompare)
			Rectangles = new List<RectangleI>(copyFrom.Rectangles);
		ScaledSource = copyFrom.ScaledSource;
		ScaledDest = copyFrom.ScaledDest;
	}

	[DataMember]
	[Category("General")]
	public int ID {
		get { return BaseObject.ID; }
		set {
			if (BaseObject.ID != value) {
				BaseObject.ID = value;
				OnPropertyChanged("ID");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public int PortId {
		get { return BaseObject.PortId; }
		set {
			if (BaseObject.PortId != value) {
				BaseObject.PortId = value;
				OnPropertyChanged("PortId");
			}
		}
	}

	[DataMember]
	[Category("Advanced")]
	public int RenewalMasterFrameID {
		get { return BaseObject.RenewalMasterFrameID; }
		set {
			if (BaseObject.RenewalMasterFrameID != value) {
				BaseObject.RenewalMasterFrameID = value;
				OnPropertyChanged("RenewalMasterFrameID");
			}
		}
	}

	[DataMember]
	[Category("Advanced")]
	public int FrameID {
		get { return BaseObject.FrameID; }
		set {
			if (BaseObject.FrameID != value) {
				BaseObject.FrameID = value;
				OnPropertyChanged("FrameID");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public int HActive {
		get { return BaseObject.HActive; }
		set {
			if (BaseObject.HActive != value) {
				BaseObject.HActive = value;
				OnPropertyChanged("HActive");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public int VActive {
		get { return BaseObject.VActive; }
		set {
			if (BaseObject.VActive != value) {
				BaseObject.VActive = value;
				OnPropertyChanged("VActive");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public int HTotal {
		get { return BaseObject.HTotal; }
		set {
			if (BaseObject.HTotal != value) {
				BaseObject.HTotal = value;
				OnPropertyChanged("HTotal");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public int VTotal {
		get { return BaseObject.VTotal; }
		set {
			if (BaseObject.VTotal != value) {
				BaseObject.VTotal = value;
				OnPropertyChanged("VTotal");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public float VerticalRefresh {
		get { return BaseObject.RefreshRate; }
		set {
			if (BaseObject.RefreshRate != value) {
				BaseObject.RefreshRate = value;
				OnPropertyChanged("VerticalRefresh");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public bool Interlaced {
		get { return BaseObject.Interlaced; }
		set {
			if (BaseObject.Interlaced != value) {
				BaseObject.Interlaced = value;
				OnPropertyChanged("Interlaced");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public bool IsFrameLocked {
		get { return BaseObject.IsFrameLocked; }
		set {
			if (BaseObject.IsFrameLocked != value) {
				BaseObject.IsFrameLocked = value;
				OnPropertyChanged("IsFrameLocked");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public string Name {
		get { return BaseObject.Name; }
		set {
			if (BaseObject.Name != value) {
				BaseObject.Name = value;
				OnPropertyChanged("Name");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public RectangleI ScaledSource {
		get { return BaseObject.ScaledSource; }
		set {
			if (BaseObject.ScaledSource != value) {
				BaseObject.ScaledSource = value;
				OnPropertyChanged("ScaledSource");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public RectangleI ScaledDest {
		get { return BaseObject.ScaledDest; }
		set {
			if (BaseObject.ScaledDest != value) {
				BaseObject.ScaledDest = value;
				OnPropertyChanged("ScaledDest");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public OutputMode OutputMode {
		get { return BaseObject.OutputMode; }
		set {
			if (BaseObject.OutputMode != value) {
				BaseObject.OutputMode = value;
				OnPropertyChanged("OutputMode");
			}
		}
	}

	[DataMember]
	[Category("General")]
	public List<RectangleI> Rectangles {
		get { return BaseObject.Rectangles; }
		set {
			if (BaseObject.Rectangles != value) {
				BaseObject.Rectangles = value;
				OnPropertyChanged("Rectangles");
				OnPropertyChanged("Rectangle");
			}
		}
	}

	/// <summary>
	/// Read-only pass-through. It is notified only through the Rectangles setter.
	/// </summary>
	[DataMember]
	[Category("General")]
	public RectangleI Rectangle {
		get { return BaseObject.Rectangle; }
		private set { }
	}

	[DataMember]
	[Category("General")]
	public RotationMode Rotation {
		get { return BaseObject.Rotation; }
		set {
			if (BaseObject.Rotation != value) {
				BaseObject.Rotation = value;
				OnPropertyChanged("Rotation");
			}
		}
	}

	[DataMember]
	[Category("Advanced")]
	public HdcpLinkStatus HdcpStatus {
		get { return BaseObject.HdcpStatus; }
		set {
			if (BaseObject.HdcpStatus != value) {
				BaseObject.HdcpStatus = value;
				OnPropertyChanged("HdcpStatus");
			}
		}
	}
}
