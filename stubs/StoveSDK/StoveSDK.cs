// Stand-in for the Stove PC SDK (StoveSDKforUnity.Desktop.StoveSDK): the SDK entry point. There is no licence server: initialisation never connects.
using StoveSDKforUnity.Desktop.Common;

namespace StoveSDKforUnity.Desktop
{
    public static class StoveSDK
    {
        internal static readonly CallbackQueue Queue = new CallbackQueue();

        /// <summary>Always refused: the status stays NotInitialized and the error handlers are told why.</summary>
        public static void InitializeAsync(string appKey, string appSecret)
        {
            Queue.Post(new ErrorResult
            {
                Code = -1,
                Message = "Stove client not available: the SDK cannot connect",
                FunctionName = "InitializeAsync",
                Tag = "StoveSDK"
            });
        }

        public static bool RegisterCallbackForError(Callback<ErrorResult>.DispatchDelegate dispatch, out Callback<ErrorResult> callback)
        {
            return Queue.Register(dispatch, out callback);
        }

        public static bool RegisterCallbackForStatusChange(Callback<StatusChangeResult>.DispatchDelegate dispatch, out Callback<StatusChangeResult> callback)
        {
            return Queue.Register(dispatch, out callback);
        }

        public static void RunCallback()
        {
            Queue.Run();
        }

        /// <summary>No member is signed in, so there is no token.</summary>
        public static string GetAccessToken()
        {
            return "";
        }

        public static void Terminate()
        {
            Queue.Clear();
        }
    }
}
