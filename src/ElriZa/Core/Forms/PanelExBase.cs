/*
 * Extends Panel with change notifications, an optional etched 3D border and a designer-editable
 * list of link settings. Setting Enabled or Visible through this class raises EnabledAnyChanged or
 * VisibleAnyChanged outside design mode, via virtual On methods that the explicit ILinkControl
 * members also forward to. The border style lives in _borderStyleEx and is drawn in OnPaint;
 * setting the style, scrolling, resizing and, with AutoScroll on, child moves all call Refresh so
 * the border is redrawn. Subscribers to the two events are held in private delegate fields updated
 * with compare-and-swap loops.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Norroto.ElriZa.Core.Intfs;

namespace Norroto.ElriZa.Core.Forms
{
    /// <summary>
    /// Yubin4Update用の拡張Panelです
    /// 
    /// Visibleの変更通知追加など些細な拡張をしていますので
    /// アプリケーションからはこのクラスを継承するようにして下さい
    /// 
    /// </summary>
    [ToolboxBitmap(typeof(Panel))]
    public class PanelExBase: Panel , ILinkControl
    {
        /// <summary>
        /// 拡張されたEnabledプロパティが更新された時に通知するイベント
        /// </summary>
        private ILinkControl.EnabledAnyChangedEventHandler EnabledAnyChangedEvent;

        /// <summary>
        /// 拡張されたVisibleプロパティが更新された時に通知するイベント
        /// </summary>
        private ILinkControl.VisibleAnyChangedEventHandler VisibleAnyChangedEvent;

        /// <summary>
        /// 地味にコントロール毎に異なるボーダースタイルを設定するための拡張ボーダースタイル
        /// 
        /// .NetのBorderStyleとバッティングすると怖いので単純にBorderStyleExと名付けましたｗ
        /// </summary>
        private BorderStyleList _borderStyleEx;

        /// <summary>
        /// 連動設定
        /// </summary>
        private List<LinkControlSetteing> _linkControl;

        /// <summary>
        /// Event fields are left null, which means no subscribers until a handler is added.
        /// </summary>
        public PanelExBase()
        {
            _borderStyleEx = BorderStyleList.None;

            // 連動設定は毎回インスタンス化しておかないとデザイナでエラーになる
            _linkControl = new List<LinkControlSetteing>();

            // While this flag is false, OnControlAdded attaches the location handler to each child
            // that is added.
            _isAddLocationChangedEvent = false;

        }

        /// <summary>
        /// リンクコントロール設定を行います
        /// 
        /// デザイナで設定してもロジックで格納しても良いですが
        /// 保存を行う場合は必ずデザイナで設定されるようにして下さい
        /// （デザイナでアクセス時にインスタンスを作成しているため）
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DesignerSerializationVisibility
                             (System.ComponentModel.DesignerSerializationVisibility.Content),
        System.Diagnostics.CodeAnalysis.SuppressMessage
           ("Microsoft.Usage","CA2227:CollectionPropertiesShouldBeReadOnly")
        ]
        [
        Description("他のコントロールのEnabledやVisibleなどの連動情報を設定します。"),
        Category("Extend - 動作")
        ]
        public List<LinkControlSetteing> LinkControl
        {
            // There is no setter: with DesignerSerializationVisibility.Content the designer adds
            // items to this existing list instead of assigning a new one, which is why the
            // constructor must create it.
            get
            {
                return _linkControl;
            }
        }

        /// <summary>
        /// 拡張されたEnabledプロパティが更新された時に通知するイベント
        /// </summary>
        public event ILinkControl.EnabledAnyChangedEventHandler EnabledAnyChanged
        {
            add
            {
                // Lock-free subscribe: read the current delegate, build a combined one, and
                // publish it with CompareExchange only if the field still holds the value that was
                // read.
                ILinkControl.EnabledAnyChangedEventHandler onEnabledChanged =
                    EnabledAnyChangedEvent;

                ILinkControl.EnabledAnyChangedEventHandler wk;
                do
                {
                    wk = onEnabledChanged;
                    // CompareExchange returns the field's value from before the call; it equals wk
                    // only when the swap happened, otherwise another thread changed the field and
                    // the loop retries with the newer value.
                    onEnabledChanged = (ILinkControl.EnabledAnyChangedEventHandler)System.Threading.Interlocked.CompareExchange(ref EnabledAnyChangedEvent,
                        (ILinkControl.EnabledAnyChangedEventHandler)System.Delegate.Combine(wk, value),
                         wk);
                }
                while (onEnabledChanged != wk);

            }
            remove
            {
                ILinkControl.EnabledAnyChangedEventHandler onEnabledChanged =
                    EnabledAnyChangedEvent;

                ILinkControl.EnabledAnyChangedEventHandler wk;
                do
                {
                    wk = onEnabledChanged;
                    // Delegate.Remove drops the last matching entry; removing a handler that was
                    // never added returns the delegate unchanged, so the swap still succeeds and
                    // the loop ends.
                    onEnabledChanged = (ILinkControl.EnabledAnyChangedEventHandler)System.Threading.Interlocked.CompareExchange(ref EnabledAnyChangedEvent,
                        (ILinkControl.EnabledAnyChangedEventHandler)System.Delegate.Remove(wk, value),
                        wk);
                }
                while (onEnabledChanged != wk);

            }
        }

        /// <summary>
        /// 拡張されたVisibleプロパティが更新された時に通知するイベント
        /// </summary>
        public event ILinkControl.VisibleAnyChangedEventHandler VisibleAnyChanged
        {
            add
            {
                ILinkControl.VisibleAnyChangedEventHandler onVisibleChanged =
                    VisibleAnyChangedEvent;

                ILinkControl.VisibleAnyChangedEventHandler wk;
                do
                {
                    wk = onVisibleChanged;
                    // Same compare-and-swap retry as EnabledAnyChanged, applied to the Visible
                    // event field.
                    onVisibleChanged = (ILinkControl.VisibleAnyChangedEventHandler)System.Threading.Interlocked.CompareExchange(ref VisibleAnyChangedEvent,
                        (ILinkControl.VisibleAnyChangedEventHandler)System.Delegate.Combine(wk, value),
                         wk);
                }
                while (onVisibleChanged != wk);

            }
            remove
            {
                ILinkControl.VisibleAnyChangedEventHandler onVisibleChanged =
                    VisibleAnyChangedEvent;

                ILinkControl.VisibleAnyChangedEventHandler wk;
                do
                {
                    wk = onVisibleChanged;
                    // Same retry loop as the Enabled removal, for the Visible event field.
                    onVisibleChanged = (ILinkControl.VisibleAnyChangedEventHandler)System.Threading.Interlocked.CompareExchange(ref VisibleAnyChangedEvent,
                        (ILinkControl.VisibleAnyChangedEventHandler)System.Delegate.Remove(wk, value),
                        wk);
                }
                while (onVisibleChanged != wk);

            }
        }

        /// <summary>
        /// コントロールがEnabled状態のか判定します
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            // This hides Control.Enabled with new: assignments made through a Control or Panel
            // reference set the base property directly and raise no EnabledAnyChanged; only
            // assignments through a PanelExBase-typed reference reach this setter.
            set
            {
                // The base value is set first so handlers see the new state; the event fires on
                // every assignment, even when the value is unchanged.
                base.Enabled = value;

                // 拡張されたEnableAny変更通知イベント
                OnEnabledAnyChanged(new System.EventArgs());
            }
        }

        /// <summary>
        /// コントロールが表示状態のか判定します
        /// </summary>
        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                // As with Enabled, only assignments through a PanelExBase reference reach here,
                // and the event fires even when the value is unchanged.
                base.Visible = value;

                // 拡張されたVisibleAny変更通知イベント
                OnVisibleAnyChanged(new System.EventArgs());
            }
        }

        /// <summary>
        /// コントロールがEnabledとDisabledのどちらかの状態になっGでイベントが呼び出される
        /// 
        /// 但しデザインモードのときは通知は行われません
        /// </summary>
        /// <param name="e"></param>
        protected internal virtual void OnEnabledAnyChanged(System.EventArgs e)
        {
            // DesignMode is true while the panel is hosted in a designer, so link handlers do not
            // run while a form is being edited.
            if (!this.DesignMode)
            {
                // Copying the field to a local means a concurrent unsubscribe cannot set it to
                // null between the null check and the call.
                Norroto.ElriZa.Core.Intfs.ILinkControl.EnabledAnyChangedEventHandler handler = EnabledAnyChangedEvent;
                if (handler != null)
                {
                    handler(this, e);
                }
            }
        }
        /// <summary>
        /// Explicit interface member that forwards to the virtual method, so calls through
        /// ILinkControl also reach overrides in derived classes.
        /// </summary>
        void ILinkControl.OnEnabledAnyChanged(System.EventArgs e)
        {
            OnEnabledAnyChanged(e);
        }

        /// <summary>
        /// コントロールがVisibleとInvisibleのどちらかの状態になっGでイベントが呼び出される
        /// 
        /// 但しデザインモードのときは通知は行われません
        /// </summary>
        /// <param name="e"></param>
        protected internal virtual void OnVisibleAnyChanged(System.EventArgs e)
        {
            if (!this.DesignMode)
            {
                // Same local copy as in OnEnabledAnyChanged, guarding the null check against a
                // concurrent unsubscribe.
                Norroto.ElriZa.Core.Intfs.ILinkControl.VisibleAnyChangedEventHandler handler = VisibleAnyChangedEvent;
                if (handler != null)
                {
                    handler(this, e);
                }
            }
        }
        /// <summary>
        /// Forwards to the virtual method for the same reason as the Enabled counterpart.
        /// </summary>
        void ILinkControl.OnVisibleAnyChanged(System.EventArgs e)
        {
            OnVisibleAnyChanged(e);
        }

        /// <summary>
        /// 拡張ボーダラインタイルのEnum
        /// 
        /// .NetのBorderStyleとバッティングすると怖いので単純にBorderStyleListと名付けましたｗ
        /// </summary>
        public enum BorderStyleList
        {
            /// <summary>
            /// ボーダーを描画しない
            /// 
            /// Yubin4Updateのデフォルト状態
            /// </summary>
            None = 0,
            /// <summary>
            /// 3Dボーダーを描写する
            /// </summary>
            Draw3D = 1,
        }

        /// <summary>
        /// 地味にコントロール毎に異なるボーダースタイルを設定するための拡張ボーダースタイル
        /// </summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(BorderStyleList.None),
        Description("拡張ボーダースタイルの設定を行います。"),
        Category("Extend - 表示")
        ]
        public BorderStyleList BorderStyleEx
        {
            get
            {
                return _borderStyleEx;
            }
            set
            {
                // Refresh invalidates and repaints at once, so adding or removing the border shows
                // without waiting for another paint.
                _borderStyleEx = value;

                Refresh();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            switch (_borderStyleEx)
            {
                case BorderStyleList.None:
                    break;
                case BorderStyleList.Draw3D:
                    // The rectangle is one pixel wider and taller than the control; checked makes
                    // the additions throw OverflowException instead of wrapping if Width or Height
                    // is Int32.MaxValue.
                    checked { ControlPaint.DrawBorder3D(e.Graphics, 0, 0, Width + 1, Height + 1, Border3DStyle.Etched, Border3DSide.All); }
                    break;
            }

            // Called after the border is drawn, so Paint subscribers draw on top of it.
            base.OnPaint(e);
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            // The border is painted at fixed client coordinates, so after a scroll the panel is
            // repainted in full; with no border the repaint is skipped.
            if (_borderStyleEx != BorderStyleList.None)
            {
                Refresh();
            }

            base.OnScroll(se);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // Width and Height feed the border rectangle, so a resize repaints to draw the border
            // at the new size.
            if (_borderStyleEx != BorderStyleList.None)
            {
                Refresh();
            }

            base.OnSizeChanged(e);
        }

        private bool _isAddLocationChangedEvent;

        protected override void OnControlAdded(ControlEventArgs e)
        {
            if (!_isAddLocationChangedEvent)
            {
                // Subscribes to the child's LocationChanged so the border can be repainted when
                // the child moves.
                e.Control.LocationChanged += new EventHandler(AddControlLocationChanged);
            }
            base.OnControlAdded(e);
        }

        private void AddControlLocationChanged(Object sender ,EventArgs e)
        {
            // Repaints only when a border is set and AutoScroll is on; in any other state, child
            // moves are ignored.
            if (BorderStyleEx != BorderStyleList.None && AutoScroll)
            {
                this.Refresh();
            }
        }

    }
}
