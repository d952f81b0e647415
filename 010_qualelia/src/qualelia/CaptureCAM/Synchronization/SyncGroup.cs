/*
 * Keeps a set of player wrappers, keyed by Guid, in step during replay by choosing one member as
 * leader and linking the others to it as replay slaves. Register, Unregister and Notify change
 * membership or react to player events, and most paths end by arming a one-shot 200 ms timer. Its
 * Update callback checks whether every member is in the Replay command, picks a leader, attaches
 * the rest and then tells each member to refresh. ExecSynchronizedCommand sends a playback command
 * either to every member or, when a leader exists, only to the leader, and then starts a task that
 * copies the leader's state to the others. The members dictionary, the slaves list and the leader
 * field are shared by these paths and guarded by membersLock.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using qualelia.Capture;
using qualelia.CaptureCAM.Utility;
using qualelia.Capture.Utility;

namespace qualelia.CaptureCAM.Synchronization
{
    /// <summary>
    /// Each registered player has this group as its SyncMonitor, so the player's events come back
    /// through Notify.
    /// </summary>
    internal class SyncGroup : ISyncMonitor, IDisposable
    {
        public virtual void Notify(object sender, SyncMonitorNotifyArgs e)
        {
            CCPlayerWrapper releasedPlayer;
            CCPlayerWrapper syncPlayer;
            // Null arguments, None, and any action whose enum value is at or above MasterLost are
            // dropped, so this filter depends on the order of the NotifyAction values.
            if (bDisposed || e == null || e.Action == NotifyAction.None || e.Action >= NotifyAction.MasterLost)
            {
                return;
            }
            // Events raised by the current leader are ignored while ExecSynchronizedCommand has
            // bIgnoreMasterChanges set.
            if (bIgnoreMasterChanges && sender == master)
            {
                return;
            }

            switch (e.Action)
            {
            case NotifyAction.MasterChanged:
                if (!bDisposed)
                {
                    // When the leader's id differs from the group id, the next Update rebuilds the
                    // leader. When the leader already is the member whose id equals the group id,
                    // only a normal pass is scheduled.
                    if (id != CurrentMaster)
                    {
                        ForceUpdate();
                    }
                    else if (tmrUpdate == null)
                    {
                        // The timer is one-shot: it fires once after timeoutUpdate and has period
                        // Infinite. tmrUpdate stays non-null until Update reassigns it, so events
                        // arriving within the window share a single Update.
                        tmrUpdate = new Timer(Update, null, timeoutUpdate, Timeout.Infinite);
                    }
                }
                break;
            case NotifyAction.Synchronize:
                syncPlayer = sender as CCPlayerWrapper;
                if (syncPlayer != null)
                {
                    // Synchronize requests matter only while a leader exists; otherwise they are
                    // logged and ignored.
                    if (master == null)
                    {
                        CCLogger.DebugFormat("SyncGroup <<{0}>> Notify Invalid replay synchronization call: cannot synchronize if synchronization is not active", id);
                    }
                    else if (!bDisposed && members.ContainsKey(syncPlayer.Id))
                    {
                        CCLogger.DebugFormat("SyncGroup <<{0}>> Notify Synchronize call by <<{1}>>", id, syncPlayer.Id);
                        if (tmrUpdate == null)
                        {
                            tmrUpdate = new Timer(Update, null, timeoutUpdate, Timeout.Infinite);
                        }
                    }
                }
                break;
            case NotifyAction.Released:
                releasedPlayer = sender as CCPlayerWrapper;
                if (releasedPlayer != null)
                {
                    if (master == null)
                    {
                        CCLogger.DebugFormat("SyncGroup <<{0}>> Notify Invalid replay synchronization call: cannot release a player if synchronization is not active", id);
                        break;
                    }
                    // Releasing the leader unlinks every slave and forces a new election on the
                    // next Update. Releasing another member only unlinks that member, which stays
                    // registered.
                    if (!bDisposed && releasedPlayer.Id == master.Id)
                    {
                        ClearReplayMaster();
                        bForceUpdate = true;
                        if (tmrUpdate == null)
                        {
                            tmrUpdate = new Timer(Update, null, timeoutUpdate, Timeout.Infinite);
                        }
                    }
                    else if (!bDisposed && members.ContainsKey(releasedPlayer.Id))
                    {
                        DetachSlave(releasedPlayer);
                    }
                }
                break;
            }
        }
        internal Guid Id
        {
            get
            {
                return id;
            }
        }
        internal int Count
        {
            get
            {
                int count = members.Count;
                // Keeps the instance reachable until the count has been read.
                GC.KeepAlive(this);
                return count;
            }
        }
        internal Guid CurrentMaster
        {
            get
            {
                // Returns Guid.Empty when no leader is assigned.
                Guid result = ((master != null) ? master.Id : Guid.Empty);
                GC.KeepAlive(this);

                return result;
            }
        }

        /// <summary>
        /// groupId is also the key Update looks up first when choosing a leader, so a member whose
        /// Id equals it is the preferred leader.
        /// </summary>
        internal SyncGroup(Guid groupId)
        {
            master = null;
            members = new Dictionary<Guid, CCPlayerWrapper>();
            slaves = new List<Guid>();
            membersLock = new object();

            id = groupId;
            syncTask = null;
            bIgnoreMasterChanges = false;
        }
        /// <summary>
        /// bDisposed is set first so that Notify, Register, Unregister and ForceUpdate stop
        /// scheduling work. Then the pending timer is disposed, slaves are unlinked, and each
        /// member's SyncMonitor and Master are cleared so that no player still points at this
        /// group.
        /// </summary>
        private void ReleaseResources()
        {
            bDisposed = true;
            if (tmrUpdate != null)
            {
                tmrUpdate.Dispose();
                tmrUpdate = null;
            }
            using (CLock cLock = new CLock(membersLock))
            {
                ClearReplayMaster();
                foreach (CCPlayerWrapper member in members.Values)
                {
                    member.SyncMonitor = null;
                    member.Master = Guid.Empty;
                }
                members.Clear();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Ignores a disposed group and ids that are already registered. A new member gets this
        /// group as its monitor and the group id as its Master. The lock is released before the log
        /// call and the Update scheduling.
        /// </summary>
        internal void Register(CCPlayerWrapper player)
        {
            using (CLock cLock = new CLock(membersLock))
            {
                if (bDisposed || members.ContainsKey(player.Id))
                {
                    GC.KeepAlive(this);
                    return;
                }
                members.Add(player.Id, player);
                player.SyncMonitor = this;
                player.Master = id;
                cLock.Unlock();
                CCLogger.DebugFormat("SyncGroup <<{0}>> Registered new member <<{1}>>", id, player.Id);
                if (tmrUpdate == null)
                {
                    tmrUpdate = new Timer(Update, null, timeoutUpdate, Timeout.Infinite);
                }
            }
        }

        /// <summary>
        /// Unknown players and calls after disposal fall through to the KeepAlive. When the player
        /// is the leader, its removal clears the leader and forces a re-election. Otherwise the
        /// player is only unlinked from the leader before it leaves the dictionary.
        /// </summary>
        internal void Unregister(CCPlayerWrapper player)
        {
            using (CLock cLock = new CLock(membersLock))
            {
                if (!bDisposed && members.ContainsKey(player.Id))
                {
                    player.SyncMonitor = null;
                    if (master != null)
                    {
                        if (master.Id == player.Id)
                        {
                            ClearReplayMaster();
                            bForceUpdate = true;
                        }
                        else
                        {
                            DetachSlave(player);
                        }
                    }
                    members.Remove(player.Id);
                    player.Master = Guid.Empty;
                    cLock.Unlock();
                    CCLogger.DebugFormat("SyncGroup <<{0}>> Unregistered member <<{1}>>", id, player.Id);
                    if (tmrUpdate == null)
                    {
                        tmrUpdate = new Timer(Update, null, timeoutUpdate, Timeout.Infinite);
                    }
                    return;
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// bForceUpdate makes the next Update reset bCondition and rebuild the leader even if no
        /// member's command changed.
        /// </summary>
        internal void ForceUpdate()
        {
            if (!bDisposed)
            {
                bForceUpdate = true;
                if (tmrUpdate == null)
                {
                    tmrUpdate = new Timer(Update, null, timeoutUpdate, Timeout.Infinite);
                }
            }
        }

        internal void ExecSynchronizedCommand(SynchronizedCommands cmd, object[] @params)
        {

            using (new CLock(membersLock))
            {
                CCPlayerWrapper replayMaster = this.master;
                if (replayMaster == null)
                {
                    foreach (CCPlayerWrapper member in members.Values)
                    {
                        member.AddTask(cmd, @params[0]);
                    }
                    GC.KeepAlive(this);
                    return;
                }
                // Suppresses Notify handling of the leader's own events while the command and
                // ForceStatusChange are applied.
                bIgnoreMasterChanges = true;
                bool gotoTimeUsed = false;
                switch (cmd)
                {
                case SynchronizedCommands.Seek:
                    replayMaster.Seek(@params[0]);
                    break;
                case SynchronizedCommands.GotoTimeCode:
                    gotoTimeUsed = true;
                    replayMaster.SetGotoTimeCode(@params[0]);
                    break;
                case SynchronizedCommands.ReplaySpeed:
                    replayMaster.SetReplaySpeed(@params[0]);
                    break;
                case SynchronizedCommands.Command:
                    replayMaster.SetCommand(@params[0]);
                    break;
                case SynchronizedCommands.KeyFramesOnly:
                    replayMaster.SetKeyFramesOnly(@params[0]);
                    break;
                }
                master.ForceStatusChange();
                // The flag is OR-ed in, so a goto request survives later commands until
                // CopyMasterState consumes it. For example, GotoTimeCode followed by ReplaySpeed
                // still makes followers seek to the leader's GotoTimeCode instead of its
                // CurrentTimeCode.
                m_bUseGotoTimeForSynchronization |= gotoTimeUsed;
                // At most one copy task is started at a time; a task that is still pending reads
                // the leader's latest state when it runs. Each call adds a continuation that arms
                // the Update timer afterwards.
                if (syncTask == null)
                {
                    syncTask = Task.Factory.StartNew(CopyMasterState);
                }
                syncTask.ContinueWith(StartUpdateTimer);
                bIgnoreMasterChanges = false;
            }
        }

        /// <summary>
        /// Returns false when there is no leader. The null check is repeated under the lock because
        /// another thread may clear the leader in between. Every member is unlinked before the
        /// leader reference is dropped.
        /// </summary>
        private bool ClearReplayMaster()
        {
            if (master == null)
            {
                return false;
            }
            using (CLock cLock = new CLock(membersLock))
            {
                if (master == null)
                {
                    return false;
                }
                foreach (CCPlayerWrapper member in members.Values)
                {
                    DetachSlave(member);
                }
                CCLogger.DebugFormat("SyncGroup <<{0}>> ClearReplayMaster Master <<{1}>> with state {2} removed", id, master.Id, master.Status);
                master = null;
            }
            return true;
        }

        /// <summary>
        /// Computes whether the group is non-empty and every member's Command is Replay, stores
        /// that value in bCondition and reports whether it differs from the previous one. Example:
        /// with members in Replay and Stop, the result is false; if bCondition was true, the method
        /// returns true and bCondition becomes false. An empty group always yields false.
        /// </summary>
        private bool ConditionChanged()
        {
            bool allReplaying;
            using (new CLock(membersLock))
            {
                allReplaying = members.Count != 0;
                foreach (CCPlayerWrapper member in members.Values)
                {
                    allReplaying = allReplaying & (member.Command == CCPlayerCommand.Replay);
                }
                bool result = allReplaying != bCondition;
                bCondition = allReplaying;
                return result;
            }
        }

        private void StartUpdateTimer(Task task)
        {
            if (tmrUpdate == null)
            {
                tmrUpdate = new Timer(Update, null, timeoutUpdate, Timeout.Infinite);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread from the one-shot timer.
        /// </summary>
        private void Update(object state)
        {
            using (new CLock(membersLock))
            {
                // Reading and clearing the force flag and resetting bCondition to false makes
                // ConditionChanged report a change whenever all members are replaying, which leads
                // to a full rebuild.
                bool forced = bForceUpdate;
                bForceUpdate = false;
                if (forced)
                {
                    bCondition = false;
                }
                // The leader is rebuilt on a forced update, when the all-replaying state flips, or
                // when it still holds but there is no leader or the current one can no longer lead.
                if (ConditionChanged() || forced || (bCondition && (master == null || !master.CanBeSynchronizationMaster)))
                {
                    ClearReplayMaster();
                    if (bCondition)
                    {
                        // The member keyed by the group id is preferred. Otherwise the scan takes
                        // the first member, in the dictionary's enumeration order, that can lead.
                        // Example: with candidates [A cannot, B can], the index stops at 1 and B
                        // leads. If none can lead, the index reaches Length and master stays null.
                        if (members.ContainsKey(id) && members[id].CanBeSynchronizationMaster)
                        {
                            master = members[id];
                        }
                        else
                        {
                            int index = 0;
                            CCPlayerWrapper[] candidates = new CCPlayerWrapper[members.Count];
                            members.Values.CopyTo(candidates, 0);
                            if (0 < candidates.Length)
                            {
                                while (!candidates[index].CanBeSynchronizationMaster)
                                {
                                    index++;
                                    if (index >= candidates.Length)
                                    {
                                        break;
                                    }
                                }
                            }
                            master = ((index < candidates.Length) ? candidates[index] : null);
                        }
                        if (master != null)
                        {
                            CCLogger.DebugFormat("SyncGroup <<{0}>> Update New master assigned: <<{1}>> with state {2}", id, master.Id, master.Status);
                        }
                        else
                        {
                            CCLogger.DebugFormat("SyncGroup <<{0}>> Update No master found", id);
                        }
                    }
                }
                // AttachSlave skips the leader and already-linked members, so repeating this loop
                // on every Update only links newcomers or members that were refused before.
                if (bCondition && master != null)
                {
                    foreach (CCPlayerWrapper member in members.Values)
                    {
                        AttachSlave(member);
                    }
                }
                // Every member is notified after each pass, whether or not a leader exists.
                foreach (CCPlayerWrapper member in members.Values)
                {
                    member.OnSynchronizationUpdate();
                }
                // If a force request was set while this pass ran, another pass is scheduled.
                // Otherwise tmrUpdate becomes null so the next event can arm a new timer.
                tmrUpdate = ((!bForceUpdate) ? null : new Timer(Update, null, timeoutUpdate, Timeout.Infinite));
            }
        }

        /// <summary>
        /// Returns true only when the player is newly linked. The slaves list prevents double
        /// linking, and a player the leader refuses stays out of the list and is tried again on the
        /// next Update.
        /// </summary>
        private bool AttachSlave(CCPlayerWrapper player)
        {
            if (master == null || player == null || master.Id == player.Id)
            {
                return false;
            }
            using (CLock cLock = new CLock(membersLock))
            {
                if (slaves.Contains(player.Id))
                {
                    return false;
                }
                if (!master.AttachReplaySlave(player))
                {
                    return false;
                }
                slaves.Add(player.Id);
                CCLogger.DebugFormat("SyncGroup <<{0}>> AttachSlave New slave <<{1}>> added to master <<{2}>>", id, player.Id, master.Id);
            }
            GC.KeepAlive(this);
            return true;
        }

        /// <summary>
        /// Mirrors AttachSlave: it unlinks only players recorded in slaves and removes the record
        /// only if the leader accepts the detach.
        /// </summary>
        private bool DetachSlave(CCPlayerWrapper player)
        {
            if (master == null || player == null || master.Id == player.Id)
            {
                return false;
            }
            using (CLock cLock = new CLock(membersLock))
            {
                if (!slaves.Contains(player.Id))
                {
                    return false;
                }
                if (!master.DetachReplaySlave(player))
                {
                    return false;
                }
                slaves.Remove(player.Id);
                CCLogger.DebugFormat("SyncGroup <<{0}>> DetachSlave Slave <<{1}>> removed from master <<{2}>>", id, player.Id, master.Id);
            }
            GC.KeepAlive(this);
            return true;
        }
        /// <summary>
        /// Runs as the task started by ExecSynchronizedCommand. Clearing syncTask on every exit
        /// path allows a later command to start a new task.
        /// </summary>
        private void CopyMasterState()
        {
            if (master == null)
            {
                syncTask = null;
                return;
            }
            using (CLock cLock = new CLock(membersLock))
            {
                // Reading and resetting the goto flag makes one goto request apply to a single
                // copy.
                bool useGotoTime = m_bUseGotoTimeForSynchronization;
                m_bUseGotoTimeForSynchronization = false;
                CCPlayerWrapper m = master;
                if (m == null)
                {
                    syncTask = null;
                    return;
                }
                double speed = m.ReplaySpeed;
                // A zero speed is replaced by a signed value of 1E-07 so followers still receive
                // the leader's direction. For example, a paused leader in reverse play gives
                // followers -1E-07.
                if (speed == 0.0)
                {
                    speed = (m.IsReversePlay ? (-1E-07) : 1E-07);
                }
                bool keyFramesOnly = m.KeyFramesOnly;
                CCPlayerCommand command = m.Command;
                // Speed, key-frame mode and command are applied directly before any time code is
                // queued.
                foreach (CCPlayerWrapper member in members.Values)
                {
                    if (member != m)
                    {
                        member.SetReplaySpeed(speed);
                        member.SetKeyFramesOnly(keyFramesOnly);
                        member.SetCommand(command);
                    }
                }
                // Uses the requested goto target when a GotoTimeCode command was involved,
                // otherwise the leader's current position.
                long timeCode = (useGotoTime ? m.GotoTimeCode : m.CurrentTimeCode);
                foreach (CCPlayerWrapper member in members.Values)
                {
                    if (member != m)
                    {
                        // The seek is queued through AddTask rather than applied directly, the
                        // same way commands reach members when there is no leader.
                        member.AddTask(SynchronizedCommands.GotoTimeCode, timeCode);
                    }
                }
                syncTask = null;
            }
        }

        private bool bDisposed;
        /// <summary>
        /// Delay in milliseconds before a scheduled Update runs.
        /// </summary>
        private const int timeoutUpdate = 200;
        private Timer tmrUpdate;
        private bool bForceUpdate;
        /// <summary>
        /// Last result of ConditionChanged: whether the group was non-empty and every member was
        /// replaying.
        /// </summary>
        private bool bCondition;
        /// <summary>
        /// Set only during ExecSynchronizedCommand, so that Notify skips events from the leader.
        /// </summary>
        private bool bIgnoreMasterChanges;
        private Guid id;
        private CCPlayerWrapper master;
        private Dictionary<Guid, CCPlayerWrapper> members;
        /// <summary>
        /// Ids of members currently linked to the leader, used so that attach and detach run only
        /// once per member.
        /// </summary>
        private List<Guid> slaves;
        private object membersLock;
        private Task syncTask;
        /// <summary>
        /// Set by a GotoTimeCode command and consumed by the next CopyMasterState.
        /// </summary>
        private bool m_bUseGotoTimeForSynchronization;

        #region Lifecycle management

        /// <summary>
        /// Only the disposing path releases anything, because the class defines no finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        #endregion
    }
}
