/*
 * Base for view models that raise change notifications. Derived classes call SetProperty from
 * their setters. It skips the update when the value is unchanged, and otherwise runs the optional
 * hooks and both events around the assignment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace IxlaNix
{
    /// <summary>
    /// Base ViewModel
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Order: the equality check returns early without any events; then onChanging sees the new
        /// value while the field still holds the old one; then the field is assigned, onChanged
        /// runs, and PropertyChanged fires last.
        /// </summary>
        protected void SetProperty<T>(ref T backingStore, T value, string propertyName, Action onChanged = null, Action<T> onChanging = null)
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
            {
                return;
            }

            if (onChanging != null)
            {
                onChanging(value);
            }

            OnPropertyChanging(propertyName);
            backingStore = value;

            if (onChanged != null)
            {
                onChanged();
            }

            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Public so that computed or dependent properties can raise notifications without going
        /// through SetProperty.
        /// </summary>
        public void OnPropertyChanging(string propertyName)
        {
            if (PropertyChanging == null)
            {
                return;
            }

            PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
        }

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged == null)
            {
                return;
            }

            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
