/*
 * Holds the interaction state of a 3D view: its camera, the mouse button flags, the last mouse
 * position, the old screen width, a list of ZurueckVor entries with an index into it, and the
 * opened file name. Only myPCamera is a property, and setting it raises no PropertyChanged.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media.Media3D;
using SharedLib.Backend;

namespace SharedLib.ViewModels
{
    public class UIControlsViewModel : INotifyPropertyChanged
    {
        public PerspectiveCamera myPCamera { get; set; }
        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        public int backStackPointer = 0;
        public List<ZurueckVor> backStack = new List<ZurueckVor>();
        public bool leftmousepressed;
        public bool rightmousepressed;
        public Point oldMousePosition;
        public double oldScreenWidth;
        public bool rotateWindowX;
        public string OpenedFile;

        public UIControlsViewModel() { }
    }
}
