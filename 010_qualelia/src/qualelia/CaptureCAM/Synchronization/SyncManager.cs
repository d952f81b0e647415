using System;
using System.Collections.Generic;
using System.Threading;
using qualelia.CaptureCAM.Utility;
using qualelia.Capture.Utility;

namespace qualelia.CaptureCAM.Synchronization
{
    /// <summary>
    /// Manager of synchronization between Ccplayers.
    /// </summary>
    internal class SyncManager : IDisposable
    {
        private Dictionary<Guid, SyncGroup> groups = new Dictionary<Guid, SyncGroup>();
        private Dictionary<Guid, CCPlayerWrapper> players = new Dictionary<Guid, CCPlayerWrapper>();
        private object playersLock = new Object();

        /// <summary>
        /// Constructor.
        /// </summary>
        private SyncManager()
        {
        }

        /// <summary>
        /// Adds player into the group identified by the indicated id
        /// </summary>
        /// <param name="player"></param>
        /// <param name="groupId"></param>
        private void AddToGroup(CCPlayerWrapper player, Guid groupId)
        {

            // Calls made after disposal and null players are ignored, and so is an empty groupId,
            // since Guid.Empty means "no group".
            if (!bDisposed && player != null)
            {
                if (groupId == Guid.Empty)
                    return;

                using (CLock playersSync = new CLock(playersLock))
                {
                    // The group key is the lead player's id, so groupId must itself be a
                    // registered player; a call naming the group the player already follows does
                    // nothing.
                    if (!players.ContainsKey(player.Id) || !players.ContainsKey(groupId)
                        || (groupId == player.Master))
                    {
                        return;
                    }

                    // A player belongs to at most one group, so it leaves its current group before
                    // joining the new one.
                    if (player.Master != Guid.Empty)
                    {
                        // if player was a member of some other group then remove it from group first
                        RemoveFromGroup(player, player.Master);
                    }

                    // When joining someone else's group, the lead is added to its own group first,
                    // so a group always contains its lead. The recursive call has player.Id equal
                    // to groupId and skips this branch, and it returns at once if the lead already
                    // follows its own group.
                    if (player.Id != groupId)
                    {
                        // add master to its own group first
                        Guid masterId = groupId;
                        CCPlayerWrapper masterPlayer = players[groupId];
                        AddToGroup(masterPlayer, masterId);
                    }

                    SyncGroup group = null;
                    if (!groups.TryGetValue(groupId, out group))
                    {
                        group = new SyncGroup(groupId);
                        groups[groupId] = group;
                        CCLogger.DebugFormat("SyncManager::AddToGroup: Created/added new group = {0}",
                            new Object[] { groupId.ToString() });
                    }

                    group.Register(player);
                }
            }
        }

        /// <summary>
        /// Calls singleton initialization.
        /// </summary>
        internal static SyncManager Instance
        {
            get
            {
                // The single instance is created on first access.
                if (singleton == null)
                {
                    Interlocked.CompareExchange(ref singleton, new SyncManager(), null);
                }
                return singleton;
            }
        }

        private void RemoveFromGroup(CCPlayerWrapper player, Guid groupId)
        {
            SyncGroup group = null;
            if (player == null || groupId == Guid.Empty)
                return;

            using (CLock playersSync = new CLock(playersLock))
            {
                if (bDisposed || !players.ContainsKey(player.Id) || !players.ContainsKey(groupId))
                {
                    return;
                }

                group = null;
                // The group is looked up by the player's current Master rather than by groupId, so
                // the removal always applies to the group the player actually follows.
                if (groups.TryGetValue(player.Master, out group))
                {
                    // A group's id equals its lead's id, so removing the lead dissolves the whole
                    // group.
                    if (group.Id == player.Id)
                    {
                        // we remove the master => group is removed

                        CCLogger.DebugFormat("SyncManager::RemoveFromGroup: Removing of group = {0}",
                            new Object[] { group.Id.ToString() });

                        group?.Dispose();
                        groups.Remove(player.Id);
                    }
                    else
                    {
                        group.Unregister(player);
                        // A group left with one member has nothing to keep in step and is
                        // dissolved. For example, a lead with one follower drops to a count of 1
                        // when the follower leaves.
                        if (group.Count <= 1)
                        {
                            Guid id = group.Id;
                            CCLogger.DebugFormat("SyncManager::RemoveFromGroup: Removing of group = {0}",
                                new Object[] { id.ToString() });

                            group?.Dispose();
                            groups.Remove(id);
                        }
                    }
                }
                else
                {
                    // If Master names no existing group, the reference is stale and is cleared so
                    // the player counts as ungrouped.
                    player.Master = Guid.Empty;
                }
            }
        }


