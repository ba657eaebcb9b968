/*
 * Declares operations on a chosen server: replication targets, zip backup and restore, client
 * licences, live streams and users. Most methods take the selected ServerData as their first
 * argument, while IsReplicationActive and UpdateManualServersConfigurationFileAndServersDataSource
 * do not. Most changing operations return a bool and report individual failures through an out
 * list of strings.
 */
using Melledor.StreamingServer.Comms.WCF;
using System.Collections.Generic;

namespace StreamingServerServiceConfigurationToolWCF
{
    public interface IServerReplicationManipulation
    {    
        bool IsReplicationActive();
        void UpdateManualServersConfigurationFileAndServersDataSource(List<ServerData> manualServerData);
        bool AddReplicationToServer(ServerData selected, ServerToReplicate newServerToAdd);
        bool RemoveReplicationToServer(ServerData selected, ServerToReplicate serverToRemove);
        /// <summary>
        /// Works against a whole list of replication targets at once; the bool and the
        /// failedUpdates list let a partial failure be reported alongside the overall result.
        /// </summary>
        bool SyncReplicationServers(ServerData selectedServerData, List<ServerToReplicate> servers, out List<string> failedUpdates);
        /// <summary>
        /// Returns the comparison result as a bool, plus a single errorMessage string rather than a
        /// list, unlike the update methods.
        /// </summary>
        bool IsReplicationConfigurationDataTheSame(ServerData selectedServerData, ServerToReplicate selected, out string errorMessage);
        bool PushReplicationConfigurationData(ServerData selectedServerData, ServerToReplicate selected);

        /// <summary>
        /// Backups come back as byte arrays and restore accepts a byte array, so archive contents
        /// travel in memory rather than as file paths.
        /// </summary>
        byte[] BackupServerAsZip(ServerData selected);
        byte[] BackupServerLogsAsZip(ServerData selected);
        bool RestoreServerWithZip(ServerData selected, byte[] zipData);

        bool AddAndSaveClientLicence(ServerData selected, ClientLicence clientLicence, out List<string> failedUpdates);
        bool UpdateAndSaveClientLicence(ServerData selected, ClientLicence clientLicence, out List<string> failedUpdates);
        bool DeleteAndSaveClientLicence(ServerData selected, ClientLicence clientLicence, out List<string> failedUpdates);

        bool CreateV264LiveStream(ServerData selected, Stream stream, out List<string> failedUpdates);
        bool UpdateV264LiveStream(ServerData selected, string guid, Stream stream, out List<string> failedUpdates);
        bool RemoveStream(ServerData selected, string guid, out List<string> failedUpdates);

        /// <summary>
        /// User rights are passed as separate bool flags in a fixed positional order; UpdateUser
        /// repeats that order but takes a guid and omits streams, which are changed through
        /// UpdateUserStreams.
        /// </summary>
        bool CreateUser(ServerData selectedServer, string userName, string password, List<string> streams, string dynamicStream, // guid
                        bool ptz, bool profile, bool input, bool allowFileAccess, bool allowEventAccess, bool allowFileDelete, bool allowEventDelete,
                        bool allowAlarmOutput, bool allowAudioOutput, bool allowUserConfiguration, bool allowAdmin, bool allowRecordControl, bool allowLocalRecord, bool allowLocalSnapshot, bool allowEncryptionServices, bool allowRemoteServices,
                        string mobileApplictionConfigXml, bool isSuperUser, bool allowVB1xViewer, bool allowWebViewer, bool allowWebAdvancedViewer, out List<string> failedUpdates);        
        bool UpdateUser(ServerData selectedServer, string guid, string userName, string password, bool ptz, bool profile, bool input, bool allowFileAccess, bool allowEventAccess, bool allowFileDelete, bool allowEventDelete,
                        bool allowAlarmOutput, bool allowAudioOutput, bool allowUserConfiguration, bool allowAdmin, bool allowRecordControl, bool allowLocalRecord, bool allowLocalSnapshot, bool allowEncryptionServices, bool allowRemoteServices,
                        string mobileApplictionConfigXml, bool isSuperUser, bool allowVB1xViewer, bool allowWebViewer, bool allowWebAdvancedViewer, out List<string> failedUpdates);
        /// <summary>
        /// Only this user method carries a save flag, and Save is declared on its own, so changing
        /// streams and persisting them can be separate calls.
        /// </summary>
        bool UpdateUserStreams(ServerData selectedServer, string guid, List<string> streams, bool save, out List<string> failedUpdates);
        bool RemoveUserDynamicStream(ServerData selectedServer, string guid, out List<string> failedUpdates);
        bool SetUserDynamicStreamByGuid(ServerData selectedServer, string guid, string streamGuid, out List<string> failedUpdates);
        bool RemoveUser(ServerData selectedServer, string guid, out List<string> failedUpdates);
        bool Save(ServerData selectedServer, out List<string> failedUpdates);
        
        void RefreshServerReplication(ServerData selectedServerData); // this is used after making server changes

    }
}
