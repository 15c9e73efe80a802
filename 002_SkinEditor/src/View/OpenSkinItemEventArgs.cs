/*
 * Event data carrying one file name string, which stays null until set.
 */
using System;

namespace SkinEditor.View {
    public class OpenSkinItemEventArgs : EventArgs {
        public string FileName { get; set; }
    }
}
