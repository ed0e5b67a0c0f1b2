/*
 * Keeps a back and forward history of selected id sets alongside an observable list. Update
 * records a new, non-empty, differing selection by pushing the old one onto the back stack and
 * clearing the forward stack. The two navigation methods move the current selection between stacks
 * and call Update with the navigating flag, which makes it record nothing, while collection change
 * notifications are suppressed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace FENVAVEL.Desktop.Modules.Properties.Models
{
 public class ObservableNavigationCollection<T1, T2> : ObservableCollection<T1>, INavigationCollection
 {
  protected readonly Stack<IEnumerable<T2>> _backStack = new Stack<IEnumerable<T2>>();
  protected readonly Stack<IEnumerable<T2>> _forwardStack = new Stack<IEnumerable<T2>>();
  protected IEnumerable<T2> _currentSelected;
  protected bool _isNavigating;

  public void GetNextSelection()
  {
   if (_forwardStack.Count > 0)
   {
    Navigate
    (() =>
    {
     _backStack.Push(_currentSelected); _currentSelected = _forwardStack.Pop(); Update(_currentSelected, true);
    }
    );
   }
  }

  public void GetPreviousSelection()
  {
   if (_backStack.Count > 0)
   {
    Navigate
    (() =>
    {
     _forwardStack.Push(_currentSelected); _currentSelected = _backStack.Pop(); Update(_currentSelected, true);
    }
    );
   }
  }

  public virtual void Update(IEnumerable<T2> Ids, bool isNavigating = false)
  {
   if (Ids == null)
   {
    throw new ArgumentNullException(nameof(Ids));
   }

   if (!isNavigating)
   {
    // Example: with current {1,2}, passing {1,2} again is ignored as a repeat, while {3} pushes
    // {1,2} onto the back stack and becomes current; empty input is ignored.
    if (Ids.Count() > 0 && (_currentSelected == null || !Ids.SequenceEqual(_currentSelected)))
    {
     if (_currentSelected != null)
      _backStack.Push(_currentSelected);
     _forwardStack.Clear();
     _currentSelected = Ids;
    }
   }
  }

  protected void Navigate(Action work)
  {
   _isNavigating = true;
   work();
   _isNavigating = false;
  }

  protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
  {
   // Collection change events raised during navigation are dropped, not queued.
   if (!_isNavigating)
    base.OnCollectionChanged(e);
  }

  protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null, Action onChanged = null)
  {
   var isNewValue = !EqualityComparer<T>.Default.Equals(storage, value);
   if (isNewValue)
   {
    storage = value;
    onChanged?.Invoke();
    OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
   }

   return isNewValue;
  }
 }
}
