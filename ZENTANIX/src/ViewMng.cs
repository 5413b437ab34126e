using System;

namespace JCommon
{
    /// <summary>
    /// Tells the windows that the element they show has changed. GetInstance() is the one for the
    /// data; other parts may keep one of their own.
    /// </summary>
    public class ViewMng
    {
        private static readonly ViewMng s_instance = new ViewMng();

        public event EventHandler<ViewElementChangedEventArgs> ViewElementChanged;

        /// <summary>
        /// True while ViewElementChanged is being raised.
        /// </summary>
        public bool IsOnChanging { get; private set; }

        public static ViewMng GetInstance()
        {
            return s_instance;
        }

        public void ChangeViewElement(object element)
        {
            IsOnChanging = true;
            try
            {
                EventHandler<ViewElementChangedEventArgs> handler = ViewElementChanged;
                if (handler != null)
                {
                    handler(this, new ViewElementChangedEventArgs(element));
                }
            }
            finally
            {
                IsOnChanging = false;
            }
        }
    }

    public class ViewElementChangedEventArgs : EventArgs
    {
        public object Element { get; private set; }

        public ViewElementChangedEventArgs(object element)
        {
            Element = element;
        }
    }
}