        /// <summary>
        /// Registers ccplayer with manager.
        /// </summary>
        /// <param name="player">player</param>
        internal void Register(CCPlayer player)
        {
            using (CLock playersSync = new CLock(playersLock))
            {
                // Registering the same player id twice is ignored, so each id has exactly one
                // wrapper.
                if (bDisposed || players.ContainsKey(player.Id))
                {
                    return;
                }
                players.Add(player.Id, new CCPlayerWrapper(player));
                CCLogger.DebugFormat("SyncManager Registered player <<{0}>>", new object[]{player.Id});
            }
        }

        /// <summary>
        /// Unregisters ccplayer with manager.
        /// </summary>
        /// <param name="player">player</param>
        internal void Unregister(CCPlayer player)
        {
            using (CLock playersSync = new CLock(playersLock))
            {
                if (bDisposed || !players.ContainsKey(player.Id))
                {
                    return;
                }

                // we need to check the current value from CCPlayer because removal of the master may also
                // change this data - both cased must be handled below. We need to use a mirror copy
                CCPlayerWrapper copy2 = players[player.Id];
                // The stored wrapper is used, not the CCPlayer passed in, because its Master
                // reflects any group changes. The player leaves its group before its wrapper is
                // disposed and removed.
                if (copy2.Master != Guid.Empty)
                {
                    RemoveFromGroup(copy2, copy2.Master);
                }

                copy2?.Dispose();
                players.Remove(player.Id);
                CCLogger.DebugFormat("SyncManager Unregistered player <<{0}>>", new object[] { player.Id });
            }
        }

        /// <summary>
        /// Gets master for the player (returns Guid.Empty in case of errors)
        /// </summary>
        /// <param name="player"></param>
        /// <returns></returns>
        internal Guid GetMaster(CCPlayer player)
        {
            CCPlayerWrapper wrapper = null;
            // Returns Guid.Empty both for unregistered players and for players in no group.
            using (CLock playersSync = new CLock(playersLock))
            {
                return players.TryGetValue(player.Id, out wrapper) ? wrapper.Master : Guid.Empty;
            }
        }

