/*
 * Acts as the editable view over the current selection of pixel spaces. It keeps a master list of
 * its own copies of every known model, and UpdatePixelSpaces keeps that list in step with a new
 * snapshot. Update fills the collection itself with the master copies whose ids were chosen. Name
 * and Stereoscopic read the value shared by all selected items and write to all of them.
 * PixelSpacePropertyChanged relays both item changes and its own property changes, and
 * InvalidNameValue reports a rejected name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Threading;

using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;

using Telerik.Windows.Controls;

namespace FENVAVEL.Desktop.Modules.Properties.Models
{
    public class PixelSpaceModelsAggregate : ObservableNavigationCollection<IPixelSpaceModel, int>
    {
        #region Fields
        /// <summary>
        /// Captured from the constructing thread; Update marshals its collection changes onto it.
        /// </summary>
        private readonly Dispatcher _dispatcher = null;
        private readonly ILogger _logger;
        /// <summary>
        /// Holds copies owned here, not the caller's instances; the selection is always filled from
        /// these entries.
        /// </summary>
        private readonly IList<IPixelSpaceModel> _pixelSpaces;

        /// <summary>
        /// Used as the equality rule for the Except and Intersect steps in UpdatePixelSpaces.
        /// </summary>
        private readonly IdentifiableComparer<int> _identityComparer = new IdentifiableComparer<int>();

        private bool _isNewSelection = true;
        private int _countOfItemsSelected;
        private bool _isMoreThanOneItemSelected;
        private bool _isStereoscopicVisible;
        #endregion

        #region Events
        /// <summary>
        /// The sender is the item for item changes and this aggregate for its own Name,
        /// Stereoscopic and count changes.
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs> PixelSpacePropertyChanged;
        public event EventHandler<InvalidNameValueArgs> InvalidNameValue;
        #endregion

        #region Constructors
        public PixelSpaceModelsAggregate(IEnumerable<IPixelSpaceModel> pixelSpaces)
        {
            if (pixelSpaces == null)
            {
                throw new ArgumentNullException(nameof(pixelSpaces));
            }

            _logger = ILoggerFactory.CreateLogger(typeof(PixelSpaceModelsAggregate).ToString());
            _pixelSpaces = new List<IPixelSpaceModel>();
            // Set before UpdatePixelSpaces runs so that later Update calls have a dispatcher to
            // invoke on.
            _dispatcher = Dispatcher.CurrentDispatcher;

            UpdatePixelSpaces(pixelSpaces);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The setter raises a change notification every time, even when the value is unchanged.
        /// </summary>
        public bool IsMoreThanOneItemSelected
        {
            get { return _isMoreThanOneItemSelected; }
            set
            {
                _isMoreThanOneItemSelected = value;
                OnPropertyChanged(nameof(IsMoreThanOneItemSelected));
            }
        }

        public int CountOfItemsSelected
        {
            get { return _countOfItemsSelected; }
            set
            {
                _countOfItemsSelected = value;
                OnPropertyChanged(nameof(CountOfItemsSelected));
            }
        }

        /// <summary>
        /// Gives the common name, or empty when nothing is selected or the names differ: "A","A"
        /// gives "A", and "A","B" gives "".
        /// </summary>
        public string Name
        {
            get
            {
                return this.GetItemsValueIntersection<IPixelSpaceModel, string>(
                    x => x.Name,
                    string.Empty);
            }

            set
            {
                // Setting the current common name does nothing. An empty, whitespace or duplicate
                // name is rejected after InvalidNameValue is raised.
                if (Name.Equals(value) || !IsValidName(value))
                {
                    return;
                }

                foreach (IPixelSpaceModel item in this)
                    item.Name = value;

                OnPropertyChanged(nameof(Name));
            }
        }

        public bool Stereoscopic
        {
            get
            {
                // Reads false both when all items are false and when they are mixed.
                return this.GetItemsValueIntersection<IPixelSpaceModel, bool>(
                    x => x.Stereoscopic,
                    false);
            }
            set
            {
                // A mixed selection reads false, so setting false returns here and leaves the true
                // items unchanged; only true gets through to them.
                if (Stereoscopic == value)
                {
                    return;
                }

                foreach (IPixelSpaceModel item in this)
                    item.Stereoscopic = value;

                OnPropertyChanged(nameof(Stereoscopic));
            }
        }

        public bool IsStereoscopicVisible
        {
            get
            {
                return _isStereoscopicVisible;
            }

            set
            {
                SetProperty(ref _isStereoscopicVisible, value);
            }
        }
        #endregion

        public override void Update(IEnumerable<int> pixelSpaceIds, bool isNavigating = false)
        {
            base.Update(pixelSpaceIds, isNavigating);

            // An empty id list leaves the current items in place after the base update.
            if (pixelSpaceIds.Count() > 0)
            {
                _dispatcher.Invoke(new Action(() =>
                {
                    // The items are rebuilt in the order of the ids; an id with no entry in the
                    // master list is skipped.
                    ClearItems();

                    foreach (var id in pixelSpaceIds)
                    {
                        if(_pixelSpaces.Any(x => x.Id.Equals(id)))
                        {
                            Add(_pixelSpaces.FirstOrDefault(x => x.Id.Equals(id)));
                        }
                    }
                }));

                // Invoke is synchronous, so the notifications fire after the new items are in
                // place.
                RefreshProperties();
            }
        }

        public void UpdatePixelSpaces(IEnumerable<IPixelSpaceModel> newPixelSpaces)
        {
            // Materialized once, because the steps below enumerate it several times.
            var pixelSpaces = newPixelSpaces as IPixelSpaceModel[] ?? newPixelSpaces.ToArray();

            // Snapshot with ToList, because the loop removes from _pixelSpaces. A dropped model is
            // also taken out of the selection and unsubscribed.
            foreach (var oldItem in 
                _pixelSpaces.Except(pixelSpaces, _identityComparer).Cast<IPixelSpaceModel>().ToList())
            {
                if (Contains(oldItem))
                {
                    Remove(oldItem);
                }

                oldItem.PropertyChanged -= PixelSpace_PropertyChanged;
                _pixelSpaces.Remove(oldItem);
            }

            // A model that already exists is updated in place through CopyFrom, so the references
            // held by the selection and their subscriptions remain.
            foreach (var existingNewItem in pixelSpaces.Intersect(_pixelSpaces.ToList(), _identityComparer).ToList().Cast<IPixelSpaceModel>())
            {
                var pixelSpace = existingNewItem.Copy();
                _pixelSpaces.ToList().FirstOrDefault(x => x.Id.Equals(pixelSpace.Id))?.CopyFrom(pixelSpace);
            }

            // Except yields distinct elements, so two incoming models sharing an id add only one
            // copy. Each new copy is subscribed so its changes are relayed.
            foreach (var newItem in pixelSpaces.Except(_pixelSpaces.ToList(), _identityComparer).ToList().Cast<IPixelSpaceModel>())
            {
                var pixelSpace = newItem.Copy();
                pixelSpace.PropertyChanged += PixelSpace_PropertyChanged;
                _pixelSpaces.Add(pixelSpace);
            }
        }

        /// <summary>
        /// Re-raises Name and Stereoscopic so that bindings read the intersection again for the new
        /// selection.
        /// </summary>
        private void RefreshProperties()
        {
                OnPropertyChanged(nameof(Name));
                OnPropertyChanged(nameof(Stereoscopic));

            if (Count <= 1)
            {
                _isNewSelection = true;
            }

            if (Count > 1 && _isNewSelection)
            {
                _isNewSelection = false;
            }
        }

        /// <summary>
        /// Raises the relay event first, then the collection's own PropertyChanged.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            OnPixelSpaceChanged(this, propertyName);
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        private void PixelSpace_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPixelSpaceChanged(sender, e);
        }

        private void OnPixelSpaceChanged(object sender, string propertyName)
            => OnPixelSpaceChanged(sender,
                new PropertyChangedEventArgs(propertyName));

        private void OnPixelSpaceChanged(object sender, PropertyChangedEventArgs e)
        {
            PixelSpacePropertyChanged.FireEvent(sender, e);
        }

        private bool IsValidName(string value)
        {
            // An empty or whitespace name reports NotValid; otherwise a duplicate reports
            // Duplicate. At most one event is raised per call.
            var isValid = true;
            isValid &= !string.IsNullOrWhiteSpace(value);
            if (!isValid)
            {
                OnInvalidNameValue(NameValidationEnum.NotValid);
            }
            else
            {
                isValid &= !IsDuplicateName(value);
                if (!isValid)
                {
                    OnInvalidNameValue(NameValidationEnum.Duplicate);
                }
            }

            return isValid;
        }

        private bool IsDuplicateName(string value)
        {
            // With more than one item selected, every name counts as a duplicate. Otherwise the
            // match against all master entries is exact and case-sensitive, so renaming "A" to "a"
            // passes.
            return Count > 1 || _pixelSpaces.Count(pixelspace => pixelspace.Name?.Equals(value) ?? false) > 0;
        }

        private void OnInvalidNameValue(NameValidationEnum nameValidation)
        {
            InvalidNameValueArgs eventArgs = new(nameValidation);

            InvalidNameValue.FireEvent(this, eventArgs);
        }
    }
}
