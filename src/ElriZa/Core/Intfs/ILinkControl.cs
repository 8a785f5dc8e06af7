/*
 * Declares a control that holds link settings for other controls' Enabled and Visible state and
 * raises events when either changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Norroto.ElriZa.Core.Forms;

namespace Norroto.ElriZa.Core.Intfs
{
    public interface ILinkControl
    {
        public delegate void EnabledAnyChangedEventHandler(object sender, EventArgs e);

        public delegate void VisibleAnyChangedEventHandler(object sender, EventArgs e);

        event EnabledAnyChangedEventHandler EnabledAnyChanged;

        event VisibleAnyChangedEventHandler VisibleAnyChanged;

        /// <summary>
        /// DesignerSerializationVisibility.Content makes the Windows Forms designer write out the
        /// list's items instead of assigning a new list, which suits a getter-only property.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("他のコントロールのEnabledやVisibleなどの連動情報を設定します。")]
        [Category("Extend - 動作")]
        List<LinkControlSetteing> LinkControl { get; }

        /// <summary>
        /// Matches the shape of Control.Enabled, so a class deriving from Control satisfies it with
        /// its inherited member.
        /// </summary>
        bool Enabled { get; set; }

        bool Visible { get; set; }

        void OnEnabledAnyChanged(EventArgs e);

        void OnVisibleAnyChanged(EventArgs e);
    }
}
