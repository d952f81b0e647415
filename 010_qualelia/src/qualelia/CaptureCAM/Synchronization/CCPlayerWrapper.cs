using System;
using System.Collections.Generic;
using System.Threading;
using qualelia.Capture.Utility;
using qualelia.Logging;

namespace qualelia.CaptureCAM.Synchronization
{
    /// <summary>
    /// The wrapper (on dotnet site) around the native CCPlayer. 
    /// Synchronized commands are added as tasks to a queue and executed one by one
    /// on a dedicated execution thread.
    /// Notifications of the player are forwarded to the sync monitor that is set on this wrapper.
    /// </summary>
    class CCPlayerWrapper: ISyncMonitor, IDisposable
    {
        /// <value>
        /// the actual player wrapped
        /// </value>
        CCPlayer player;

        /// <value>
        /// The sync monitor that receives the forwarded notifications
        /// </value>
        ISyncMonitor syncMonitor;

        /// <value>
        /// The master id of this player
        /// </value>
        Guid master;

        /// <value>
        /// the execution thread
        /// </value>
        Thread executionThread;

        /// <value>
        /// Queue of tasks to execute
        /// </value>
        private Queue<Tuple<int, object>> queueTasks;

        /// <summary>
        /// Guards queueTasks. AddTask enqueues and Dispose clears under this lock, while the worker
        /// dequeues under it.
        /// </summary>
        private object queueLock;

        /// <summary>
        /// Auto-reset, so one Set wakes the worker once. Several tasks added before it wakes are
        /// still drained by the inner loop.
        /// </summary>
        private AutoResetEvent newTaskEvent;

