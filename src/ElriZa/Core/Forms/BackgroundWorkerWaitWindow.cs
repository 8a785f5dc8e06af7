/*
 * Shows a wait window while a job runs, in one of two modes chosen by _isJobNewThread. In
 * ShowJobIsNewThread the window is a modal dialog on the caller's thread: its Shown event starts
 * the background worker, whose DoWork raises WaitWindowDoWork, and the completion handler stores
 * any error and closes the dialog so the caller can rethrow it. In ShowJobIsMainThread the worker
 * builds the window instead and runs a message loop for it, while the caller does the job itself.
 * The caller then drives the window through the public methods, each of which marshals onto the
 * window's thread with Invoke. Both modes share _waitForm and _myBackgroundWorker, and the public
 * window methods throw unless main-thread mode was the last one started.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Norroto.ElriZa.Core.Exceptions;

namespace Norroto.ElriZa.Core.Forms
{
    [System.Drawing.ToolboxBitmapAttribute(typeof(System.Windows.Forms.UserControl))]
    public class BackgroundWorkerWaitWindow : System.ComponentModel.Component
    {
        /// <summary>
        /// 処理用デリゲート
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void WaitWindowDoWorkEventHandler(object sender, WaitWindowDoWorkEventArgs e);
        // イベント宣言
        private WaitWindowDoWorkEventHandler WaitWindowDoWorkEvent = null;

        /// <summary>
        /// BackgroundWorkerWaitWindowクラスのインスタンスを初期化します
        /// </summary>
        public BackgroundWorkerWaitWindow()
        {
            // Subscribes to its own Disposed event so that disposing the component also closes a
            // window still running on the worker's thread. The flags start in new-thread mode with
            // no window loaded.
            this.Disposed += new EventHandler(BackgroundWorkerWaitWindow_Disposed);
            _isJobNewThread = true;
            _isLoaded = false;
        }

        /// <summary>
        /// WaitWindowDoWorkイベント
        /// </summary>
        /// <remarks></remarks>
        public event WaitWindowDoWorkEventHandler WaitWindowDoWork
        {
            // Lock-free subscribe: combine with the value just read, then CompareExchange stores
            // the result only if the field still holds that value. If another thread changed the
            // field in between, the returned handler differs and the loop retries with it.
            add
            {
                WaitWindowDoWorkEventHandler handler = WaitWindowDoWorkEvent;
                WaitWindowDoWorkEventHandler prevHandler;
                do
                {
                    prevHandler = handler;
                    WaitWindowDoWorkEventHandler newHandler = (WaitWindowDoWorkEventHandler)System.Delegate.Combine(prevHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref WaitWindowDoWorkEvent, newHandler, prevHandler);
                } while (handler != prevHandler);
            }
            // Same retry loop as add, using Delegate.Remove; removing a handler that was never
            // added leaves the list unchanged.
            remove
            {
                WaitWindowDoWorkEventHandler handler = WaitWindowDoWorkEvent;
                WaitWindowDoWorkEventHandler prevHandler;
                do
                {
                    prevHandler = handler;
                    WaitWindowDoWorkEventHandler newHandler = (WaitWindowDoWorkEventHandler)System.Delegate.Remove(prevHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref WaitWindowDoWorkEvent, newHandler, prevHandler);
                } while (handler != prevHandler);
            }
        }

        #region BackgroundWorker

        /// <summary>
        /// バックグラウンドワーカー
        /// </summary>
        /// <remarks></remarks>
        [System.Runtime.CompilerServices.AccessedThroughProperty("_myBackgroundWorker")] private BackgroundWorkerExBase __myBackgroundWorker;

        /// <summary>
        /// バックグラウンドワーカーのアクセスメソッド
        /// </summary>
        /// <remarks></remarks>
        private BackgroundWorkerExBase _myBackgroundWorker
        {
            get
            {
                return this.__myBackgroundWorker;
            }
            // Synchronized locks on this instance while the worker is swapped. Handlers are
            // detached from the old worker before the new one is stored, so a replaced worker no
            // longer calls back into this component.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // イベント ハンドラを作成
                System.ComponentModel.DoWorkEventHandler myBackgroundWorker_DoWorkEventHandler = new System.ComponentModel.DoWorkEventHandler(this.myBackgroundWorker_DoWork);
                System.ComponentModel.RunWorkerCompletedEventHandler myBackgroundWorker_RunWorkerCompletedEventHandler = new System.ComponentModel.RunWorkerCompletedEventHandler(this.myBackgroundWorker_RunWorkerCompleted);
                // 再入防止のためデータを生成
                BackgroundWorkerExBase tmp = this.__myBackgroundWorker;
                // 割り当て解除時イベント ハンドラを削除
                if ((tmp != null))
                {
                    // These freshly created delegates still match the earlier subscriptions,
                    // because delegate equality compares target and method.
                    tmp.DoWork -= myBackgroundWorker_DoWorkEventHandler;
                    tmp.RunWorkerCompleted -= myBackgroundWorker_RunWorkerCompletedEventHandler;
                }
                // インスタンスを設定
                this.__myBackgroundWorker = value;
                // 割り当て時イベント ハンドラを追加
                tmp = this.__myBackgroundWorker;
                if ((tmp != null))
                {
                    tmp.DoWork += myBackgroundWorker_DoWorkEventHandler;
                    tmp.RunWorkerCompleted += myBackgroundWorker_RunWorkerCompletedEventHandler;
                }
            }
        }

        #endregion

        #region WaitWindow

        /// <summary>
        /// 待ち合わせフォーム
        /// </summary>
        /// <remarks></remarks>
        [System.Runtime.CompilerServices.AccessedThroughProperty("_waitForm")] private WaitWindow __waitForm;

        /// <summary>
        /// 待ち合わせフォームのアクセスメソッド
        /// </summary>
        /// <remarks></remarks>
        private WaitWindow _waitForm
        {
            get
            {
                return this.__waitForm;
            }
            // Same swap pattern as the worker property, here for the Shown handler; assigning null
            // only unhooks the old form.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // 再入防止のためデータを生成
                WaitWindow tmp = this.__waitForm;
                // 割り当て解除時イベント ハンドラを削除
                if ((tmp != null))
                {
                    tmp.Shown -= _waitForm_Shown;
                }
                // インスタンスを設定
                this.__waitForm = value;
                // 割り当て時イベント ハンドラを追加
                tmp = this.__waitForm;
                if ((tmp != null))
                {
                    tmp.Shown += _waitForm_Shown;
                }
            }
        }

        #endregion

        #region Dlg 委譲

        // メソッドを呼び出す委譲を定義
        private delegate void DlgSetPgBarMaximum(int max);

        /// <summary>
        /// These delegate types exist because Control.Invoke takes a Delegate. For the getters,
        /// Invoke returns the result boxed as object.
        /// </summary>
        private delegate bool DlgGetCancel();

        private delegate void DlgSetCancel(bool cancel);

        private delegate string DlgGetMessage();

        private delegate void DlgSetMessage(string msg);

        #endregion

        #region local value

        // 新しいスレッドで処理を行うかどうかフラグ
        bool _isJobNewThread;

        /// <summary>
        /// Set by _waitForm_Shown once the window is shown. ShowJobIsMainThread resets it and then
        /// polls it to learn that the window exists.
        /// </summary>
        bool _isLoaded;

        // 別スレッド処理で発生した例外
        System.Exception _jobError;

        #endregion local value

        #region 公開メソッド

        /// <summary>
        /// 別のスレッドで実行するイベントハンドラを、メインスレッドで設定して発生させます
        /// </summary>
        /// <param name="owner"></param>
        /// <remarks>独自のスレッドで待ち合わせ画面を使用するため、
        /// SetProgressMaximum()、SetProgressNext()、GetCancel()、SetCancel()メソッドは使用できません
        /// WaitWindowDoWorkEvent処理内でCloseNewThreadWindow()メソッドを使用して、必ず待ち合わせ画面を閉じて下さい</remarks>
        public void ShowJobIsNewThread(FormExBase owner)
        {
            // The mode must be set first, because _waitForm_Shown, DoWork and RunWorkerCompleted
            // all branch on it. _jobError is cleared so that an error from an earlier run is not
            // rethrown.
            _isJobNewThread = true;                 // 別のスレッドで処理実行
            _jobError = null;

            // 待ち合わせ画面のインスタンス生成
            using (WaitWindow waitForm = new WaitWindow())
            {
                // Assigned before ShowDialog so that the Shown handler is attached when the dialog
                // appears.
                _waitForm = waitForm;               // 待ち合わせ画面初期化
                owner.WaitWinSetting.InitForm(waitForm);
                // バックグラウンドワーカーのインスタンス生成
                using (BackgroundWorkerExBase myBackgroundWorker = new BackgroundWorkerExBase())
                {
                    // 待ち合わせ画面を表示
                    _myBackgroundWorker = myBackgroundWorker;   // BackgroundWorkerを初期化
                    // Blocks until RunWorkerCompleted closes the dialog. The worker was assigned
                    // just above because the Shown handler is what starts it.
                    waitForm.ShowDialog(owner);
                    // Rethrows the job's exception on the caller's thread, and
                    // ExceptionDispatchInfo keeps the original stack trace. On success e.Error was
                    // null, so nothing is thrown. Both using blocks then dispose the form and the
                    // worker.
                    if (_jobError != null)
                        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(_jobError).Throw();
                }
            }
        }

        /// <summary>
        /// 自身のスレッドで実行するイベントハンドラを、メインスレッドで設定して発生させます
        /// </summary>
        /// <param name="owner"></param>
        /// <remarks>自身のスレッドで待ち合わせ画面を使用するため、
        /// WaitWindowDoWorkEventイベントの処理が終わるまで
        /// 他の処理は行われない点に注意して下さい
        /// 別の処理を実行させるには、WaitWindowDoWorkEvent処理内で、
        /// PerformDoEvents()メソッドを実行して下さい</remarks>
        public void ShowJobIsMainThread(FormExBase owner)
        {
            // Main-thread mode: the caller keeps this thread for the job, and the window gets a
            // thread of its own from the worker.
            _isJobNewThread = false;                    // メインスレッドで処理実行
            _myBackgroundWorker = new BackgroundWorkerExBase();    // BackgroundWorkerを初期化

            // 親画面の情報を渡す
            System.Collections.Hashtable args = new System.Collections.Hashtable();
            // The owner's settings, position and size are read here on the caller's thread and
            // passed as the worker argument, so the worker never has to touch the owner form.
            args.Add("WaitWinSetting", owner.WaitWinSetting);
            args.Add("OwnerLocation", owner.Location);
            args.Add("OwnerSize", owner.Size);

            // BackgroundWorkerで次のスレッド生成を実行
            _isLoaded = false;
            // DoWork creates the window on the worker thread and runs it there.
            _myBackgroundWorker.RunWorkerAsync(args);
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            // Polls every 100 ms for at most 5000 ms, about 50 checks, until _waitForm_Shown sets
            // _isLoaded. If the window is not shown in time the method returns anyway, and
            // _waitForm may still be null for the calls that follow.
            while (sw.ElapsedMilliseconds < 5000)                       // 5秒間は待ち続ける
            {
                System.Threading.Thread.Sleep(100);                     // 0.1秒待機
                if (_isLoaded == true) break;                           // 早くフォーム作成が完了したら、待ち処理を終了
            }
        }

        /// <summary>
        /// 別のスレッドで表示している待ち合わせウィンドウを閉じる処理
        /// </summary>
        /// <remarks></remarks>
        public void CloseWindow()
        {
            // Valid only in main-thread mode, where the window runs on the worker's thread. In
            // new-thread mode the job itself runs on the worker, so these methods throw when
            // called from WaitWindowDoWork handlers.
            if (_isJobNewThread == true)                        // 別スレッドで開かないフォームについての処理
                throw new BaseException("BackgroundWorkerWaitWindow.CloseNewThreadWindowメソッドは、別スレッドで待ち合わせ画面を開かない場合は使用できません", false);
            // The null check covers a window not yet created or already closed. Invoke runs
            // NewThreadCloseWindow synchronously on the window's thread.
            if (_waitForm != null)
                _waitForm.Invoke(new MethodInvoker(NewThreadCloseWindow));
        }

        /// <summary>
        /// 別のスレッドで表示している待ち合わせウィンドウを非表示にする処理
        /// </summary>
        /// <remarks></remarks>
        public void HideWindow()
        {
            if (_isJobNewThread == true)                        // 別スレッドで開かないフォームについての処理
                throw new BaseException("BackgroundWorkerWaitWindow.HideNewThreadWindowメソッドは、別スレッドで待ち合わせ画面を開かない場合は使用できません", false);
            if (_waitForm != null)
                _waitForm.Invoke(new MethodInvoker(NewThreadHideWindow));
        }

        /// <summary>
        /// 別のスレッドで表示している待ち合わせウィンドウを表示する処理
        /// </summary>
        /// <remarks></remarks>
        public void ShowWindow()
        {
            if (_isJobNewThread == true)                        // 別スレッドで開かないフォームについての処理
                throw new BaseException("BackgroundWorkerWaitWindow.ShowNewThreadWindowメソッドは、別スレッドで待ち合わせ画面を開かない場合は使用できません", false);
            if (_waitForm != null)
                _waitForm.Invoke(new MethodInvoker(NewThreadShowWindow));
        }

        /// <summary>
        /// 別のスレッドで表示している待ち合わせウィンドウのプログレスバー最大値を変更する処理
        /// </summary>
        /// <param name="max"></param>
        /// <remarks></remarks>
        public void SetPgBarMaximum(int max)
        {
            if (_isJobNewThread == true)                        // 別スレッドで開かないフォームについての処理
                throw new BaseException("BackgroundWorkerWaitWindow.SetPgBarMaximumメソッドは、別スレッドで待ち合わせ画面を開かない場合は使用できません", false);
            // Invoke passes max through the object array to NewThreadSetPgBarMaximum on the
            // window's thread and waits for it to finish.
            _waitForm.Invoke(new DlgSetPgBarMaximum(NewThreadSetPgBarMaximum), new object[] { max });
        }

        /// <summary>
        /// 別のスレッドで表示している待ち合わせウィンドウのプログレスバーを更新する処理
        /// </summary>
        /// <remarks></remarks>
        public void SetPgBarNext()
        {
            if (_isJobNewThread == true)                        // 別スレッドで開かないフォームについての処理
                throw new BaseException("BackgroundWorkerWaitWindow.SetPgBarNextメソッドは、別スレッドで待ち合わせ画面を開かない場合は使用できません", false);
            // Each call adds one step; NewThreadSetPgBarNext stops the bar at Maximum.
            _waitForm.Invoke(new MethodInvoker(NewThreadSetPgBarNext));
        }

        /// <summary>
        /// 別のスレッドで表示している待ち合わせウィンドウのキャンセルフラグを取得する処理
        /// </summary>
        /// <returns>ウィンドウのキャンセルフラグ</returns>
        /// <remarks></remarks>
        public bool GetCancel()
        {
            if (_isJobNewThread == true)                        // 別スレッドで開かないフォームについての処理
                throw new BaseException("BackgroundWorkerWaitWindow.GetCancelメソッドは、別スレッドで待ち合わせ画面を開かない場合は使用できません", false);
            // Invoke returns the bool from NewThreadGetCancel boxed, so it is unboxed here. This
            // reads the window's JobCancel flag across threads.
            bool result = (bool)_waitForm.Invoke(new DlgGetCancel(NewThreadGetCancel));
            return result;
        }

        /// <summary>
        /// 別のスレッドで表示している待ち合わせウィンドウのキャンセルフラグを設定する処理
        /// </summary>
        /// <param name="cancel">設定するフラグ値</param>
        /// <remarks></remarks>
        public void SetCancel(bool cancel)
        {
            if (_isJobNewThread == true)                        // 別スレッドで開かないフォームについての処理
                throw new BaseException("BackgroundWorkerWaitWindow.SetCancelメソッドは、別スレッドで待ち合わせ画面を開かない場合は使用できません", false);
            _waitForm.Invoke(new DlgSetCancel(NewThreadSetCancel), new object[] { cancel });
        }

        /// <summary>
        /// 別のスレッドで表示している待ち合わせウィンドウのメッセージを取得する処理
        /// </summary>
        /// <returns>ウィンドウのメッセージ</returns>
        /// <remarks></remarks>
        public string GetMessage()
        {
            if (_isJobNewThread == true)                        // 別スレッドで開かないフォームについての処理
                throw new BaseException("BackgroundWorkerWaitWindow.GetMessageメソッドは、別スレッドで待ち合わせ画面を開かない場合は使用できません", false);
            // Yields an empty string rather than null when the window is gone or the mode does not
            // match.
            string result = (string)_waitForm.Invoke(new DlgGetMessage(NewThreadGetMessage));
            return result;
        }

        /// <summary>
        /// 別のスレッドで表示している待ち合わせウィンドウのメッセージを設定する処理
        /// </summary>
        /// <param name="msg">設定するメッセージ</param>
        /// <remarks></remarks>
        public void SetMessage(string msg)
        {
            if (_isJobNewThread == true)                        // 別スレッドで開かないフォームについての処理
                throw new BaseException("BackgroundWorkerWaitWindow.SetMessageメソッドは、別スレッドで待ち合わせ画面を開かない場合は使用できません", false);
            _waitForm.Invoke(new DlgSetMessage(NewThreadSetMessage), new object[] { msg });
        }

        #endregion

        /// <summary>
        /// コンポーネントのオブジェクトが破棄されるときのイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void BackgroundWorkerWaitWindow_Disposed(object sender, EventArgs e)
        {
            // In main-thread mode the window lives on the worker's thread, so it is disposed there
            // through Invoke. That ends the Application.Run loop in DoWork and lets the worker
            // finish. In new-thread mode the using blocks in ShowJobIsNewThread already dispose
            // the form.
            if (_isJobNewThread == false && _waitForm != null)
                _waitForm.Invoke(new MethodInvoker(NewThreadCloseWindow));
        }

        /// <summary>
        /// 待ち合わせ画面が生成されたら、別スレッド処理を開始する処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>自身のスレッドで実行のバックグラウンドワークで、
        /// 別スレッドを生成する場合に、イベント処理を行います</remarks>
        private void _waitForm_Shown(object sender, System.EventArgs e)
        {
            // Starting the worker only after the dialog is shown means the completion handler's
            // Close always finds a visible dialog. In main-thread mode DoWork created the window,
            // and this handler only signals the waiting caller through _isLoaded.
            if (_isJobNewThread == true)                        // 別のスレッドで実行する場合
                _myBackgroundWorker.RunWorkerAsync(this);        // BackgroundWorkerで別スレッドの処理を実行
            _isLoaded = true;
        }

        /// <summary>
        /// 別スレッドの処理が行われるイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void myBackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // New-thread mode: raise WaitWindowDoWork on the worker thread with fresh, empty args.
            // An exception from a handler is read back from e.Error in RunWorkerCompleted.
            if (_isJobNewThread == true)                        // 別のスレッドで実行
            {
                WaitWindowDoWorkEventArgs workEventArg = new WaitWindowDoWorkEventArgs();
                WaitWindowDoWorkEvent?.Invoke(this, workEventArg);
            }
            else                                                // 自身のスレッドで実行
            {
                // Main-thread mode: unpack the owner data that ShowJobIsMainThread packed.
                System.Collections.Hashtable args = (System.Collections.Hashtable)e.Argument;

                // 待ち合わせウィンドウの初期設定
                WaitWindowSetting winSetting = (WaitWindowSetting)args["WaitWinSetting"];
                // Assigning through the property hooks Shown, which later sets _isLoaded for the
                // polling caller.
                _waitForm = new WaitWindow();
                winSetting.InitForm(_waitForm);

                // 親画面のクライアント領域の中心に配置する
                Point ownerLocation = (Point)args["OwnerLocation"];
                Size ownerSize = (Size)args["OwnerSize"];
                _waitForm.StartPosition = FormStartPosition.Manual;
                // Centers on the owner's Location and Size using integer division. For example, an
                // owner at X 100 with width 800 and a 300-wide window gives 100 + 400 - 150 = 350.
                _waitForm.Left = ownerLocation.X + ownerSize.Width / 2 - _waitForm.Width / 2;
                _waitForm.Top = ownerLocation.Y + ownerSize.Height / 2 - _waitForm.Height / 2;
                // The window is run without an owner form, so TopMost keeps it above other
                // windows.
                _waitForm.TopMost = true;
                _waitForm.ControlBox = true;

                // 待ち合わせを実行
                System.Windows.Forms.Application.Run(_waitForm);
            }
        }

        /// <summary>
        /// スレッド完了イベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void myBackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Only new-thread mode reacts here. In main-thread mode, completion simply follows the
            // end of Application.Run.
            if (_isJobNewThread == true)                        // 別スレッドの場合
            {
                // Stored for ShowJobIsNewThread to rethrow. Closing the dialog ends its ShowDialog
                // call.
                _jobError = e.Error;
                if (_waitForm != null)
                    _waitForm.Close();                          // 待ち合わせ画面の削除
            }
        }

        /// <summary>
        /// 別のスレッドで表示している待ち合わせウィンドウを閉じる処理（別スレッド処理）
        /// </summary>
        /// <remarks></remarks>
        private void NewThreadCloseWindow()
        {
            // Disposing the form also destroys its handle on this thread. Setting _waitForm to
            // null unhooks Shown through the property and makes later calls skip the window.
            if (_isJobNewThread == false)                       // 別スレッドで開かれているフォームについての処理
            {
                if (_waitForm != null)
                {
                    _waitForm.Dispose();
                    _waitForm = null;
                }
            }
        }

        /// <summary>
        /// 別のスレッドで表示している待ち合わせウィンドウを非表示にする処理（別スレッド処理）
        /// </summary>
        /// <remarks></remarks>
        private void NewThreadHideWindow()
        {
            if (_isJobNewThread == false)                   // 別スレッドで開かれているフォームについての処理
            {
                if (_waitForm != null)
                {
                    // Hiding keeps the form and its message loop alive, so ShowWindow can bring it
                    // back.
                    _waitForm.Visible = false;
                }
            }
        }

        /// <summary>
        /// 別のスレッドで表示している待ち合わせウィンドウを表示する処理（別スレッド処理）
        /// </summary>
        /// <remarks></remarks>
        private void NewThreadShowWindow()
        {
            if (_isJobNewThread == false)                   // 別スレッドで開かれているフォームについての処理
            {
                if (_waitForm != null)
                {
                    _waitForm.Visible = true;
                    // Activate brings the restored window to the front.
                    _waitForm.Activate();
                }
            }
        }

        /// <summary>
        /// 別のスレッドで表示している待ち合わせウィンドウのプログレスバー最大値を変更する処理（別スレッド処理）
        /// </summary>
        /// <param name="max">最大設定値</param>
        /// <remarks></remarks>
        private void NewThreadSetPgBarMaximum(int max)
        {
            if (_isJobNewThread == false)                   // 別スレッドで開かれているフォームについての処理
            {
                if (_waitForm != null)
                {
                    _waitForm.MyProgressBar.Maximum = max;
                }
            }
        }

        /// <summary>
        /// 別のスレッドで表示している待ち合わせウィンドウのプログレスバーを更新する処理（別スレッド処理）
        /// </summary>
        /// <remarks></remarks>
        private void NewThreadSetPgBarNext()
        {
            if (_isJobNewThread == false)                   // 別スレッドで開かれているフォームについての処理
            {
                if (_waitForm != null)
                {
                    // Steps only while Value is below Maximum, so the bar stops at the top. With
                    // Maximum 3 and Value 3, the call does nothing.
                    if (_waitForm.MyProgressBar.Maximum > _waitForm.MyProgressBar.Value)
                        _waitForm.MyProgressBar.Value = _waitForm.MyProgressBar.Value + 1;
                }
            }
        }

        /// <summary>
        /// 別のスレッドで表示している待ち合わせウィンドウのキャンセルフラグを取得する処理（別スレッド処理）
        /// </summary>
        /// <returns>ウィンドウのキャンセルフラグ</returns>
        /// <remarks></remarks>
        private bool NewThreadGetCancel()
        {
            // Falls back to false when not in main-thread mode or when the window is gone, so a
            // missing window reads as not cancelled.
            if (_isJobNewThread == false)                   // 別スレッドで開かれているフォームについての処理
            {
                if (_waitForm != null)
                    return _waitForm.JobCancel;
            }
            return false;
        }

        /// <summary>
        /// 別のスレッドで表示している待ち合わせウィンドウのキャンセルフラグを設定する処理（別スレッド処理）
        /// </summary>
        /// <param name="cancel">設定するフラグ値</param>
        /// <remarks></remarks>
        private void NewThreadSetCancel(bool cancel)
        {
            if (_isJobNewThread == false)                   // 別スレッドで開かれているフォームについての処理
            {
                if (_waitForm != null)
                    _waitForm.JobCancel = cancel;
            }
        }

        /// <summary>
        /// 別のスレッドで表示している待ち合わせウィンドウのメッセージを取得する処理（別スレッド処理）
        /// </summary>
        /// <returns>ウィンドウのメッセージ</returns>
        /// <remarks></remarks>
        private string NewThreadGetMessage()
        {
            if (_isJobNewThread == false)                   // 別スレッドで開かれているフォームについての処理
            {
                if (_waitForm != null)
                    return _waitForm.Message;
            }
            // The empty string is the fallback for the same cases in which NewThreadGetCancel
            // returns false.
            return "";
        }

        /// <summary>
        /// 別のスレッドで表示している待ち合わせウィンドウのメッセージを設定する処理（別スレッド処理）
        /// </summary>
        /// <param name="msg">設定するメッセージ</param>
        /// <remarks></remarks>
        private void NewThreadSetMessage(string msg)
        {
            // If the mode does not match or the window is gone, the message is dropped without
            // error.
            if (_isJobNewThread == false)                   // 別スレッドで開かれているフォームについての処理
            {
                if (_waitForm != null)
                    _waitForm.Message = msg;
            }
        }
    }
}
