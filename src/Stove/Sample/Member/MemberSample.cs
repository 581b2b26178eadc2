/*
 * Runs the desktop SDK and its member client from on-screen buttons. Pressing "SDK Init" checks
 * the serialized key and secret, registers SDK error and status handlers, starts async
 * initialization and starts a coroutine that pumps callbacks every half second. When a status
 * change reports Connected, the member client is initialized and its error and read handlers are
 * registered, and the Read buttons appear. Read results arrive in OnMemberRead, which copies the
 * member number and jabber id into the serialized fields. sdkStatus is shared by all of these: it
 * decides which buttons are drawn, whether member callbacks are pumped, and whether OnDestroy
 * terminates the SDK.
 */
using System.Collections;
using System.Collections.Generic;
using StoveSDKforUnity.Desktop;
using StoveSDKforUnity.Desktop.Client;
using StoveSDKforUnity.Desktop.Common;
using StoveSDKforUnity.Desktop.DataTransferObject.ClientResult;
using UnityEngine;

namespace Stove.Sample.Member
{
    using StoveSDK = StoveSDKforUnity.Desktop.StoveSDK;
    public class MemberSample : MonoBehaviour
    {
        [SerializeField] private string applicationKey;
        [SerializeField] private string applicationSecret;
        /// <summary>
        /// Written only by OnMemberRead after a read that returns a nonzero member number;
        /// serialized, so the last result shows in the Inspector.
        /// </summary>
        [SerializeField] private long memberNo;
        [SerializeField] private string jabberId;

        /// <summary>
        /// Only OnStatusChange assigns this; until the first status change it holds the enum's
        /// default value.
        /// </summary>
        private StoveSDKforUnity.Desktop.Common.Status sdkStatus;

        // Start is called before the first frame update
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        private void OnDestroy()
        {
            // The member client is uninitialized first, then the SDK is terminated only if it
            // reached Connected, and last all stored callback objects are dropped.
            MemberClient.Uninitialize();
            if (sdkStatus == StoveSDKforUnity.Desktop.Common.Status.Connected)
                StoveSDKforUnity.Desktop.StoveSDK.Terminate();

            CallbackManager.Instance.Clear();
        }

        private void Init(string appkey, string appsecret)
        {
            // On a failed check nothing is registered and no coroutine starts, so sdkStatus is
            // unchanged and OnGUI keeps offering the init button.
            if (!StoveUtils.ValidateKeySecret(appkey, appsecret))
                return;

            // Handlers are registered before InitializeAsync so the status change it produces has
            // a receiver once the pump runs; the bool result is not checked here.
            RegistSDKCallback();

            StoveSDK.InitializeAsync(appkey, appsecret);

            // With 0.5 s between pump passes, results reach the handlers at most about half a
            // second after they are ready.
            float runCallbackInterval = 0.5f;

            StartCoroutine(RunCallback(runCallbackInterval));

            Debug.Log(name + " initialize called!");
        }

        /// <summary>
        /// Stops at the first registration that fails and returns false; a callback that was
        /// already added stays in CallbackManager.
        /// </summary>
        private bool RegistSDKCallback()
        {
            Callback<ErrorResult> errorCallback;
            if (!StoveSDK.RegisterCallbackForError(
                new Callback<ErrorResult>.DispatchDelegate(OnSDKError), out errorCallback))
            {
                Debug.LogError("StoveSDK RegisterCallbackForError error!");
                return false;
            }

            // Stored so OnDestroy's Clear can release it together with the other registered
            // callbacks.
            CallbackManager.Instance.Add(errorCallback);

            Callback<StatusChangeResult> statusCallback;
            if (!StoveSDK.RegisterCallbackForStatusChange(
                new Callback<StatusChangeResult>.DispatchDelegate(OnStatusChange), out statusCallback))
            {
                Debug.LogError("StoveSDK RegisterCallbackForStatusChange error!");
                return false;
            }

            CallbackManager.Instance.Add(statusCallback);

            return true;
        }

