/*
 * A GroupBox that holds a list of link settings for other controls and raises its own events each
 * time its Enabled or Visible property is assigned through this type. Each setter first updates
 * the base property, then calls the matching On method, which invokes subscribers only outside
 * design mode. The interface's On methods forward to the protected virtual ones, so a derived
 * override also runs when called through the interface.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Norroto.ElriZa.Core.Intfs;

namespace Norroto.ElriZa.Core.Forms
{
    [ToolboxBitmap(typeof(GroupBox))]
    public class GroupBoxExBase : GroupBox, ILinkControl
    {
        private ILinkControl.EnabledAnyChangedEventHandler EnabledAnyChangedEvent;
        private ILinkControl.VisibleAnyChangedEventHandler VisibleAnyChangedEvent;

        public GroupBoxExBase()
        {
            // Created here so LinkControl never returns null and the designer can fill the
            // existing list.
            this._linkControl = new List<LinkControlSetteing>();
        }


        private List<LinkControlSetteing> _linkControl;

        /// <summary>
        /// 他のコントロールのEnabledやVisibleなどの連動情報を設定します。
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("他のコントロールのEnabledやVisibleなどの連動情報を設定します。")]
        [Category("Extend - 動作")]
        public List<LinkControlSetteing> LinkControl
        {
            get
            {
                return this._linkControl;
            }
        }

        public event ILinkControl.EnabledAnyChangedEventHandler EnabledAnyChanged
        {
            add
            {
                this.EnabledAnyChangedEvent += value;
            }
            remove
            {
                this.EnabledAnyChangedEvent -= value;
            }
        }

        public event ILinkControl.VisibleAnyChangedEventHandler VisibleAnyChanged
        {
            add
            {
                this.VisibleAnyChangedEvent += value;
            }
            remove
            {
                this.VisibleAnyChangedEvent -= value;
            }
        }


        /// <summary>
        /// Hides rather than overrides base Enabled, so an assignment through a Control or GroupBox
        /// reference raises no event. The event fires on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
                this.OnEnabledAnyChanged(new EventArgs());
            }
        }

        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
                this.OnVisibleAnyChanged(new EventArgs());
            }
        }

        protected internal virtual void OnEnabledAnyChanged(EventArgs e)
        {
            // Skipping subscribers in the designer keeps linked controls from being toggled at
            // design time.
            if (this.DesignMode == false)
            {
                this.EnabledAnyChangedEvent?.Invoke(this, e);
            }
        }
        void ILinkControl.OnEnabledAnyChanged(EventArgs e)
        {
            this.OnEnabledAnyChanged(e);
        }


        protected internal virtual void OnVisibleAnyChanged(EventArgs e)
        {
            if (this.DesignMode == false)
            {
                this.VisibleAnyChangedEvent?.Invoke(this, e);
            }
        }
        void ILinkControl.OnVisibleAnyChanged(EventArgs e)
        {
            this.OnVisibleAnyChanged(e);
        }


    }
}
