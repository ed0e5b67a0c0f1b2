/*
 * Wraps a ScriptFile and keeps a parallel observable collection of BindableElement wrappers for
 * its elements. CopyFrom copies the scalar data into BaseObject, resizes the element collection to
 * the source count and refreshes each element by position. It then raises one all-properties
 * notification if the scalar data differed. The individual setters write through to BaseObject and
 * notify only on change.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Calrevel.Elements;

namespace WpfControls.Bindable.Elements
{
    public class BindableScriptFile : BindingWrapper<ScriptFile>
    {
        #region Fields

        private ObservableCollection<BindableElement> elements = new ObservableCollection<BindableElement>();

        #endregion

        #region Constructor

        public BindableScriptFile()
        {

        }
        public BindableScriptFile(ScriptFile copyFrom)
        {
            CopyFrom(copyFrom);
        }
        public BindableScriptFile(BindableScriptFile copyFrom)
        {
            CopyFrom(copyFrom);
        }
        #endregion

        #region General Methods
        public override void CopyFrom(ScriptFile copyFrom)
        {
            // Must be evaluated before BaseObject.CopyFrom runs, because that call overwrites the
            // state being compared.
            bool isPropChanged = !BaseObject.Equals(copyFrom);
            BaseObject.CopyFrom(copyFrom);

            // Resizes from the end. With 3 wrappers and 1 source element, the last two are
            // removed. With 1 wrapper and 3 source elements, two blank wrappers are appended and
            // then filled by the loop below.
            if (elements.Count != copyFrom.Elements.Count)
            {
                while (elements.Count > copyFrom.Elements.Count)
                    elements.RemoveAt(elements.Count - 1);
                while (elements.Count < copyFrom.Elements.Count)
                    elements.Add(new BindableElement());
            }
            // Wrappers pair up by index with copyFrom.Elements.Values, so each one takes the
            // source element at the same position; BindableElement.CopyFrom raises no
            // notifications for these element updates.
            for (int i = 0; i < elements.Count; i++)
            {
                elements[i].CopyFrom(copyFrom.Elements.Values[i]);
            }

            // An empty property name tells WPF bindings that every property of this object may
            // have changed.
            if (isPropChanged)
                OnPropertyChanged(string.Empty);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Exposed as ID but stored as BaseObject.Id; the notification uses the exposed name so
        /// bindings to ID refresh.
        /// </summary>
        public int ID
        {
            get { return BaseObject.Id; }
            set
            {
                if (BaseObject.Id != value)
                {
                    BaseObject.Id = value;
                    OnPropertyChanged("ID");
                }
            }
        }
        public int ClockSourceID
        {
            get
            {
                return BaseObject.ClockSourceID;
            }
            set
            {
                if (BaseObject.ClockSourceID != value)
                {
                    BaseObject.ClockSourceID = value;
                    OnPropertyChanged("ClockSourceID");
                }
            }
        }
        public bool IsAbsolute
        {
            get
            {
                return BaseObject.IsAbsolute;
            }
            set
            {
                if (BaseObject.IsAbsolute != value)
                {
                    BaseObject.IsAbsolute = value;
                    OnPropertyChanged("IsAbsolute");
                }
            }
        }
        public long FrameCountDown
        {
            get
            {
                return BaseObject.FrameCountDown;
            }
            set
            {
                if (BaseObject.FrameCountDown != value)
                {
                    BaseObject.FrameCountDown = value;
                    OnPropertyChanged("FrameCountDown");
                }
            }
        }
        public int Revision
        {
            get
            {
                return BaseObject.Revision;
            }
            set
            {
                if (BaseObject.Revision != value)
                {
                    BaseObject.Revision = value;
                    OnPropertyChanged("Revision");
                }
            }
        }     


        public ObservableCollection<BindableElement> Elements
        {
            get { return elements; }
            // Replacing the collection notifies, and a later CopyFrom resizes and fills whichever
            // collection is current at that time.
            set
            {
                if (elements != value)
                {
                    elements = value;
                    OnPropertyChanged("Elements");
                }
            }
        }
        
        #endregion
    }
}
