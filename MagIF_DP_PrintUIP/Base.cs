/*
 * Gives derived classes property-change notification, stored in a private delegate behind an
 * explicit event, and a standard dispose pattern with an empty overridable hook.
 */
using System;
using System.ComponentModel;

namespace MagIF_DP_PrintUIP
{
    public class Base: INotifyPropertyChanged, IDisposable
    {
        private PropertyChangedEventHandler _Handler;
        public Base() { }

        public event PropertyChangedEventHandler PropertyChanged {
            add
            {
                this._Handler += value;
            }

            remove
            {
                this._Handler -= value;
            }
        }

        protected void OnPropertyChanged(string info)
        {
            // Raising with no subscribers does nothing, because the null-conditional skips the
            // call.
            this._Handler?.Invoke(this, new PropertyChangedEventArgs(info));
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Derived classes override this to release resources; the base version does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
