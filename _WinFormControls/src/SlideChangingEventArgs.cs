/*
 * Carries the panel's new open state to SlideChanging handlers, which PanelEx raises after it has
 * resized.
 */
using System;

namespace _WinFormControls
{
    public class SlideChangingEventArgs:EventArgs
    {
        public SlideChangingEventArgs(bool bOpen)
        {
            _IsOpen = bOpen;
        }

        private bool _IsOpen;

        public bool IsOpen
        {
            get { return _IsOpen; }
            set { _IsOpen = value; }
        }
        
    }
}
