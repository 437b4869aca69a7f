using System;
using System.Windows;
using System.Windows.Interop;
using FolderBrowserDialog = System.Windows.Forms.FolderBrowserDialog;
using NativeWindow = System.Windows.Forms.NativeWindow;

namespace SharedLib
{
    /// <summary>
    /// Folder selection dialog that starts at InputPath and gives the chosen folder in ResultPath.
    /// </summary>
    public class FolderPicker
    {
        public string InputPath { get; set; }
        public string ResultPath { get; private set; }

        /// <summary>
        /// True when a folder was chosen, false when cancelled. With throwOnError false, a failure
        /// of the dialog gives null instead of an exception.
        /// </summary>
        public bool? ShowDialog(Window owner = null, bool throwOnError = false)
        {
            NativeWindow besitzer = new NativeWindow();
            try
            {
                if (owner != null)
                {
                    besitzer.AssignHandle(new WindowInteropHelper(owner).Handle);
                }
                using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = InputPath ?? "" })
                {
                    if (dialog.ShowDialog(besitzer) != System.Windows.Forms.DialogResult.OK)
                    {
                        return false;
                    }
                    ResultPath = dialog.SelectedPath;
                    return true;
                }
            }
            catch (Exception) when (!throwOnError)
            {
                return null;
            }
            finally
            {
                besitzer.ReleaseHandle();
            }
        }
    }
}
