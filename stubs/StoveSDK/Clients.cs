// Stand-in for the Stove PC SDK (StoveSDKforUnity.Desktop.Client): ownership, member, session and cloud-file clients.
// Nothing connects: Initialize fails, every ownership read answers with no entries, every other request answers with an error.
using StoveSDKforUnity.Desktop.Common;
using StoveSDKforUnity.Desktop.DataTransferObject;
using StoveSDKforUnity.Desktop.DataTransferObject.ClientResult;

namespace StoveSDKforUnity.Desktop.Client
{
    internal static class Refusal
    {
        internal static ErrorResult Error(string client, string function, int callId)
        {
            return new ErrorResult
            {
                CallId = callId,
                Code = -1,
                Message = "Stove client not available: the SDK is not initialized",
                FunctionName = function,
                Tag = client
            };
        }
    }

    // What every client has: its own callback queue, an Initialize that fails, the error callback and the callback pump.
    public abstract class Client<T>
    {
        private protected static readonly CallbackQueue Queue = new CallbackQueue();

        public static bool Initialize()
        {
            return false;
        }

        public static void Uninitialize()
        {
            Queue.Clear();
        }

        public static bool RegisterCallbackForError(Callback<ErrorResult>.DispatchDelegate dispatch, out Callback<ErrorResult> callback)
        {
            return Queue.Register(dispatch, out callback);
        }

        public static void RunCallback()
        {
            Queue.Run();
        }
    }

    public sealed class OwnershipClient : Client<OwnershipClient>
    {
        public static bool RegisterCallbackForRead(Callback<OwnershipReadResult<OwnershipInfo[]>>.DispatchDelegate dispatch, out Callback<OwnershipReadResult<OwnershipInfo[]>> callback)
        {
            return Queue.Register(dispatch, out callback);
        }

        public static bool RegisterCallbackForReadBelonging(Callback<OwnershipReadBelongingResult<OwnershipInfo[]>>.DispatchDelegate dispatch, out Callback<OwnershipReadBelongingResult<OwnershipInfo[]>> callback)
        {
            return Queue.Register(dispatch, out callback);
        }

        /// <summary>No ownership is ever found: the answer holds no entries.</summary>
        public static void Read(string serviceIds, int callId = 0)
        {
            // serviceIds is ignored: every call gets the same empty array whatever services are
            // asked for, and ReadAsync posts the same answer as Read.
            Queue.Post(new OwnershipReadResult<OwnershipInfo[]> { CallId = callId, Info = new OwnershipInfo[0] });
        }

        public static void ReadAsync(string serviceIds, int callId = 0)
        {
            Read(serviceIds, callId);
        }

        public static void ReadBelonging(string serviceId, int callId = 0)
        {
            Queue.Post(new OwnershipReadBelongingResult<OwnershipInfo[]> { CallId = callId, Info = new OwnershipInfo[0] });
        }

        public static void ReadBelongingAsync(string serviceId, int callId = 0)
        {
            ReadBelonging(serviceId, callId);
        }
    }

    public sealed class MemberClient : Client<MemberClient>
    {
        public static bool RegisterCallbackForRead(Callback<MemberReadResult>.DispatchDelegate dispatch, out Callback<MemberReadResult> callback)
        {
            return Queue.Register(dispatch, out callback);
        }

        public static void Read(int callId = 0)
        {
            Queue.Post(Refusal.Error("MemberClient", "Read", callId));
        }

        public static void ReadAsync(int callId = 0)
        {
            Queue.Post(Refusal.Error("MemberClient", "ReadAsync", callId));
        }
    }

    public sealed class SessionClient : Client<SessionClient>
    {
        public static bool Initialize(string domain)
        {
            return false;
        }

        public static bool RegisterCallbackForConnect(Callback<SessionConnectResult>.DispatchDelegate dispatch, out Callback<SessionConnectResult> callback)
        {
            return Queue.Register(dispatch, out callback);
        }

        public static bool RegisterCallbackForDisconnect(Callback<SessionDisconnectResult>.DispatchDelegate dispatch, out Callback<SessionDisconnectResult> callback)
        {
            return Queue.Register(dispatch, out callback);
        }

        public static bool RegisterCallbackForLogin(Callback<SessionLoginResult>.DispatchDelegate dispatch, out Callback<SessionLoginResult> callback)
        {
            return Queue.Register(dispatch, out callback);
        }

        public static bool RegisterCallbackForLogout(Callback<SessionLogoutResult>.DispatchDelegate dispatch, out Callback<SessionLogoutResult> callback)
        {
            return Queue.Register(dispatch, out callback);
        }

