// Stand-in for TheNextFlow's MobileNativePopups (a device dialog: printed, answered with its first button).
using System;
using UnityEngine;

namespace TheNextFlow.UnityPlugins
{
    public static class MobileNativePopups
    {
        public static void OpenAlertDialog(string title, string message, string accept, Action acceptCallback)
        {
            Debug.Log("[dialog] " + title + ": " + message + " [" + accept + "] -> " + accept);
            // The callback runs before this returns, whereas on a device it runs once the user
            // taps.
            acceptCallback?.Invoke();
        }

        public static void OpenAlertDialog(string title, string message, string accept, string cancel, Action acceptCallback, Action cancelCallback)
        {
            Debug.Log("[dialog] " + title + ": " + message + " [" + accept + "] [" + cancel + "] -> " + accept);
            acceptCallback?.Invoke();
        }
    }
}
