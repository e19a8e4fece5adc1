/*
 * Supplies a PropertyChanged event and a virtual raiser that subclasses call with a property name;
 * nothing is raised while no handler is subscribed.
 */
using System;
using System.ComponentModel;

namespace StarSystemSimulator
{
    public abstract class NotifyPropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
