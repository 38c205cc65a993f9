// Stand-in for PaperPlaneTools' native Alert (a device dialog: printed, answered with its positive button).
using System;
using UnityEngine;

namespace PaperPlaneTools
{
    public class AlertAndroidOptions
    {
        public bool Cancelable { get; set; }
    }

    public class Alert
    {
        readonly string title, message;
        string positiveText, negativeText;
        Action positive, negative;

        public Alert(string title, string message) { this.title = title; this.message = message; }

        public Alert SetPositiveButton(string text, Action action) { positiveText = text; positive = action; return this; }
        public Alert SetNegativeButton(string text, Action action) { negativeText = text; negative = action; return this; }
        /// <summary>
        /// The options are dropped here, whereas on Android Cancelable lets back or an outside tap
        /// dismiss the dialog.
        /// </summary>
        public Alert AddOptions(AlertAndroidOptions options) { return this; }

        public void Show()
        {
            string answer = positiveText ?? negativeText;
            Debug.Log("[dialog] " + title + ": " + message + (positiveText != null ? " [" + positiveText + "]" : "")
                + (negativeText != null ? " [" + negativeText + "]" : "") + " -> " + answer);
            (positiveText != null ? positive : negative)?.Invoke();
        }
    }
}
