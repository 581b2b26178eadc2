/*
 * Sample driver for the SDK session client, operated through OnGUI buttons. SDK Init validates the
 * key pair, registers SDK error and status callbacks, and starts a coroutine that pumps callbacks
 * every half second. When the status reaches READY, member information is read. When that read
 * completes, the session domain and jabber id are built and SessionClient is initialized with its
 * callbacks, after which the connect, logout, disconnect and state buttons call the wrapped
 * methods. OnDestroy tears down the session client, the member helper, the SDK and the registered
 * callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using StoveSDKforUnity.Desktop;
using StoveSDKforUnity.Desktop.Common;
using StoveSDKforUnity.Desktop.Client;
using StoveSDKforUnity.Desktop.DataTransferObject;
using StoveSDKforUnity.Desktop.DataTransferObject.ClientResult;

namespace Stove.Sample.Session
{
    using StoveSDK = StoveSDKforUnity.Desktop.StoveSDK;
    public class SessionSample : MonoBehaviour
    {
        /// <summary>
        /// Application Key
        /// </summary>
        [SerializeField]
        private string applicationKey;
        /// <summary>
        /// Application Secret
        /// </summary>
        [SerializeField]
        private string applicationSecret;

        /// <summary>
        /// Starts at the enum default, which OnGUI treats as not yet initialized. It is set only by
        /// OnStatusChange.
        /// </summary>
        private Status sdkStatus;

        /// <summary>
        /// Session server host
        /// </summary>
        [SerializeField]
        private string host;
        /// <summary>
        /// Session JabberId
        /// </summary>
        [SerializeField]
        private string jabberId;
        /// <summary>
        /// Session resource
        /// </summary>
        [SerializeField]
        private string resource;
        /// <summary>
        /// Session domain
        /// </summary>
        [SerializeField]
        private string domain;
        /// <summary>
        /// memberInfo getting from MemberClient
        /// </summary>
        [SerializeField]
        private MemberForSession memberForSession;

        /// <summary>
        /// Game No getting from Lobby's GatewayServerList
        /// </summary>
        [SerializeField]
        private string gameNo;
        /// <summary>
        /// Region No getting from Lobby's GatewayServerList
        /// </summary>
        [SerializeField]
        private string regionNo;
        /// <summary>
        /// World No getting from Lobby's GatewayServerList
        /// </summary>
        [SerializeField]
        private string worldNo;

        private void Start()
        {
        }

        private void Update()
        {
        }

        private void OnDestroy()
        {
            // Teardown runs whether or not init ever ran. The SDK is terminated only if it reached
            // READY, and the stored callback handles are cleared last.
            SessionClient.Uninitialize();

            memberForSession.Final();

            if (sdkStatus == Status.READY)
            {
                //Stop the SDK
                StoveSDK.Terminate();
            }

            CallbackManager.Instance.Clear();
        }

        /// <summary>
        /// Stove SDK Initialize
        /// </summary>
        private void Init(string appkey, string appsecret)
        {
            // An invalid key or secret returns without registering callbacks or starting the
            // coroutine, so sdkStatus stays at its default and the SDK Init button remains.
            if (!StoveUtils.ValidateKeySecret(appkey, appsecret))
            {
                return;
            }

            // Callbacks are registered before InitializeAsync so a handler exists for the status
            // change. The boolean result is ignored, so initialization continues even if a
            // registration failed.
            RegistSDKCallback();

            StoveSDK.InitializeAsync(appkey, appsecret);

            float runCallbackInterval = 0.5f;
            // This loop calls StoveSDK.RunCallback every 0.5 seconds for as long as the component
            // lives. It is the only place in this class that does so.
            StartCoroutine(RunCallback(runCallbackInterval));//run callback loop

            Debug.Log(name + " initialize called!");
        }


        private bool RegistSDKCallback()
        {
            // Each successful registration returns a Callback handle, which is kept in
            // CallbackManager so OnDestroy can clear it. A failure returns false before the later
            // registrations and leaves the earlier ones in place.
            Callback<ErrorResult> errorCallback = null;
            if (!StoveSDK.RegisterCallbackForError(OnSDKError, out errorCallback))
            {
                Debug.LogError("StoveSDK RegisterCallbackForError error!");
                return false;
            }
            CallbackManager.Instance.Add(errorCallback);

            Callback<StatusChangeResult> statusChangeCallback = null;
            if (!StoveSDK.RegisterCallbackForStatusChange(OnStatusChange, out statusChangeCallback))
            {
                Debug.LogError("StoveSDK RegisterCallbackForStatusChange error!");
                return false;
            }
            CallbackManager.Instance.Add(statusChangeCallback);

            return true;
        }
        #region SessionClient related implementation

        /// <summary>
        /// Initialize for Session
        /// </summary>
        private bool RegistSessionCallback()
        {
            Debug.Log("SessionClient.Initialize is called\n domain = " + domain);
            // Needs the domain built by GenerateDomain, which is why OnMemberRead calls that
            // first. Any failed step returns false and skips the remaining registrations, and only
            // an Initialize failure is logged.
            if (!SessionClient.Initialize(domain))
            {
                Debug.LogError("SessionClient.Initialize is failed!");
                return false;
            }

            Callback<ErrorResult> errorCallback = null;
            if (!SessionClient.RegisterCallbackForError(OnSessionError, out errorCallback))
            {
                return false;
            }
            CallbackManager.Instance.Add(errorCallback);

            Callback<SessionConnectResult> connectCallback = null;
            if (!SessionClient.RegisterCallbackForConnect(OnSessionConnect, out connectCallback))
            {
                return false;
            }
            CallbackManager.Instance.Add(connectCallback);

            Callback<SessionLoginResult> loginCallback = null;
            if (!SessionClient.RegisterCallbackForLogin(OnSessionLogin, out loginCallback))
            {
                return false;
            }
            CallbackManager.Instance.Add(loginCallback);

            Callback<SessionLogoutResult> logoutCallback = null;
            if (!SessionClient.RegisterCallbackForLogout(OnSessionLogout, out logoutCallback))
            {
                return false;
            }
            CallbackManager.Instance.Add(logoutCallback);

            Callback<SessionDisconnectResult> disconnectCallback = null;
            if (!SessionClient.RegisterCallbackForDisconnect(OnSessionDisconnect, out disconnectCallback))
            {
                return false;
            }
            CallbackManager.Instance.Add(disconnectCallback);

            Callback<SessionSystemMessageResult> systemMessageCallback = null;
            if (!SessionClient.RegisterCallbackForSystemMessage(OnSessionSystemMessage, out systemMessageCallback))
            {
                return false;
            }
            CallbackManager.Instance.Add(systemMessageCallback);

            return true;
        }
        #endregion

        #region run callback

        private IEnumerator RunCallback(float runCallbackInterval)
        {
            WaitForSeconds wfs = new WaitForSeconds(runCallbackInterval);
            // Runs until the component is destroyed. SessionClient callbacks are pumped only while
            // the SDK status is READY.
            while (true)
            {
                StoveSDK.RunCallback();
                if (sdkStatus == Status.READY)
                {
                    SessionClient.RunCallback();
                }
                yield return wfs;
            }
        }

        #endregion

        #region error callback

        /// <summary>
        /// Callback for StoveSDK error
        /// </summary>
        /// <param name="error"></param>
        private void OnSDKError(ErrorResult error)
        {
            // Only logs the error; sdkStatus is left unchanged, so OnGUI keeps showing the same
            // buttons.
            Debug.LogError("OnSDKError : Code = " + error.Code
                + ", Message = " + error.Message
                + ", FunctionName = " + error.FunctionName
                + ", Tag = " + error.Tag
                + ", CallId = " + error.CallId);
        }
        #endregion

        #region status change callback
        /// <summary>
        /// Callback for StoveSDK status change
        /// </summary>
        /// <param name="result"></param>
        private void OnStatusChange(StatusChangeResult result)
        {
            // READY starts the member read, whose callback OnMemberRead builds the session domain
            // and registers the session callbacks. INVALID only logs. Every status is stored,
            // including other values, and it decides what OnGUI shows.
            sdkStatus = result.Status;

            if (sdkStatus == Status.READY)
            {
                Debug.Log("OnStatusChange status = " + result.Status.ToString());
                memberForSession.Init(OnMemberRead);
                memberForSession.ReadMemberInfomation();
            }
            else if (sdkStatus == Status.INVALID)
            {
                Debug.LogError("StoveSDK init failed!");
            }
        }
        #endregion
        #region Session callback

        private void OnSessionError(ErrorResult error)
        {
            Debug.LogError("OnSessionError : ErrorResult : Code = " + error.Code
                + ", Message = " + error.Message
                + ", FunctionName = " + error.FunctionName
                + ", Tag = " + error.Tag
                + ", CallId = " + error.CallId);
        }

        private void OnSessionConnect(SessionConnectResult result)
        {
            Debug.Log("OnSessionConnect : result = " + result.ToString() + ", CallId = " + result.CallId);
        }

        private void OnSessionLogin(SessionLoginResult result)
        {
            Debug.Log("OnSessionLogin : result = " + result.ToString() + ", CallId = " + result.CallId);
        }

        private void OnSessionLogout(SessionLogoutResult result)
        {
            Debug.Log("OnSessionLogout : result = " + result.ToString() + ", CallId = " + result.CallId
                + "\n ReasonCode = " + result.ReasonCode + "\n ReasonDescription = " + result.ReasonDescription);
        }

        private void OnSessionDisconnect(SessionDisconnectResult result)
        {
            Debug.Log("OnSessionDisconnect : result = " + result.ToString() + ", CallId = " + result.CallId);
        }

        private void OnSessionSystemMessage(SessionSystemMessageResult result)
        {
            Debug.Log("OnSessionSystemMessage : result = " + result.ToString() + ", CallId = " + result.CallId
                + "\n FromJabberId = " + result.FromJabberId + "\n TargetType = " + result.TargetType
                + "\n NoticeType = " + result.NoticeType + "\n Category = " + result.Category
                + "\n TransactionId = " + result.TransactionId + "\n Timestamp = " + result.Timestamp
                + "\n Message = " + result.Message);
        }
        #endregion

        private void OnGUI()
        {
            // The default status shows only SDK Init, and READY shows the session buttons. Any
            // other status shows nothing. ConnectAsync uses the serialized host field.
            if (sdkStatus == default(Status))
            {
                if (GUILayout.Button("SDK Init"))
                {
                    Init(applicationKey, applicationSecret);
                }
            }
            else if (sdkStatus == Status.READY)
            {
                if (GUILayout.Button("ConnectAsync"))
                {
                    ConnectAsync(host);
                }
                if (GUILayout.Button("LoginAsync"))
                {
                }
                if (GUILayout.Button("LogoutAsync"))
                {
                    LogoutAsync();
                }
                if (GUILayout.Button("DisconnectAsync"))
                {
                    DisconnectAsync();
                }
                if (GUILayout.Button("GetConnectionState"))
                {
                    GetConnectionState();
                }
            }
        }

        #region Wrapped SessionClient method

        /// <summary>
        /// These wrappers forward to SessionClient and log their arguments. The OnGUI buttons call
        /// them with callId left at 0.
        /// </summary>
        public void ConnectAsync(string host, int callId = 0)
        {
            SessionClient.ConnectAsync(host, callId);
            Debug.Log("ConnectAsync is called!\n host = " + host + "\n callId = " + callId);
        }

        public void LogoutAsync(int callId = 0)
        {
            SessionClient.LogoutAsync(callId);
            Debug.Log("LogoutAsync is called!\n callId = " + callId);
        }

        public void DisconnectAsync(int callId = 0)
        {
            SessionClient.DisconnectAsync(callId);
            Debug.Log("DisconnectAsync is called!\n callId = " + callId);
        }

        public void GetConnectionState()
        {
            ConnectionState connectionState = SessionClient.GetConnectionState();
            Debug.Log("GetConnectionState is called! connectionState = " + connectionState.ToString());
        }
        #endregion

        #region Callback for SDK initialize complete

        public void OnMemberRead()
        {
            // Order matters: the jabber id embeds the domain, and SessionClient.Initialize
            // receives the domain, so GenerateDomain runs first. The boolean from
            // RegistSessionCallback is discarded.
            GenerateDomain();
            GenerateJabberId();
            RegistSessionCallback();
        }

        private void GenerateDomain()
        {
            // host must contain a colon, because otherwise IndexOf returns -1 and Substring
            // throws. The part before the colon has every "igc" removed and is appended to the
            // game, region and world numbers. For example, with gameNo 7, regionNo 1, worldNo 2
            // and a host part of ".x", domain becomes "g7-r1-w2.x".
            int hostIndex = this.host.IndexOf(':');
            string hostWithoutPort = this.host.Substring(0, hostIndex);
            hostWithoutPort = hostWithoutPort.Replace("igc", string.Empty);

            this.domain = "g" + gameNo + "-r" + regionNo + "-w" + worldNo
                + hostWithoutPort;
            Debug.Log("GenerateDomain domain = " + domain);
        }

        private void GenerateJabberId()
        {
            // memberNo comes from memberForSession once its read has completed, so this must run
            // from OnMemberRead or later.
            this.jabberId = memberForSession.memberNo + "@" + this.domain;
            Debug.Log("GenerateJabberId jabberId = " + jabberId);
        }

        #endregion
    }
}
