/*
 * Receives notifications from the streaming service and from the form's own grids, and turns them
 * into changes to the stream and client lists, the status-bar lights and any open child windows.
 * Most notifications go through a plain wrapper into an Internal_ method. That method drops a null
 * argument, then re-posts itself to the GUI thread with BeginInvoke if needed, so its body only
 * ever runs on the GUI thread. The stream and player binding lists are shared with the rest of the
 * form, and each child form field is read inside its own lock object. The rest handles grid cell
 * formatting, right-click row selection, letter-key row jumping, the record button, context menus
 * and toolbar buttons.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using StreamingServerServiceWCFInterface;
using Melledor.StreamingServer.Comms.WCF;
namespace StreamingServerServiceConfigurationToolWCF
{
    public partial class FormMain : Form, IMyContractCallback, IServerReplicationManipulation, IMainForm
    {
        /// <summary>
        /// Forwards the service's stream-state notification, with both state values, to the
        /// internal handler, which does the thread marshalling.
        /// </summary>
        private void StreamStateChanged(Melledor.StreamingServer.Comms.WCF.Stream stream, StreamState newState, StreamState oldState)
        {
            Internal_StreamStateChanged(stream, newState, oldState);
        }

        /// <summary>
        /// The null check comes before the thread check, so a null stream is dropped on whichever
        /// thread raised the callback and nothing is posted to the GUI thread.
        /// </summary>
        void Internal_StreamStateChanged(Melledor.StreamingServer.Comms.WCF.Stream stream, StreamState newState, StreamState oldState)
        {
            if (stream == null)
            {
                //stream shouldnt really be null, but this has been know to happen
                return;
            }

            // BeginInvoke queues the call and returns at once, so the callback thread never waits
            // for the GUI. When the queued lambda runs on the GUI thread, InvokeRequired is false
            // and the body below runs exactly once.
            if (this.InvokeRequired)
            {
                //this is not the GUI thread, so
                this.BeginInvoke(
                    new Action(() =>
                    {
                        Internal_StreamStateChanged(stream, newState, oldState);
                    }));
                // Without this return the body would also run on the callback thread and touch
                // controls from outside the GUI thread.
                return;
            }
            
            //find stream
            //update state
            FindAndUpdateStreamState(stream);

            // Runs after the list entry has been updated, and runs on every state notification
            // whether or not a matching entry was found.
            SetEncoderConnectionInfo();
            //update stream form
            lock (_formStreamLock)
            {
                // The stream form is updated only while the field is non-null. The lock keeps the
                // field from being read while other code holding _formStreamLock changes it.
                if (_formStream != null)
                {
                    _formStream.StreamStateChange(stream);
                }
            }
        }

        /// <summary>
        /// Forwards a stream-changed notification that carries only the stream and no state values.
        /// </summary>
        private void StreamStateChange(Melledor.StreamingServer.Comms.WCF.Stream stream)
        {
            Internal_StreamStateChange(stream);
        }

        /// <summary>
        /// Does the same steps as Internal_StreamStateChanged: null check, move to the GUI thread,
        /// update the list entry, refresh encoder info, then pass the stream to the open stream
        /// form.
        /// </summary>
        void Internal_StreamStateChange(Melledor.StreamingServer.Comms.WCF.Stream stream)
        {
            if (stream == null)
            {
                //stream shouldnt really be null, but this has been know to happen
                return;
            }
            if (this.InvokeRequired)
            {
                //this is not the GUI thread, so
                this.BeginInvoke(
                    new Action(() =>
                    {
                        Internal_StreamStateChange(stream);
                    }));
                return;
            }

            //find stream
            //update state
            FindAndUpdateStreamState(stream);

            SetEncoderConnectionInfo();
            //update stream form
            lock (_formStreamLock)
            {
                if (_formStream != null)
                {
                    _formStream.StreamStateChange(stream);
                }
            }
        }

        /// <summary>
        /// Forwards the current stream count and encoder limit to the internal handler.
        /// </summary>
        private void StreamCountChanged(int count, int maxEncoders)
        {
            Internal_StreamCountChanged(count, maxEncoders);
        }

        /// <summary>
        /// There is no null case here. Both values are ints and go straight into the label text
        /// once on the GUI thread.
        /// </summary>
        private void Internal_StreamCountChanged(int count, int maxEncoders)
        {
            if (this.InvokeRequired)
            {
                //this is not the GUI thread, so
                this.BeginInvoke(
                    new Action(() =>
                    {
                        Internal_StreamCountChanged(count, maxEncoders);
                    }));
                return;
            }
            //otherwise
            this.labelStreamCount.Text = string.Format("({0}/{1})", count, maxEncoders);
            // The label turns red only when the count is over the limit. For example, count 5 with
            // max 4 shows "(5/4)" in red, while 4 of 4 or 0 of 0 keeps the default colour.
            this.labelStreamCount.ForeColor = maxEncoders >= count ? Control.DefaultForeColor : Color.Red;
        }

        /// <summary>
        /// Forwards the alert-server connected notification.
        /// </summary>
        private void AlertServer_Connected()
        {
            Internal_AlertServer_Connected();
        }

        /// <summary>
        /// Once on the GUI thread, sets the alert-server status light to the green image with a
        /// "Connected" tooltip.
        /// </summary>
        private void Internal_AlertServer_Connected()
        {
            if (this.InvokeRequired)
            {
                //this is not the GUI thread, so
                this.BeginInvoke(
                    new Action(() =>
                    {
                        Internal_AlertServer_Connected();
                    }));
                return;
            }

            //otherwise
            this.statusLabelAlertServerConnection.Image = Properties.Resources.green;
            this.statusLabelAlertServerConnection.ToolTipText = "Connected";
        }

        /// <summary>
        /// Forwards the alert-server disconnected notification.
        /// </summary>
        private void AlertServer_Disconnected()
        {
            Internal_AlertServer_Disconnected();
        }

        /// <summary>
        /// The counterpart of the connected handler: shows the red image with a "Disconnected"
        /// tooltip on the same status label.
        /// </summary>
        private void Internal_AlertServer_Disconnected()
        {
            if (this.InvokeRequired)
            {
                //this is not the GUI thread, so
                this.BeginInvoke(
                    new Action(() =>
                    {
                        Internal_AlertServer_Disconnected();
                    }));
                return;
            }
            //otherwise
            this.statusLabelAlertServerConnection.Image = Properties.Resources.red;
            this.statusLabelAlertServerConnection.ToolTipText = "Disconnected";
        }

        #region iComply events

        /// <summary>
        /// Forwards the iComply connected notification.
        /// </summary>
        private void IComply_ConnectedEvent()
        {
            Internal_IComply_ConnectedEvent();
        }

        /// <summary>
        /// Uses the same pattern as the alert-server handlers, but on the iComply status label. It
        /// has no arguments, so only the thread check is needed.
        /// </summary>
        private void Internal_IComply_ConnectedEvent()
        {
            if (this.InvokeRequired)
            {
                //this is not the GUI thread, so
                this.BeginInvoke(
                    new Action(() =>
                    {
                        Internal_IComply_ConnectedEvent();
                    }));
                return;
            }


            // The image and the tooltip are set together, so the light and its hover text always
            // agree.
            statusLabelIComplyConnection.Image = Properties.Resources.green;
            statusLabelIComplyConnection.ToolTipText = "Connected";
        }

        /// <summary>
        /// Forwards the iComply disconnected notification.
        /// </summary>
        private void IComply_Disconnected()
        {
            Internal_IComply_Disconnected();
        }

        /// <summary>
        /// Shows the red image and a "Disconnected" tooltip on the iComply status label.
        /// </summary>
        private void Internal_IComply_Disconnected()
        {
            if (this.InvokeRequired)
            {
                //this is not the GUI thread, so
                this.BeginInvoke(
                    new Action(() =>
                    {
                        Internal_IComply_Disconnected();
                    }));
                return;
            }
            statusLabelIComplyConnection.Image = Properties.Resources.red;
            statusLabelIComplyConnection.ToolTipText = "Disconnected";
        }

        #endregion iComply events

        //streams
        private void ConfigManager_StreamAddedEvent(Melledor.StreamingServer.Comms.WCF.Stream stream)
        {
            // Forwards a stream-added notification from the configuration manager.
            Internal_ConfigManager_StreamAddedEvent(stream);
        }

        /// <summary>
        /// Works as an add-or-update keyed on Guid. If a stream with the same Guid is already
        /// listed, its values are copied over and nothing is added. Otherwise the incoming object
        /// is appended. When the binding list field is null the notification is ignored.
        /// </summary>
        private void Internal_ConfigManager_StreamAddedEvent(Melledor.StreamingServer.Comms.WCF.Stream stream)
        {
            if (stream == null)
            {
                //stream shouldnt really be null, but this has been know to happen
                return;
            }
            if (this.InvokeRequired)
            {
                //this is not the GUI thread, so
                this.BeginInvoke(
                    new Action(() =>
                    {
                        Internal_ConfigManager_StreamAddedEvent(stream);
                    }));
                return;
            }
            //otherwise

            //check if it allready exists
            SortableBindingList<Melledor.StreamingServer.Comms.WCF.Stream> bindingList = _bindingSourceStreamsSortable;
            // A local copy of the field is used for the whole method, so the check and the loop
            // act on the same list object.
            if (bindingList != null)
            {
                foreach (Melledor.StreamingServer.Comms.WCF.Stream item in bindingList)
                {
                    // Guid is the identity. Two stream objects with the same Guid count as the
                    // same stream, even when they are different instances.
                    if (item.Guid == stream.Guid)
                    {
                        //replace
                        Melledor.StreamingServer.Comms.WCF.Stream.Copy(item, stream);
                        // The list is re-sorted because the copied values may change where the
                        // entry belongs.
                        bindingList.Sort();
                        SetEncoderColumnsVisibleDependantOnData();
                        SetEncoderConnectionInfo();

                        // Re-runs the quick-find text handling for the encoder list after the
                        // entries have changed.
                        txbQuickFindEncoder_TextChangedTriggerChange();

                        //find the index
                        bindingSourceStreams.Position = bindingSourceStreams.List.IndexOf(stream);

                        // Returning here skips the add below, so the same Guid is not listed twice
                        // through this path.
                        return;
                    }
                }
                
                //it doesnt so add it to the bindingsource
                bindingList.Add(stream);
                // Sorting right after the add puts the new stream in order instead of at the end.
                bindingList.Sort();

                //set whether encoder columns are visible
                SetEncoderColumnsVisibleDependantOnData();
                // Encoder column visibility and connection info are refreshed after the add, so
                // they reflect the list with the new stream in it.
                SetEncoderConnectionInfo();

                // Re-runs the quick-find handling so the search box is reapplied to the list with
                // the new stream.
                txbQuickFindEncoder_TextChangedTriggerChange();

                //find the index
                bindingSourceStreams.Position = bindingSourceStreams.List.IndexOf(stream);
            }
        }

        /// <summary>
        /// Forwards a stream-removed notification.
        /// </summary>
        private void ConfigManager_StreamRemoved(Melledor.StreamingServer.Comms.WCF.Stream stream)
        {
            Internal_ConfigManager_StreamRemoved(stream);
        }

        /// <summary>
        /// Removes the first listed stream whose Guid matches. When nothing matches, the list is
        /// unchanged.
        /// </summary>
        private void Internal_ConfigManager_StreamRemoved(Melledor.StreamingServer.Comms.WCF.Stream stream)
        {
            if (stream == null)
            {
                //stream shouldnt really be null, but this has been know to happen
                return;
            }
            if (this.InvokeRequired)
            {
                //this is not the GUI thread, so
                this.BeginInvoke(
                    new Action(() =>
                    {
                        Internal_ConfigManager_StreamRemoved(stream);
                    }));
                return;
            }


            //otherwise
            SortableBindingList<Melledor.StreamingServer.Comms.WCF.Stream> bindingList = _bindingSourceStreamsSortable;
            if (bindingList != null)
            {
                // A manual index loop is used because the list is changed inside it. The break
                // right after the removal means the loop never continues over shifted indexes.
                int i = 0;
                while (i < bindingList.Count)
                {
                    if (bindingList[i].Guid == stream.Guid)
                    {
                        // The matched list object itself is removed, not the incoming stream,
                        // because the two can be different instances that share a Guid.
                        _bindingSourceStreamsSortable.Remove(bindingList[i]);
                        break;
                    }
                    i++;
                }
            }
            // These refreshes run whether or not a stream was removed, and even when the binding
            // list field is null.
            SetEncoderColumnsVisibleDependantOnData();
            SetEncoderConnectionInfo();

            txbQuickFindEncoder_TextChangedTriggerChange();
        }
        /// <summary>
        /// Forwards a stream-replaced notification with the old and new stream objects.
        /// </summary>
        private void ConfigManager_StreamReplaced(Melledor.StreamingServer.Comms.WCF.Stream oldStream, Melledor.StreamingServer.Comms.WCF.Stream newStream)
        {
            Internal_ConfigManager_StreamReplaced(oldStream, newStream);
        }

        /// <summary>
        /// Removes the entry matching oldStream's Guid, then adds newStream and re-sorts. If either
        /// argument is null, nothing happens and nothing is logged.
        /// </summary>
        private void Internal_ConfigManager_StreamReplaced(Melledor.StreamingServer.Comms.WCF.Stream oldStream, Melledor.StreamingServer.Comms.WCF.Stream newStream)
        {
            if (oldStream == null || newStream == null)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                //this is not the GUI thread, so
                this.BeginInvoke(
                    new Action(() =>
                    {
                        Internal_ConfigManager_StreamReplaced(oldStream, newStream);
                    }));
                return;
            }
            //otherwise
            SortableBindingList<Melledor.StreamingServer.Comms.WCF.Stream> bindingList = _bindingSourceStreamsSortable;
            // Everything, including the selection change, happens only when the binding list
            // exists.
            if (bindingList != null)
            {
                for (int i = 0; i < bindingList.Count; i++)
                {
                    // Only the first match is removed. RemoveAt is followed by a break, so the
                    // shifted indexes are never read.
                    if (bindingList[i].Guid == oldStream.Guid)
                    {
                        bindingList.RemoveAt(i);
                        break;
                    }
                }
                // newStream is added even when no entry matched oldStream, so an unmatched
                // replacement acts like an add. Its own Guid is not checked against the list.
                bindingList.Add(newStream);
                bindingList.Sort();

                //set whether encoder columns are visible
                SetEncoderColumnsVisibleDependantOnData();
                // Refreshes encoder info after the list has its final contents.
                SetEncoderConnectionInfo();

                // Re-runs the quick-find handling so the search box is reapplied after the
                // replacement.
                txbQuickFindEncoder_TextChangedTriggerChange();

                //find the index
                bindingSourceStreams.Position = bindingSourceStreams.List.IndexOf(newStream);
            }
        }

        //users
        private void ConfigManager_UserAdded(Melledor.StreamingServer.Comms.WCF.User newUser)
        {
            // Forwards a user-added notification.
            Internal_ConfigManager_UserAdded(newUser);
        }

        /// <summary>
        /// Users are not listed on this form. The new user is passed on to the users form when one
        /// is open, and dropped otherwise.
        /// </summary>
        private void Internal_ConfigManager_UserAdded(Melledor.StreamingServer.Comms.WCF.User newUser)
        {
            if (newUser == null)
            {
                //user shouldnt really be null, but this has been know to happen
                return;
            }
            if (this.InvokeRequired)
            {
                //this is not the GUI thread, so
                this.BeginInvoke(
                    new Action(() =>
                    {
                        Internal_ConfigManager_UserAdded(newUser);
                    }));
                return;
            }
            // _formUsersLock is held while the field is checked and called, so the field cannot
            // change between the null check and the call among code that takes the same lock.
            lock (_formUsersLock)
            {
                if (_formUsers != null)
                {
                    _formUsers.ConfigManager_UserAdded(newUser);
                }
            }
        }

        /// <summary>
        /// Forwards a user-removed notification.
        /// </summary>
        private void ConfigManager_UserRemoved(Melledor.StreamingServer.Comms.WCF.User user)
        {
            Internal_ConfigManager_UserRemoved(user);
        }

        /// <summary>
        /// Passes the removed user to the open users form, on the GUI thread, under _formUsersLock.
        /// </summary>
        private void Internal_ConfigManager_UserRemoved(Melledor.StreamingServer.Comms.WCF.User user)
        {
            if (user == null)
            {
                //user shouldnt really be null, but this has been know to happen
                return;
            }
            if (this.InvokeRequired)
            {
                //this is not the GUI thread, so
                this.BeginInvoke(
                    new Action(() =>
                    {
                        Internal_ConfigManager_UserRemoved(user);
                    }));
                return;
            }
            lock (_formUsersLock)
            {
                if (_formUsers != null)
                {
                    _formUsers.ConfigManager_UserRemoved(user);
                }
            }
        }

        /// <summary>
        /// Forwards a notification that a user's streams changed.
        /// </summary>
        private void ConfigManager_UserStreamsChanged(Melledor.StreamingServer.Comms.WCF.User user)
        {
            Internal_ConfigManager_UserStreamsChanged(user);
        }

        /// <summary>
        /// Passes the user to the users form's matching handler. Nothing on this form changes.
        /// </summary>
        private void Internal_ConfigManager_UserStreamsChanged(Melledor.StreamingServer.Comms.WCF.User user)
        {
            if (user == null)
            {
                //user shouldnt really be null, but this has been know to happen
                return;
            }
            if (this.InvokeRequired)
            {
                //this is not the GUI thread, so
                this.BeginInvoke(
                    new Action(() =>
                    {
                        Internal_ConfigManager_UserStreamsChanged(user);
                    }));
                return;
            }
            lock (_formUsersLock)
            {
                if (_formUsers != null)
                {
                    _formUsers.ConfigManager_UserStreamsChanged(user);
                }
            }
        }

        /// <summary>
        /// Forwards a notification that a user's dynamic stream changed.
        /// </summary>
        private void ConfigManager_UserDynamicStreamChanged(Melledor.StreamingServer.Comms.WCF.User user)
        {
            Internal_ConfigManager_UserDynamicStreamChanged(user);
        }

        /// <summary>
        /// Same null check, thread move and locked pass to the users form as the other user
        /// handlers.
        /// </summary>
        void Internal_ConfigManager_UserDynamicStreamChanged(Melledor.StreamingServer.Comms.WCF.User user)
        {
            if (user == null)
            {
                //user shouldnt really be null, but this has been know to happen
                return;
            }
            if (this.InvokeRequired)
            {
                //this is not the GUI thread, so
                this.BeginInvoke(
                    new Action(() =>
                    {
                        Internal_ConfigManager_UserDynamicStreamChanged(user);
                    }));
                return;
            }
            lock (_formUsersLock)
            {
                if (_formUsers != null)
                {
                    _formUsers.ConfigManager_UserDynamicStreamChanged(user);
                }
            }
        }

        /// <summary>
        /// Forwards a user-updated notification.
        /// </summary>
        private void ConfigManager_UserUpdated(Melledor.StreamingServer.Comms.WCF.User user)
        {
            Internal_ConfigManager_UserUpdated(user);
        }

        /// <summary>
        /// Passes the updated user to the users form, if one is open, on the GUI thread.
        /// </summary>
        private void Internal_ConfigManager_UserUpdated(Melledor.StreamingServer.Comms.WCF.User user)
        {
            if (user == null)
            {
                //user shouldnt really be null, but this has been know to happen
                return;
            }
            if (this.InvokeRequired)
            {
                //this is not the GUI thread, so
                this.BeginInvoke(
                    new Action(() =>
                    {
                        Internal_ConfigManager_UserUpdated(user);
                    }));
                return;
            }
            lock (_formUsersLock)
            {
                if (_formUsers != null)
                {
                    _formUsers.ConfigManager_UserUpdated(user);
                }
            }
        }

        //clients
        private void PlayerConnectionManager_PlayerConnected(PlayerConnection playerConnection)
        {
            // Forwards a player-connected notification.
            Internal_PlayerConnectionManager_PlayerConnected(playerConnection);
        }

        /// <summary>
        /// Works as an add-or-update for client connections, keyed on Id: copy into an existing
        /// entry, or append. Unlike streams, the client list is not sorted here.
        /// </summary>
        void Internal_PlayerConnectionManager_PlayerConnected(PlayerConnection playerConnection)
        {
            if (playerConnection == null)
            {
                //player connection shouldnt really be null, but this has been know to happen
                return;
            }
            if (this.InvokeRequired)
            {
                //this is not the GUI thread, so
                this.BeginInvoke(
                    new Action(() =>
                    {
                        Internal_PlayerConnectionManager_PlayerConnected(playerConnection);
                    }));
                return;
            }
            //check if it allready exists
            SortableBindingList<PlayerConnection> bindingList = _bindingSourcePlayerItems;
            if (bindingList != null)
            {
                foreach (PlayerConnection item in bindingList)
                {
                    // Id is the identity. A reconnect that carries an Id already listed updates
                    // the existing row instead of adding a second one.
                    if (item.Id == playerConnection.Id)
                    {
                        //replace
                        PlayerConnection.Copy(item, playerConnection);

                        //set the binding list search string 
                        txbQuickFindClient_TextChangedTriggerChange();
                        
                        // Returning here skips the add below. The quick-find handling has already
                        // been re-run just above.
                        return;
                    }
                }

                //it doesnt so add it to the bindingsource
                bindingList.Add(playerConnection);
            }

            //set the binding list search string 
            txbQuickFindClient_TextChangedTriggerChange();
        }

        /// <summary>
        /// Forwards a player-disconnected notification.
        /// </summary>
        private void PlayerConnectionManager_PlayerDisconnected(PlayerConnection playerConnection)
        {
            Internal_PlayerConnectionManager_PlayerDisconnected(playerConnection);
        }

        /// <summary>
        /// Removes the first client entry with a matching Id. The quick-find handling is re-run on
        /// every path, whether or not an entry was found.
        /// </summary>
        void Internal_PlayerConnectionManager_PlayerDisconnected(PlayerConnection playerConnection)
        {
            if (playerConnection == null)
            {
                //player connection shouldnt really be null, but this has been know to happen
                return;
            }
            if (this.InvokeRequired)
            {
                //this is not the GUI thread, so
                this.BeginInvoke(
                    new Action(() =>
                    {
                        Internal_PlayerConnectionManager_PlayerDisconnected(playerConnection);
                    }));
                return;
            }
            
            //otherwise
            SortableBindingList<PlayerConnection> bindingList = _bindingSourcePlayerItems;
            if (bindingList != null)
            {
                // The return straight after RemoveAt ends the loop before any shifted index is
                // read.
                for (int i = 0; i < bindingList.Count; i++)
                {
                    if (playerConnection.Id == bindingList[i].Id)
                    {
                        bindingList.RemoveAt(i);
                        //set the binding list search string 
                        txbQuickFindClient_TextChangedTriggerChange();

                        return;
                    }
                }
            }


            //set the binding list search string 
            txbQuickFindClient_TextChangedTriggerChange();
        }

        /// <summary>
        /// Forwards a player status-change notification.
        /// </summary>
        private void PlayerConnectionManager_PlayerStatusChange(PlayerConnection playerConnection)
        {
            Internal_PlayerConnectionManager_PlayerStatusChange(playerConnection);
        }

        /// <summary>
        /// Unlike the connected handler, this puts the incoming object into the matching slot
        /// instead of copying its values into the listed one. A status change for an Id that is not
        /// listed adds nothing.
        /// </summary>
        private void Internal_PlayerConnectionManager_PlayerStatusChange(PlayerConnection playerConnection)
        {
            if (playerConnection == null)
            {
                //player connection shouldnt really be null, but this has been know to happen
                return;
            }
            if (this.InvokeRequired)
            {
                //this is not the GUI thread, so
                this.BeginInvoke(
                    new Action(() =>
                    {
                        Internal_PlayerConnectionManager_PlayerStatusChange(playerConnection);
                    }));
                return;
            }

            //otherwise
            SortableBindingList<PlayerConnection> bindingList = _bindingSourcePlayerItems;
            if (bindingList != null)
            {
                for (int i = 0; i < bindingList.Count; i++)
                {
                    if (playerConnection.Id == bindingList[i].Id)
                    {
                        // Assigning through the indexer swaps the element at that position, so the
                        // grid row is then bound to the new object.
                        bindingList[i] = playerConnection;

                        //set the binding list search string 
                        txbQuickFindClient_TextChangedTriggerChange();
                        return;
                    }
                }
            }

            //set the binding list search string 
            txbQuickFindClient_TextChangedTriggerChange();
        }

        /// <summary>
        /// Forwards a notification that a user's dynamic stream was added.
        /// </summary>
        private void ConfigManager_UserDynamicStreamAdded(User user)
        {
            Internal_ConfigManager_UserDynamicStreamAdded(user);
        }

        /// <summary>
        /// Passes the user to the users form, if one is open, under _formUsersLock on the GUI
        /// thread.
        /// </summary>
        void Internal_ConfigManager_UserDynamicStreamAdded(User user)
        {
            if (user == null)
            {
                //user shouldnt really be null, but this has been know to happen
                return;
            }
            if (this.InvokeRequired)
            {
                //this is not the GUI thread, so
                this.BeginInvoke(
                    new Action(() =>
                    {
                        Internal_ConfigManager_UserDynamicStreamAdded(user);
                    }));
                return;
            }
            lock (_formUsersLock)
            {
                if (_formUsers != null)
                {
                    _formUsers.ConfigManager_UserDynamicStreamAdded(user);
                }
            }
        }

        /// <summary>
        /// Forwards a notification that a user's dynamic stream was removed.
        /// </summary>
        private void ConfigManager_UserDynamicStreamRemoved(User user)
        {
            Internal_ConfigManager_UserDynamicStreamRemoved(user);
        }

        /// <summary>
        /// Passes the user to the users form's matching handler, under _formUsersLock on the GUI
        /// thread.
        /// </summary>
        void Internal_ConfigManager_UserDynamicStreamRemoved(User user)
        {
            if (user == null)
            {
                //user shouldnt really be null, but this has been know to happen
                return;
            }
            if (this.InvokeRequired)
            {
                //this is not the GUI thread, so
                this.BeginInvoke(
                    new Action(() =>
                    {
                        Internal_ConfigManager_UserDynamicStreamRemoved(user);
                    }));
                return;
            }
            lock (_formUsersLock)
            {
                if (_formUsers != null)
                {
                    _formUsers.ConfigManager_UserDynamicStreamRemoved(user);
                }
            }
        }

        /// <summary>
        /// Forwards a new client count for one stream.
        /// </summary>
        private void StreamClientsChanged(Melledor.StreamingServer.Comms.WCF.Stream stream, int clients)
        {
            Internal_StreamClientsChanged(stream, clients);
        }

        /// <summary>
        /// Sets the Connections count on the listed stream with the same Guid, then repaints the
        /// grid. Only the first match is changed.
        /// </summary>
        private void Internal_StreamClientsChanged(Melledor.StreamingServer.Comms.WCF.Stream stream, int clients)
        {
            if (stream == null)
            {
                //stream shouldnt really be null, but this has been know to happen
                return;
            }
            if (this.InvokeRequired)
            {
                //this is not the GUI thread, so
                this.BeginInvoke(
                    new Action(() =>
                    {
                        Internal_StreamClientsChanged(stream, clients);
                    }));
                return;
            }
            //otherwise
            foreach (Melledor.StreamingServer.Comms.WCF.Stream item in _bindingSourceStreamsSortable)
            {
                if (item.Guid == stream.Guid)
                {
                    item.Connections = clients;
                    // Refresh repaints the whole streams grid so the new count is drawn.
                    dataGridViewStreams.Refresh();
                    break;
                }
            }
        }

        #region LUI wcf connection checker
        /// <summary>
        /// Rebuilds the list of connected admin tools from the service's snapshot and updates the
        /// link text with the count. It posts itself back through Del_WcfClientsChanged when called
        /// off the GUI thread.
        /// </summary>
        private void WcfClientsChanged(List<string> connections)
        {
            //iterate the rows 
            if (this.InvokeRequired)
            {
                BeginInvoke(new Del_WcfClientsChanged(WcfClientsChanged), new object[] { connections });
                return;
            }

            //Show the link namespace name
            if (!linkConnectedAdminTools.Visible)
            {
                linkConnectedAdminTools.Visible = true;
            }

            // Clearing first means the list holds only the latest snapshot, never entries from
            // earlier calls.
            _wcfConnections.Clear();

            foreach (string connection in connections)
            {
                // Each entry is split on '|'. The first field is the address and the second is the
                // user, and any further fields are ignored. For example, "A|B" gives IPAddress "A"
                // and User "B".
                string[] conData = connection.Split(new char[] { '|' });

                //Add to the server list
                if (conData.Length > 0)
                {
                    WCFClientConnection wcfClient = new WCFClientConnection();

                    if (conData.Length > 0)
                    {
                        wcfClient.IPAddress = conData[0];
                    }
                    if (conData.Length > 1)
                    {
                        wcfClient.User = conData[1];
                    }

                    _wcfConnections.Add(wcfClient);

                    // The clients form is refreshed once per entry, inside the loop. With an empty
                    // snapshot it is not refreshed at all, although the count still drops to zero.
                    lock (_formVSSClientsLock)
                    {
                        if (_formVSSClients != null)
                        {
                            _formVSSClients.RefreshConnectedClientsList();
                        }
                    }
                }

            }

            //Set display text
            linkConnectedAdminTools.Text = string.Format("Connected VSSAdmins: {0}", this._wcfConnections.Count);

        }
        #endregion LUI wcf connection checker

        #region IServerReplicationManipulation implementation
        /// <summary>
        /// Forwards a replication update notification.
        /// </summary>
        private void ReplicationUpdate()
        {
            Internal_ReplicationUpdate();
        }

        /// <summary>
        /// Reloads the initial information from the service on the GUI thread, then tells the
        /// client licences form, if one is open, to update itself.
        /// </summary>
        private void Internal_ReplicationUpdate()
        {
            if (this.InvokeRequired)
            {
                //this is not the GUI thread, so
                this.BeginInvoke(
                    new Action(() =>
                    {
                        Internal_ReplicationUpdate();
                    }));
                return;
            }


            GetInitialInformationFromServiceViaWCF();

            // The licences form is notified only after the reload call returns.
            lock (_formClientLicencesLock)
            {
                if (_formClientLicences != null)
                {
                    _formClientLicences.ReplicationUpdate();
                }
            }
        }

        /// <summary>
        /// Forwards a notification that the core streaming server started.
        /// </summary>
        private void CoreStreamingServerStart()
        {
            Internal_CoreStreamingServerStart();
        }

        /// <summary>
        /// Reconnects to the service from the GUI thread. The callback thread only queues the work.
        /// </summary>
        private void Internal_CoreStreamingServerStart()
        {
            if (this.InvokeRequired)
            {
                //this is not the GUI thread, so
                this.BeginInvoke(
                    new Action(() =>
                    {
                        Internal_CoreStreamingServerStart();
                    }));
                return;
            }

            ReconnectToService();
        }
        #endregion

        #region IMainForm implementation

        /// <summary>
        /// Forwards a client licences changed notification.
        /// </summary>
        private void ClientLicencesChanged()
        {
            Internal_ClientLicencesChanged();
        }

        /// <summary>
        /// Passes the change to the open client licences form, under _formClientLicencesLock on the
        /// GUI thread.
        /// </summary>
        void Internal_ClientLicencesChanged()
        {
            if (this.InvokeRequired)
            {
                //this is not the GUI thread, so
                this.BeginInvoke(
                    new Action(() =>
                    {
                        Internal_ClientLicencesChanged();
                    }));
                return;
            }

            lock (_formClientLicencesLock)
            {
                if (_formClientLicences != null)
                {
                    _formClientLicences.ClientsChanged();
                }
            }
        }

        #endregion

        #region GUI events

        // Prepare the grid for the decryption image.
        private void dataGridViewStreams_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells have a negative row or column index and are left unformatted.
            if ((e.ColumnIndex >= 0) && (e.RowIndex >= 0))
            {
                // Replaces the StreamState value with a coloured image. Disabled and Recovery both
                // show grey, and any other state shows no image.
                if (dataGridViewStreams.Columns[e.ColumnIndex] == ColumnStatus)
                {
                    if (e.Value is StreamState)
                    {
                        switch ((StreamState)e.Value)
                        {
                            case StreamState.Dead:
                                e.Value = Properties.Resources.red;
                                break;
                            case StreamState.Disabled:
                                e.Value = Properties.Resources.grey;
                                break;
                            case StreamState.Live:
                                e.Value = Properties.Resources.green;
                                break;
                            case StreamState.Recovery:
                                e.Value = Properties.Resources.grey;
                                break;
                            case StreamState.Stuttering:
                                e.Value = Properties.Resources.orange;
                                break;
                            default:
                                e.Value = null;
                                break;
                        }
                    }
                }
                else if (dataGridViewStreams.Columns[e.ColumnIndex] == LUI_Licenced)
                {
                    // A licensed stream on a server at or above LUI_WITH_REVOKE_VERSION shows a
                    // tick once the licence has been sent and an orange tick before that, while
                    // older servers always show a plain tick. An unlicensed stream shows a red
                    // tick if revoked, otherwise blank.
                    if (e.Value is Boolean)
                    {
                        Melledor.StreamingServer.Comms.WCF.Stream str = dataGridViewStreams.Rows[e.RowIndex].DataBoundItem as Melledor.StreamingServer.Comms.WCF.Stream;

                        if ((bool)e.Value == true)
                        {
                            if (_serverVersion >= LUI_WITH_REVOKE_VERSION)
                            {
                                if (str != null && str.Lui_LicenceHasBeenSentTurnedOn)
                                {
                                    e.Value = Properties.Resources.tick;
                                }
                                else
                                {
                                    e.Value = Properties.Resources.tick_orange;
                                }
                            }
                            else
                            {
                                e.Value = Properties.Resources.tick;
                            }
                        }
                        else
                        {
                            if (str != null && str.LUI_LicenceRevoked)
                            {
                                e.Value = Properties.Resources.tick_red;
                            }
                            else
                            {
                                e.Value = Properties.Resources.blank;
                            }
                        }
                    }
                    else
                    {
                        e.Value = null;
                    }
                }
                else if (dataGridViewStreams.Columns[e.ColumnIndex] == IsPool)
                {
                    if (e.Value is Boolean)
                    {
                        e.Value = (bool)e.Value == true ? Properties.Resources.tick : Properties.Resources.blank;
                    }
                    else
                    {
                        e.Value = null;
                    }
                }
                else if (dataGridViewStreams.Columns[e.ColumnIndex] == ColumnRecording)
                {
                    Melledor.StreamingServer.Comms.WCF.Stream stream = dataGridViewStreams.Rows[e.RowIndex].DataBoundItem as Melledor.StreamingServer.Comms.WCF.Stream;

                    if (stream != null)
                    {
                        // The cell value is not replaced here. Instead the record button cell's
                        // Record flag is set from the bound stream, so the button shows the
                        // current recording state.
                        DataGridViewRecordButtonCell recordButtonCell = dataGridViewStreams.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewRecordButtonCell;
                        if (recordButtonCell != null)
                        {
                            recordButtonCell.Record = stream.Recording;
                        }
                    }
                }
                else if (dataGridViewStreams.Columns[e.ColumnIndex] == ColumnEncoderEncryption)
                {
                    string val = e.Value as string;

                    // Only the exact, case-sensitive string "SSL" shows a tick. Null or any other
                    // text shows blank.
                    e.Value = val != null && val == "SSL" ? Properties.Resources.tick: Properties.Resources.blank;
                }
            }
        }

        /// <summary>
        /// Colours whole rows by streaming state and turns the encryption text into an image.
        /// </summary>
        private void dataGridViewConnectedClients_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                PlayerConnection pc = dataGridViewConnectedClients.Rows[e.RowIndex].DataBoundItem as PlayerConnection;
                //check whether clients are streaming
                if (e.ColumnIndex == 0)
                {
                    if (pc != null && pc.IsStreaming)
                    {
                        // Streaming rows get dark green text on light grey. A new style object is
                        // built each time, so a row switches back to black on white as soon as it
                        // stops streaming.
                        dataGridViewConnectedClients.Rows[e.RowIndex].DefaultCellStyle = new DataGridViewCellStyle() { ForeColor = Color.DarkGreen, BackColor = Color.FromArgb(235, 235, 235), SelectionForeColor = Color.FromArgb(34, 238, 76) };
                    }
                    else
                    {
                        dataGridViewConnectedClients.Rows[e.RowIndex].DefaultCellStyle = new DataGridViewCellStyle() { ForeColor = Color.Black, BackColor = Color.White, SelectionForeColor = Color.White };
                    }
                }
                else if (dataGridViewConnectedClients.Columns[e.ColumnIndex] == ColumnEncryption)
                {
                    // The same exact "SSL" match as the streams grid decides between the tick and
                    // blank images.
                    e.Value = pc.CipherText == "SSL" ? Properties.Resources.tick : Properties.Resources.blank;
                }
            }
        }


        /// <summary>
        /// Makes a right-click select the row under the mouse before the context menu opens.
        /// </summary>
        private void dataGridViewStreams_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (sender is DataGridView &&
                e.ColumnIndex >= 0 && e.RowIndex >= 0 &&
                e.Button == MouseButtons.Right)
            {
                (sender as DataGridView).CurrentCell = (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex];
                // CurrentCell is set first so that bindingSourceStreams.Current has moved to the
                // clicked row. The stream read here is the one the context menu's delete acts on.
                _contextStreamConnection = bindingSourceStreams.Current as Melledor.StreamingServer.Comms.WCF.Stream;
            }
        }

        /// <summary>
        /// Does the same right-click selection for the clients grid and keeps the clicked
        /// connection in _contextPlayerConnection.
        /// </summary>
        private void dataGridViewConnectedClients_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (sender is DataGridView &&
                e.ColumnIndex >= 0 && e.RowIndex >= 0 &&
                e.Button == MouseButtons.Right)
            {
                (sender as DataGridView).CurrentCell = (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex];
                _contextPlayerConnection = bindingSourceConnectedClients.Current as PlayerConnection;
            }
        }

        /// <summary>
        /// A click on a record button asks the server to start or stop recording that stream; the
        /// row follows the server's callback.
        /// </summary>
        private void dataGridViewStreams_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || dataGridViewStreams.Columns[e.ColumnIndex] != ColumnRecording)
                return;

            Melledor.StreamingServer.Comms.WCF.Stream stream = dataGridViewStreams.Rows[e.RowIndex].DataBoundItem as Melledor.StreamingServer.Comms.WCF.Stream;
            if (stream == null || _wcfServiceClient == null)
                return;

            // The request is built on the GUI thread with the flipped Recording value as of the
            // click, paired with the stream's Guid.
            List<object> request = new List<object>() { stream.Guid, !stream.Recording };
            // The service call runs on a new thread, so a slow or hung call does not freeze the
            // form.
            System.Threading.Thread recordingThread = new System.Threading.Thread(() =>
            {
                try
                {
                    // The request list is serialized with the local zip setting and sent as the
                    // StreamRecordingSet generic command over the configured transport.
                    _wcfServiceClient.GenericCall(new WCFCommsMessage((int)GenericCallCommands.StreamRecordingSet, WCFCommsMessage.csMessageVersion, WCFCommsHelper.ObjectToByteArray(request, Program.LocalSettings.ZipTransportPayloadData), Program.LocalSettings.ClientTransport));
                }
                catch (Exception)
                { }
            });
            recordingThread.Start();
        }

        private void dataGridViewStreams_KeyDown(object sender, KeyEventArgs e)
        {
            // Only letter and digit keys start a jump-to-row search. For those keys the Keys value
            // equals the upper-case character code, so casting KeyCode to char gives the typed
            // letter or digit. Any other key, the numpad and function keys past Z among them, returns
            // here and keeps its normal grid behaviour.
            if(e.KeyCode > Keys.Z || !Char.IsLetterOrDigit((Char)e.KeyCode))
                return;

            // Without a current cell, the grid has no column to decide whether to match Guid or
            // Name.
            if (dataGridViewStreams.CurrentCell == null) return;

            SortableBindingList<Melledor.StreamingServer.Comms.WCF.Stream> blist = bindingSourceStreams.List as SortableBindingList<Melledor.StreamingServer.Comms.WCF.Stream>;

            if (blist == null) return;

            // Searches cyclically from the row after the current one. Repeated presses of one
            // letter step through every matching row in turn.
            int found = -1;

            //try to find starting at current position to end
            int stopIndex = bindingSourceStreams.Position + 1;
            for (int i = stopIndex; i < blist.Count; i++)
            {
                // In the stream id column the Guid text is matched; in any other column the Name
                // is matched, ignoring case. For example, with Alpha, Apex and Beta and Alpha
                // current, pressing A moves to Apex.
                if ((dataGridViewStreams.Columns[dataGridViewStreams.CurrentCell.ColumnIndex] == ColumnStreamId ? blist[i].Guid : blist[i].Name).StartsWith(((char)e.KeyCode).ToString(), StringComparison.InvariantCultureIgnoreCase))
                {
                    found = i;
                    break;
                }
            }

            //try to find starting at beginning to stop
            if (found < 0)
            {
                // The wrap-around runs from 0 up to and including the current row. Pressing A
                // again on Apex in the example finds nothing after it and returns to Alpha.
                for (int i = 0; i < stopIndex; i++)
                {
                    if ((dataGridViewStreams.Columns[dataGridViewStreams.CurrentCell.ColumnIndex] == ColumnStreamId ? blist[i].Guid : blist[i].Name).StartsWith(((char)e.KeyCode).ToString(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        found = i;
                        break;
                    }
                }
            }
            
            // If no row starts with the letter, found stays -1 and the selection does not move.
            if (found > -1 && found < bindingSourceStreams.List.Count)
            {
                bindingSourceStreams.Position = found;
            }
        }

        #region Context menus
        /// <summary>
        /// Enables the stream actions only when a stream is current, and hides the disconnect item
        /// and both separators when none is.
        /// </summary>
        private void contextMenuStreams_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Melledor.StreamingServer.Comms.WCF.Stream selectedStream = bindingSourceStreams.Current as Melledor.StreamingServer.Comms.WCF.Stream;
            // These use bindingSourceStreams.Current, which the right-click handler has already
            // moved to the clicked row.
            editStreamToolStripMenuItem.Enabled = selectedStream != null;
            deleteStreamToolStripMenuItem.Enabled = selectedStream != null;
            editUsersStripMenuItem.Enabled = selectedStream != null;
            disconnectToolStripMenuItem.Enabled = selectedStream != null;
            toolStripSeparator1.Visible = contextMenuStreamsSep1.Visible = disconnectToolStripMenuItem.Visible = selectedStream != null;
        }

        private void editUsersStripMenuItem_Click(object sender, EventArgs e)
        {
            // The Users button is enabled only for a licensed server, so the menu item follows it.
            if (toolStripButtonUsers.Enabled)
                toolStripButtonUsers_Click(sender, e);
        }

        private void deleteStreamToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Deletes the stream that was stored by the last right-click on a grid cell, not
            // necessarily the one selected now.
            DeleteStream(_contextStreamConnection);
        }
        #endregion Context menus

        #region Toolstrip
        private void toolStripButtonOptions_Click(object sender, EventArgs e)
        {
            // The using block disposes the options form before the refresh calls below run.
            using (FormOptions frm = new FormOptions(Program.LocalSettings))
            {
                // A cancelled dialog returns without reapplying anything. Only OK leads to the
                // refreshes.
                if (frm.ShowDialog(this) != DialogResult.OK)
                    return;
            }

            // After the options are accepted, the replication display and the recording-licence
            // parts of the UI are refreshed.
            ThreadedReplicationGuiSet();
            UpdateUIBasedOnRecordingLicence();
        }

        private void toolStripButtonDeleteStream_Click(object sender, EventArgs e)
        {
            // The toolbar button deletes the stream held in _selectedStreamForSort, a different
            // field from the one the context menu uses.
            DeleteStream(_selectedStreamForSort);
        }
        #endregion Toolstrip

        #endregion
    }
}