        /// <summary>
        /// Called from OnStatusChange once the SDK is Connected; the client must be initialized
        /// before its handlers can be registered, and any failure returns false without logging.
        /// </summary>
        private bool RegistMemberCallback()
        {
            if (!MemberClient.Initialize())
                return false;

            Callback<ErrorResult> errorCallback;
            if (!MemberClient.RegisterCallbackForError(
                new Callback<ErrorResult>.DispatchDelegate(OnMemberError), out errorCallback))
            {
                return false;
            }

            CallbackManager.Instance.Add(errorCallback);

            Callback<MemberReadResult> memberReadCallback;
            if (!MemberClient.RegisterCallbackForRead(
                new Callback<MemberReadResult>.DispatchDelegate(OnMemberRead), out memberReadCallback))
            {
                return false;
            }

            CallbackManager.Instance.Add(memberReadCallback);

            return true;
        }


        /// <summary>
        /// Endless pump loop that only ends when Unity stops the coroutine, for example when this
        /// object is destroyed.
        /// </summary>
        IEnumerator RunCallback(float runCallbackInterval)
        {
            WaitForSeconds wfs = new WaitForSeconds(runCallbackInterval);
            while (true)
            {
                StoveSDK.RunCallback();
                // Member callbacks are pumped only after Connected, because the member client is
                // initialized only at that point.
                if (sdkStatus == StoveSDKforUnity.Desktop.Common.Status.Connected)
                    MemberClient.RunCallback();
                yield return wfs;
            }
        }

        #region Callback

        private void OnSDKError(ErrorResult error)
        {
            Debug.LogError("OnSDKError : Code = " + error.Code + ", Message = " + error.Message +
                           ", FunctionName = " + error.FunctionName + ", Tag = " + error.Tag + ", CallId = " +
                           error.CallId);
        }

        private void OnStatusChange(StatusChangeResult result)
        {
            // Stored before the branches so that OnGUI and the next RunCallback pass act on the
            // new status.
            sdkStatus = result.Status;
            if (sdkStatus == StoveSDKforUnity.Desktop.Common.Status.Connected)
            {
                Debug.Log("OnStatusChange status = " + result.Status);
                // Runs on every Connected notification, initializing the member client and
                // registering its handlers each time.
                RegistMemberCallback();
            }
            else if (sdkStatus == StoveSDKforUnity.Desktop.Common.Status.Disconnected)
            {
                // Disconnected is reported as an init failure; any other status is only stored.
                Debug.LogError("StoveSDK init failed!");
            }
        }

        private void OnMemberError(ErrorResult error)
        {
            Debug.LogError("OnMemberError : ErrorResult : Code = " + error.Code + ", Message = " + error.Message +
                           ", FunctionName = " + error.FunctionName + ", Tag = " + error.Tag + ", CallId = " +
                           error.CallId);
        }

        private void OnMemberRead(MemberReadResult result)
        {
            Debug.Log("MemberSample.OnMemberRead");
            // A member number of 0 counts as no member, and the serialized fields keep their
            // earlier values.
            if (result.Info.MemberNo == 0)
            {
                Debug.LogWarning("No Member!");
            }
            else
            {
                Debug.Log("MemberNo = " + result.Info.MemberNo + "\n JabberId = " + result.Info.JabberId);
                memberNo = result.Info.MemberNo;
                jabberId = result.Info.JabberId;
            }
        }

        #endregion

        #region GUI

        /// <summary>
        /// Draws the init button only while NotInitialized and the two read buttons only while
        /// Connected; any other status draws nothing.
        /// </summary>
        private void OnGUI()
        {
            if (sdkStatus == StoveSDKforUnity.Desktop.Common.Status.NotInitialized)
            {
                if (GUILayout.Button("SDK Init"))
                {
                    Init(applicationKey, applicationSecret);
                }
            }
            else if (sdkStatus == StoveSDKforUnity.Desktop.Common.Status.Connected)
            {
                if (GUILayout.Button("Read"))
                {
                    Read();
                }

                if (GUILayout.Button("ReadAsync"))
                {
                    ReadAsync();
                }
            }
        }

        #endregion

        #region Function

        /// <summary>
        /// callId is passed through unchanged, 0 by default; the result is delivered later to
        /// OnMemberRead by the RunCallback pump, not returned here.
        /// </summary>
        public void Read(int callId = 0)
        {
            MemberClient.Read(callId);
            Debug.Log("Read is called!\n callId = " + callId);
        }

        public void ReadAsync(int callId = 0)
        {
            MemberClient.ReadAsync(callId);
            Debug.Log("ReadAsync is called!\n callId = " + callId);
        }

        #endregion
    }
}
