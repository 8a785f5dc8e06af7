/*
 * Event data holding one PanelExBase, fixed at construction and exposed read-only as ActiveArea; a
 * null argument is kept as given.
 */
using System;

namespace Norroto.ElriZa.Core.Forms
{
    public class InputAreaMovedEventArgs : EventArgs
    {
        private PanelExBase _activeArea;

        public InputAreaMovedEventArgs(PanelExBase active)
        {
            _activeArea = active;
        }

        public PanelExBase ActiveArea
        {
            get { return _activeArea; }
        }
    }

}