        /// <summary>
        /// Sets "master" in the "master/slave" schema (if masterId is Guid.Empty, then just unregisters associated ccplayer)
        /// </summary>
        /// <param name="player"></param>
        /// <param name="masterId"></param>
        internal void SetMaster(CCPlayer player, Guid masterId)
        {
            if (!bDisposed && player != null)
            {
                CCPlayerWrapper playerWrapper = null;
                // Players not registered with Register are ignored.
                using (CLock playersSync = new CLock(playersLock))
                {
                    if (!players.TryGetValue(player.Id, out playerWrapper))
                    {
                        return;
                    }
                }

                // An empty masterId means "leave any group", and nothing is joined.
                if (masterId == Guid.Empty)
                {
                    // unregister master from anywhere
                    Guid oldMasterId = playerWrapper.Master;
                    if (oldMasterId != Guid.Empty)
                    {
                        RemoveFromGroup(playerWrapper, oldMasterId);
                    }
                }
                else
                {
                    Guid oldMasterId = playerWrapper.Master;
                    if (oldMasterId != Guid.Empty && oldMasterId != masterId)
                    {
                        RemoveFromGroup(playerWrapper, oldMasterId);
                    }

                    AddToGroup(playerWrapper, masterId);

                    // Setting the same master again made AddToGroup return early. Instead, the
                    // group is refreshed, but only when its current master is not the requested
                    // lead.
                    if (oldMasterId != Guid.Empty && oldMasterId == masterId)
                    {
                        SyncGroup group = null;
                        using (CLock playersSync = new CLock(playersLock))
                        {
                            if (!groups.TryGetValue(masterId, out group))
                            {
                                return;
                            }

                            playersSync.Unlock();
                            if (group.CurrentMaster == masterId)
                            {
                                return;
                            }

                            group.ForceUpdate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks if the player is the master.
        /// </summary>
        /// <param name="player">player to check</param>
        /// <returns>true if player is master</returns>
        internal bool IsSynchronizationMaster(CCPlayer player)
        {
            if (!bDisposed && player != null)
            {
                SyncGroup group = null;

                using (CLock playersSync = new CLock(playersLock))
                {
                    group = null;
                    // The group is found through the player's PreferredSynchronizationMaster. A
                    // player whose preferred lead has no group is never reported as master.
                    if (!groups.TryGetValue(player.PreferredSynchronizationMaster, out group))
                    {
                        return false;
                    }

                    return group.CurrentMaster == player.Id;
                }
            }
            return false;
        }

        /// <summary>
        /// Updates synchronization for the specifed player (the data are taken from the specified player!)
        /// </summary>
        /// <param name="player">player</param>
        internal void UpdateSynchronization(CCPlayer player)
        {
            if (!bDisposed && player != null)
            {
                SyncGroup group = null;
                using (CLock playersSync = new CLock(playersLock))
                {
                    group = null;
                    // The refresh targets the group named by the player's
                    // PreferredSynchronizationMaster. If that group does not exist, nothing
                    // happens.
                    if (!groups.TryGetValue(player.PreferredSynchronizationMaster, out group))
                    {
                        return;
                    }

                    group.ForceUpdate();
                }
            }
        }

        /// <summary>
        /// Executes command for group identified by the player Guid (usually the master is the sender).
        /// </summary>
        /// <param name="masterId"></param>
        /// <param name="cmd"></param>
        /// <param name="params"></param>
        internal void ExecSynchronizedCommand(Guid masterId, SynchronizedCommands cmd, object[] @params)
        {
            SyncGroup group = null;
            if (!bDisposed && masterId != Guid.Empty)
            {
                using (CLock playersSync = new CLock(playersLock))
                {
                    group = null;
                    // Commands go only to the group keyed by masterId. A command for an unknown or
                    // dissolved group is dropped silently.
                    if (!groups.TryGetValue(masterId, out group))
                    {
                        return;
                    }

                    group.ExecSynchronizedCommand(cmd, @params);
                }
            }
        }

        private bool bDisposed = false;

        /// <summary>
        /// Implementation basically from the interface IDisposable.
        /// </summary>
        /// <param name="disposing">true if the Dispose() called the procedure (not from the stack)</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                InternalDispose();
            }
        }

        private void InternalDispose()
        {
            // The flag is set before the lock is taken, so calls that check it return early while
            // teardown is running.
            bDisposed = true;
            using (CLock playersSync = new CLock(playersLock))
            {
                // Groups are disposed before both maps are cleared. Player wrappers are dropped
                // from the map but are not disposed here.
                foreach (SyncGroup group in groups.Values)
                {
                    group?.Dispose();
                }
                groups.Clear();
                players.Clear();
            }
        }

        /// <summary>
        /// Implementation of the dispose pattern (if somebody calls this procedure, then it means that the 
        /// non-managed resources can be freed immediately). We do not need the finalize - all non-managed resources
        /// are properly destroyed in the managed side.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // No finalizer is needed, so finalization is suppressed as the dispose pattern
            // expects.
            GC.SuppressFinalize(this);
        }


        static private SyncManager singleton = null;
    }
}