        public static bool RegisterCallbackForSystemMessage(Callback<SessionSystemMessageResult>.DispatchDelegate dispatch, out Callback<SessionSystemMessageResult> callback)
        {
            return Queue.Register(dispatch, out callback);
        }

        public static void ConnectAsync(string host, int callId = 0)
        {
            // host is ignored, so the call is refused without any connection attempt.
            Queue.Post(Refusal.Error("SessionClient", "ConnectAsync", callId));
        }

        public static void DisconnectAsync(int callId = 0)
        {
            Queue.Post(Refusal.Error("SessionClient", "DisconnectAsync", callId));
        }

        public static void LogoutAsync(int callId = 0)
        {
            Queue.Post(Refusal.Error("SessionClient", "LogoutAsync", callId));
        }

        public static ConnectionState GetConnectionState()
        {
            return ConnectionState.Disconnected;
        }
    }

    public sealed class CloudFileClient : Client<CloudFileClient>
    {
        public static bool RegisterCallbackForBulkCreate(Callback<CloudFileBulkCreateResult>.DispatchDelegate dispatch, out Callback<CloudFileBulkCreateResult> callback)
        {
            return Queue.Register(dispatch, out callback);
        }

        public static bool RegisterCallbackForRead(Callback<CloudFileReadResult<CloudFileInfo>>.DispatchDelegate dispatch, out Callback<CloudFileReadResult<CloudFileInfo>> callback)
        {
            return Queue.Register(dispatch, out callback);
        }

        public static bool RegisterCallbackForRead(Callback<CloudFileReadResult<CloudFileInfo[]>>.DispatchDelegate dispatch, out Callback<CloudFileReadResult<CloudFileInfo[]>> callback)
        {
            return Queue.Register(dispatch, out callback);
        }

        public static bool RegisterCallbackForDelete(Callback<CloudFileDeleteResult>.DispatchDelegate dispatch, out Callback<CloudFileDeleteResult> callback)
        {
            return Queue.Register(dispatch, out callback);
        }

        public static bool RegisterCallbackForDownload(Callback<CloudFileDownloadResult>.DispatchDelegate dispatch, out Callback<CloudFileDownloadResult> callback)
        {
            return Queue.Register(dispatch, out callback);
        }

        public static void BulkCreate(CloudFileBulk bulk, int callId = 0)
        {
            Queue.Post(Refusal.Error("CloudFileClient", "BulkCreate", callId));
        }

        public static void BulkCreateAsync(CloudFileBulk bulk, int callId = 0)
        {
            Queue.Post(Refusal.Error("CloudFileClient", "BulkCreateAsync", callId));
        }

        public static void Read(string serviceType, string serviceId, string userType, string userId, string fileId, string partialFields, int callId = 0)
        {
            Queue.Post(Refusal.Error("CloudFileClient", "Read", callId));
        }

        public static void ReadAsync(string serviceType, string serviceId, string userType, string userId, string fileId, string partialFields, int callId = 0)
        {
            Queue.Post(Refusal.Error("CloudFileClient", "ReadAsync", callId));
        }

        public static void Read(string serviceType, string serviceId, string userType, string userId, int pageSize, string lastCreatedDate, string category, string sortOrder, string partialFields, int callId = 0)
        {
            Queue.Post(Refusal.Error("CloudFileClient", "Read", callId));
        }

        public static void ReadAsync(string serviceType, string serviceId, string userType, string userId, int pageSize, string lastCreatedDate, string category, string sortOrder, string partialFields, int callId = 0)
        {
            Queue.Post(Refusal.Error("CloudFileClient", "ReadAsync", callId));
        }

        public static void Delete(string serviceType, string serviceId, string userType, string userId, string fileId, int callId = 0)
        {
            Queue.Post(Refusal.Error("CloudFileClient", "Delete", callId));
        }

        public static void DeleteAsync(string serviceType, string serviceId, string userType, string userId, string fileId, int callId = 0)
        {
            Queue.Post(Refusal.Error("CloudFileClient", "DeleteAsync", callId));
        }

        public static void Download(string serviceType, string serviceId, string userType, string userId, string fileId, string fileFullPath, string fileCheckSum, int callId = 0)
        {
            Queue.Post(Refusal.Error("CloudFileClient", "Download", callId));
        }

        public static void DownloadAsync(string serviceType, string serviceId, string userType, string userId, string fileId, string fileFullPath, string fileCheckSum, int callId = 0)
        {
            Queue.Post(Refusal.Error("CloudFileClient", "DownloadAsync", callId));
        }
    }
}
