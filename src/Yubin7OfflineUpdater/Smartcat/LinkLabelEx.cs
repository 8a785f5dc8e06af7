/*
 * Component called LinkLabelEx that owns an empty Container and disposes it along with itself; it
 * is separate from the Forms class of the same name.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace Norroto.Yubin7OfflineUpdater.Smartcat
{
    internal class LinkLabelEx : Component
    {
        private IContainer components;

        [DebuggerNonUserCode]
        public LinkLabelEx(IContainer container) : this()
        {
            if (container != null)
            {
                // Adding itself to the given container lets that container dispose this component
                // along with its other members.
                container.Add(this);
            }
        }

        [DebuggerNonUserCode]
        public LinkLabelEx()
        {
            InitializeComponent();
        }

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                // Placed in finally, so the base disposal runs even if disposing components
                // throws.
                base.Dispose(disposing);
            }
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
