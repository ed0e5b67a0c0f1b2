/*
 * Holds a bindable copy of a DeviceStatus data model: two nested version view models plus unsigned
 * temperature, thumbnail, overrun and loop-time readings. Values come in through CopyFrom, which
 * the model constructor also runs, and go out through CopyTo. Equals compares the current values
 * with a model field by field. Every scalar setter assigns through UpdateProperty from
 * ViewModelBase. The two version setters also hook the nested view model's PropertyChanged and
 * re-raise it as a change of the version property itself, so a binding on FpgaVersion or
 * Rpu0Version also sees edits made inside the nested object.
 */
using FENVAVEL.Echo.DataModels;
using ReactiveUI;
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Reflection.Metadata.Ecma335;
using System.Runtime.CompilerServices;

namespace FENVAVEL.Echo.ViewModels
{
    public class DeviceStatusViewModel : ViewModelBase
    {
        #region Construction and Initialization
        /// <summary>
        /// Leaves both version view models null and every number at zero until a setter or CopyFrom
        /// fills them.
        /// </summary>
        public DeviceStatusViewModel()
        {
        }

        /// <summary>
        /// A null model makes CopyFrom return at once, so the result matches the parameterless
        /// constructor.
        /// </summary>
        public DeviceStatusViewModel(DeviceStatus model)
        {
            CopyFrom(model);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The value is stored first and the handler is hooked afterwards, on the instance just
        /// stored; assigning null stores null and hooks nothing.
        /// </summary>
        public virtual VersionInfoViewModel FpgaVersion
        {
            get { return _fpgaVersion; }
            set 
            {
                UpdateProperty(ref _fpgaVersion, value);
                if (_fpgaVersion != null)
                {
                    // The lambda captures this, so any property change on the nested version
                    // object is reported under the name FpgaVersion on this object, whichever
                    // nested property changed.
                    _fpgaVersion.PropertyChanged += (s, e) =>
                    {
                        this.RaisePropertyChanged(nameof(FpgaVersion));
                    };
                }
            }
        }
        /// <summary>
        /// CopyFrom and CopyTo read this field directly to decide between updating the existing
        /// nested object and creating a new one.
        /// </summary>
        protected VersionInfoViewModel _fpgaVersion;


        /// <summary>
        /// Same pattern as FpgaVersion: store the value, then forward the nested object's
        /// PropertyChanged as a change of Rpu0Version.
        /// </summary>
        public virtual VersionInfoViewModel Rpu0Version
        {
            get { return _rpu0Version; }
            set 
            {
                UpdateProperty(ref _rpu0Version, value);
                if (_rpu0Version != null)
                {
                    _rpu0Version.PropertyChanged += (s, e) =>
                    {
                        this.RaisePropertyChanged(nameof(Rpu0Version));
                    };
                }
            }
        }
        protected VersionInfoViewModel _rpu0Version;


        /// <summary>
        /// Plain value properties from here on: each setter hands its backing field and the new
        /// value to UpdateProperty, with no range check or conversion.
        /// </summary>
        public virtual uint SysMonPLTemperatureCurrent
        {
            get { return _sysMonPLTemperatureCurrent; }
            set { UpdateProperty(ref _sysMonPLTemperatureCurrent, value); }
        }
        protected uint _sysMonPLTemperatureCurrent;


        public virtual uint SysMonPLTemperatureMaxMeasured
        {
            get { return _sysMonPLTemperatureMaxMeasured; }
            set { UpdateProperty(ref _sysMonPLTemperatureMaxMeasured, value); }
        }
        protected uint _sysMonPLTemperatureMaxMeasured;


        public virtual ushort ThumbnailStatus
        {
            get { return _thumbnailStatus; }
            set { UpdateProperty(ref _thumbnailStatus, value); }
        }
        protected ushort _thumbnailStatus;


        public virtual byte MaxNumThumbnails
        {
            get { return _maxNumThumbnails; }
            set { UpdateProperty(ref _maxNumThumbnails, value); }
        }
        protected byte _maxNumThumbnails;


        public virtual uint R5OverrunCount
        {
            get { return _r5OverrunCount; }
            set { UpdateProperty(ref _r5OverrunCount, value); }
        }
        protected uint _r5OverrunCount;


        public virtual uint A53OverrunCount
        {
            get { return _a53OverrunCount; }
            set { UpdateProperty(ref _a53OverrunCount, value); }
        }
        protected uint _a53OverrunCount;


        public virtual uint LoopTime
        {
            get { return _loopTime; }
            set { UpdateProperty(ref _loopTime, value); }
        }
        protected uint _loopTime;


        public virtual uint LoopTimeFsync2SysData
        {
            get { return _loopTimeFsync2SysData; }
            set { UpdateProperty(ref _loopTimeFsync2SysData, value); }
        }
        protected uint _loopTimeFsync2SysData;


        public virtual uint LoopTimeSysData
        {
            get { return _loopTimeSysData; }
            set { UpdateProperty(ref _loopTimeSysData, value); }
        }
        protected uint _loopTimeSysData;


        public virtual uint LoopTimeSysStatus
        {
            get { return _loopTimeSysStatus; }
            set { UpdateProperty(ref _loopTimeSysStatus, value); }
        }
        protected uint _loopTimeSysStatus;


        public virtual uint MaxLoopTime
        {
            get { return _maxLoopTime; }
            set { UpdateProperty(ref _maxLoopTime, value); }
        }
        protected uint _maxLoopTime;



        public virtual uint MaxloopTimeFsync2SysData
        {
            get { return _maxloopTimeFsync2SysData; }
            set { UpdateProperty(ref _maxloopTimeFsync2SysData, value); }
        }
        protected uint _maxloopTimeFsync2SysData;


        public virtual uint MaxloopTimeSysData
        {
            get { return _maxloopTimeSysData; }
            set { UpdateProperty(ref _maxloopTimeSysData, value); }
        }
        protected uint _maxloopTimeSysData;


        public virtual uint MaxloopTimeSysStatus
        {
            get { return _maxloopTimeSysStatus; }
            set { UpdateProperty(ref _maxloopTimeSysStatus, value); }
        }
        protected uint _maxloopTimeSysStatus;
        #endregion

        #region Public Functions
        /// <summary>
        /// This overload takes a DeviceStatus rather than object, so it compares against the data
        /// model and does not replace object.Equals. It returns false at the first field that
        /// differs and true only when all of them match.
        /// </summary>
        public virtual bool Equals(DeviceStatus model)
        {
            if (model == null)
            {
                return false;
            }

            // The null-conditional call yields null when FpgaVersion is null, and null != true
            // holds. For example, a null FpgaVersion returns false here even when
            // model.FpgaVersion is also null.
            if (FpgaVersion?.Equals(model.FpgaVersion) != true)
            {
                return false;
            }

            // Same null rule as above, applied to Rpu0Version.
            if (Rpu0Version?.Equals(model.Rpu0Version) != true)
            {
                return false;
            }

            // Scalar fields are compared for exact equality. For example, a current temperature of
            // 40 against 41 returns false without checking the remaining fields.
            if (SysMonPLTemperatureCurrent != model.SysMonPLTemperatureCurrent)
            {
                return false;
            }

            if (SysMonPLTemperatureMaxMeasured != model.SysMonPLTemperatureMaxMeasured)
            {
                return false;
            }

            if (ThumbnailStatus != model.ThumbnailStatus)
            {
                return false;
            }

            if (MaxNumThumbnails != model.MaxNumThumbnails)
            {
                return false;
            }

            if (R5OverrunCount != model.R5OverrunCount)
            {
                return false;
            }

            if (A53OverrunCount != model.A53OverrunCount)
            {
                return false;
            }

            if (LoopTime != model.LoopTime)
            {
                return false;
            }

            if (LoopTimeFsync2SysData != model.LoopTimeFsync2SysData)
            {
                return false;
            }

            if (LoopTimeSysData != model.LoopTimeSysData)
            {
                return false;
            }

            if (LoopTimeSysStatus != model.LoopTimeSysStatus)
            {
                return false;
            }

            if (MaxLoopTime != model.MaxLoopTime)
            {
                return false;
            }

            if (MaxloopTimeFsync2SysData != model.MaxloopTimeFsync2SysData)
            {
                return false;
            }

            if (MaxloopTimeSysData != model.MaxloopTimeSysData)
            {
                return false;
            }

            if (MaxloopTimeSysStatus != model.MaxloopTimeSysStatus)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Pulls every value from the model into this view model. A null model changes nothing.
        /// </summary>
        public virtual void CopyFrom(DeviceStatus model)
        {
            if (model == null)
            {
                return;
            }

            // When the model has no FPGA version, the existing nested view model is kept as is
            // rather than cleared.
            if (model.FpgaVersion != null)
            {
                // An existing nested object is updated in place, so the instance whose
                // PropertyChanged the setter already hooked stays in use.
                if (_fpgaVersion != null)
                {
                    _fpgaVersion.CopyFrom(model.FpgaVersion);
                }
                else
                {
                    // Creating the nested object through the property setter, not the field, is
                    // what hooks its PropertyChanged forwarding.
                    FpgaVersion = new VersionInfoViewModel(model.FpgaVersion);
                }
            }

            // Same keep, update or create rule as for the FPGA version.
            if (model.Rpu0Version != null)
            {
                if (_rpu0Version != null)
                {
                    _rpu0Version.CopyFrom(model.Rpu0Version);
                }
                else
                {
                    Rpu0Version = new VersionInfoViewModel(model.Rpu0Version);
                }
            }

            // Scalars are copied unconditionally through their setters, so each one goes through
            // UpdateProperty.
            SysMonPLTemperatureCurrent = model.SysMonPLTemperatureCurrent;
            SysMonPLTemperatureMaxMeasured = model.SysMonPLTemperatureMaxMeasured;
            ThumbnailStatus = model.ThumbnailStatus;
            MaxNumThumbnails = model.MaxNumThumbnails;
            R5OverrunCount = model.R5OverrunCount;
            A53OverrunCount = model.A53OverrunCount;
            LoopTime = model.LoopTime;
            LoopTimeFsync2SysData = model.LoopTimeFsync2SysData;
            LoopTimeSysData = model.LoopTimeSysData;
            LoopTimeSysStatus = model.LoopTimeSysStatus;
            MaxLoopTime = model.MaxLoopTime;
            MaxloopTimeFsync2SysData = model.MaxloopTimeFsync2SysData;
            MaxloopTimeSysData = model.MaxloopTimeSysData;
            MaxloopTimeSysStatus = model.MaxloopTimeSysStatus;
        }

        /// <summary>
        /// Writes this view model's values into an existing model. A null model is ignored.
        /// </summary>
        public virtual void CopyTo(DeviceStatus model)
        {
            if (model == null)
            {
                return;
            }

            // A null nested view model leaves the model's FpgaVersion untouched rather than
            // setting it to null.
            if (_fpgaVersion != null)
            {
                // The model has no VersionInfo to fill yet, so a new one is created, filled, and
                // only then attached.
                if (model.FpgaVersion == null)
                {
                    VersionInfo newFpgaVersion = new VersionInfo();
                    _fpgaVersion.CopyTo(newFpgaVersion);
                    model.FpgaVersion = newFpgaVersion;
                }
                else
                {
                    _fpgaVersion.CopyTo(model.FpgaVersion);
                }
            }

            // Same rule for the RPU0 version: skip when this side is null, otherwise fill the
            // model's object or attach a new one.
            if (_rpu0Version != null)
            {
                if (model.Rpu0Version == null)
                {
                    VersionInfo newRpu0Version = new VersionInfo();
                    _rpu0Version.CopyTo(newRpu0Version);
                    model.Rpu0Version = newRpu0Version;
                }
                else
                {
                    _rpu0Version.CopyTo(model.Rpu0Version);
                }
            }

            // Scalars overwrite the model's values with no comparison first.
            model.SysMonPLTemperatureCurrent = SysMonPLTemperatureCurrent;
            model.SysMonPLTemperatureMaxMeasured = SysMonPLTemperatureMaxMeasured;
            model.ThumbnailStatus = ThumbnailStatus;
            model.MaxNumThumbnails = MaxNumThumbnails;
            model.R5OverrunCount = R5OverrunCount;
            model.A53OverrunCount = A53OverrunCount;
            model.LoopTime = LoopTime;
            model.LoopTimeFsync2SysData = LoopTimeFsync2SysData;
            model.LoopTimeSysData = LoopTimeSysData;
            model.LoopTimeSysStatus = LoopTimeSysStatus;
            model.MaxLoopTime = MaxLoopTime;
            model.MaxloopTimeFsync2SysData = MaxloopTimeFsync2SysData;
            model.MaxloopTimeSysData = MaxloopTimeSysData;
            model.MaxloopTimeSysStatus = MaxloopTimeSysStatus;
        }
        #endregion
    }
}