        /// <value>
        /// the task execution thread method to execute the tasks added to the queue
        /// </value>
        private void Run()
        {
            while (!bDisposed)
            {
                try
                {
                    newTaskEvent.WaitOne();

                    // Drains every queued task after one wake-up. The count is read outside the
                    // lock and rechecked by Dequeue inside it.
                    while (queueTasks.Count > 0 && !bDisposed)
                    {
                        using (CLock dummy = new CLock(queueLock))
                        {
                            // Dispose may have set the flag and cleared the queue while this
                            // thread waited for the lock. Dequeue on the empty queue would then
                            // throw.
                            if (bDisposed)
                            {
                                break;
                            }
                            Tuple<int, object> task = queueTasks.Dequeue();
                            // Releases the lock before the player call, so AddTask and Dispose are
                            // not blocked while a command runs.
                            dummy.Unlock();
                            object args = task.Item2;
                            int commandid = task.Item1;
                            try
                            {
                                ExecuteTask((SynchronizedCommands)commandid, args);
                            }
                            catch (Exception ex)
                            {
                                qualeliaLogger.Log(ex.Message);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in a task is logged and the loop continues. One bad command or
                    // cast does not end the worker.
                    qualeliaLogger.Log(ex.Message);
                }
            }
            // Keeps the wrapper reachable until the loop ends, since the native player notifies
            // back through it.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// method that executes a given command (synchronously)
        /// </summary>
        /// <param name="task">the command to execute</param>
        /// <param name="args">the arguments for this command</param>
        private void ExecuteTask(SynchronizedCommands task, object args)
        {
            // The integer id from the queue is cast back to the command. Each args value must be
            // of the exact boxed type cast here: int, long, double, CCPlayerCommand or bool. Any
            // other type throws InvalidCastException, which Run logs.
            switch (task)
            {
                case SynchronizedCommands.SEEK:
                    player.SeekUnsync((int)args);
                    GC.KeepAlive(this);
                    break;
                case SynchronizedCommands.SET_GOTO_TIME_CODE:
                    player.SetGotoTimeCodeUnsync((long)args);
                    GC.KeepAlive(this);
                    break;
                case SynchronizedCommands.SET_REPLAY_SPEED:
                    player.SetReplaySpeedUnsync((double)args);
                    GC.KeepAlive(this);
                    break;
                case SynchronizedCommands.SET_COMMAND:
                    player.SetCommandUnsync((CCPlayerCommand)args);
                    GC.KeepAlive(this);
                    break;
                case SynchronizedCommands.SET_KEY_FRAMES_ONLY:
                    player.SetKeyFramesOnlyUnsync((bool)args);
                    GC.KeepAlive(this);
                    break;
            }
            // Runs after every command, including an id that matches no case, so the monitor
            // always gets a fresh status.
            player.ForceStatusChange();
            GC.KeepAlive(this);
        }

        bool bDisposed = false;

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!bDisposed)
                {
                    // Set before taking the lock so the worker and AddTask stop at their next
                    // check. A second Dispose call returns at once.
                    bDisposed = true;
                    using (new CLock(queueLock))
                    {
                        queueTasks.Clear();
                        // Wakes the worker if it is blocked in WaitOne, so it can see bDisposed
                        // and leave its loop.
                        newTaskEvent.Set();
                    }
                    if (executionThread.ThreadState != ThreadState.Unstarted)
                    {
                        // Waits at most one second. If a long player call is still running,
                        // disposal goes on without the worker having finished.
                        executionThread.Join(1000);
                    }
                    using (new CLock(queueLock))
                    {
                        executionThread = null;
                        if (newTaskEvent != null)
                        {
                            newTaskEvent.Dispose();
                        }
                        newTaskEvent = null;
                        // Unhooks this wrapper from the player before the reference is dropped, so
                        // the player stops calling Notify here.
                        player.SyncMonitor = null;
                        player = null;
                    }
                }
            }
        }

        #region Thread safe Dotnet implementations of the CCPlayer methods

        /// <summary>
        /// the id of the player
        /// </summary>
        internal Guid Id
        {
            get
            {
                return player.Id;
            }
        }

        /// <summary>
        /// the status of the player
        /// </summary>
        internal CCPlayerStatus Status
        {
            get
            {
                return player.Status;
            }
        }

        /// <summary>
        /// the command to execute in the player
        /// </summary>
        internal CCPlayerCommand Command
        {
            get
            {
                return player.Command;
            }
        }

        /// <summary>
        /// the current replay speed
        /// </summary>
        internal double ReplaySpeed
        {
            get
            {
                return player.ReplaySpeed;
            }
        }

        /// <summary>
        /// If the player replays in reverse or not
        /// </summary>
        internal bool IsReversePlay
        {
            get
            {
                return player.IsReversePlay;
            }
        }

        /// <summary>
        /// To replay only key frames or all frames
        /// </summary>
        internal bool KeyFramesOnly
        {
            get
            {
                return player.KeyFramesOnly;
            }
        }

        /// <summary>
        /// the time code to seek to
        /// </summary>
        internal long GotoTimeCode
        {
            get
            {
                return player.GotoTimeCode;
            }
        }

        /// <summary>
        /// the current time code
        /// </summary>
        internal long CurrentTimeCode
        {
            get
            {
                return player.CurrentTimeCode;
            }
        }

        /// <summary>
        /// if the player can be the sync master
        /// </summary>
        internal bool CanBeSynchronizationMaster
        {
            get
            {
                return player.CanBeSynchronizationMaster;
            }
        }

        #endregion

        /// <summary>
        /// wrapper around CCPlayer.AttachReplaySlave(CCPlayer)
        /// </summary>
        internal bool AttachReplaySlave(CCPlayerWrapper wrapper)
        {
            // Both wrappers must still hold their players. After Dispose, player is null and this
            // throws.
            return player.AttachReplaySlave(wrapper.player);
        }

        /// <summary>
        /// wrapper around  CCPlayer.DetachReplaySlave(CCPlayer)
        /// </summary>
        internal bool DetachReplaySlave(CCPlayerWrapper wrapper)
        {
            return player.DetachReplaySlave(wrapper.player);
        }

        /// <summary>
        /// add new command to the queue
        /// </summary>
        internal void AddTask(SynchronizedCommands task, object args)
        {
            // Quick check without the lock. It is repeated under the lock because Dispose may run
            // in between.
            if (bDisposed) return;
            using (new CLock(queueLock))
            {
                if (bDisposed) return;
                // The command is stored as an int and cast back to SynchronizedCommands in Run.
                queueTasks.Enqueue(Tuple.Create((int)task, args));
                newTaskEvent.Set();
            }
            GC.KeepAlive(this);
        }


        internal Guid Master
        {
            get { return master; }
            set { master = value; }
        }

        /// <value>
        /// the sync monitor to set
        /// </value>
        internal ISyncMonitor SyncMonitor
        {
            set { syncMonitor = value; }
        }

        /// <summary>
        /// creator of the dotnet wrapper
        /// </summary>
        /// <param name="player">the CCPlayer</param>
        internal CCPlayerWrapper(CCPlayer player)
        {
            this.player = player;
            // The player reports to this wrapper, which passes the reports on to syncMonitor once
            // one is set.
            this.player.SyncMonitor = this;
            this.master = Guid.Empty;
            this.syncMonitor = null;
            bDisposed = false;
            queueLock = new object();
            queueTasks = new Queue<Tuple<int, object>>();
            newTaskEvent = new AutoResetEvent(false);
            // The worker starts at once and blocks on newTaskEvent until the first AddTask.
            executionThread = new Thread(Run);
            executionThread.Name = String.Format("Synchronization thread {0}", player.Id.ToString());
            executionThread.Start();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// command implementations, they execute the command directly on the player
        /// </summary>
        internal void Seek(object nrFrames)
        {
            player.SeekUnsync((int)nrFrames);
            GC.KeepAlive(this);
        }

        internal void SetReplaySpeed(object speed)
        {
            player.SetReplaySpeedUnsync((double)speed);
            GC.KeepAlive(this);
        }

        internal void SetGotoTimeCode(object gotoTimeCode)
        {
            player.SetGotoTimeCodeUnsync((long)gotoTimeCode);
            GC.KeepAlive(this);
        }

        internal void SetCommand(object command)
        {
            player.SetCommandUnsync((CCPlayerCommand)command);
            GC.KeepAlive(this);
        }

        internal void SetKeyFramesOnly(object keyFramesOnly)
        {
            player.SetKeyFramesOnlyUnsync((bool)keyFramesOnly);
            GC.KeepAlive(this);
        }

        internal void ForceStatusChange()
        {
            player.ForceStatusChange();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Sends a general notify to the C# object that handles this wrapper
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">Arguments</param>
        public virtual void Notify(object sender, SyncMonitorNotifyArgs e)
        {
            // Nothing is forwarded while no monitor is set. The wrapper, not the native player, is
            // passed on as the sender.
            syncMonitor?.Notify(this, e);
        }

        /// <summary>
        /// Forwards the synchronization update to the player.
        /// </summary>
        internal void OnSynchronizationUpdate()
        {
            player.OnSynchronizationUpdate();
            GC.KeepAlive(this);
        }

        public void Dispose()
        {
            Dispose(true);
            // There is no finalizer, so cleanup only happens through this call.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
