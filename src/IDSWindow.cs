/*
 * Declares a window with Loading and Closing events and a Close method.
 */
using System;

namespace DSWebAppFramework.Common
{
    public interface IDSWindow
    {
        event EventHandler Loading;
        event EventHandler Closing;
        void Close();
    }
}
