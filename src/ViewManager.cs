/*
 * A lazily created single instance records the views switched to on a stack, whose top is the
 * current view, and announces each change.
 */
using System;
using System.Collections.Generic;

namespace StarSystemSimulator
{
    class ViewManager : NotifyPropertyChangedBase
    {
        public enum View
        {
            Instructions,
            Options,
            Progress,
            Results
        }

        static ViewManager _instance;
        Stack<View> _viewHistory;

        ViewManager()
        {
            _viewHistory = new Stack<View>();
            // Seeding the stack keeps Peek from throwing on an empty stack and makes Instructions
            // the first current view.
            _viewHistory.Push(View.Instructions);
        }

        public static ViewManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ViewManager();
                }

                return _instance;
            }
        }

        public View CurrentView
        {
            get
            {
                return _viewHistory.Peek();
            }
            set
            {
                // Setting the view already on top is ignored, so no duplicate entry is pushed and
                // no notification fires.
                if (value != _viewHistory.Peek())
                {
                    _viewHistory.Push(value);

                    OnPropertyChanged("CurrentView");
                }
            }
        }
    }
}
