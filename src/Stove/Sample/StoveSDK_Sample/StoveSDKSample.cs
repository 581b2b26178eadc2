/*
 * A Unity sample that initializes the Stove SDK from an on-screen button and shows the access
 * token once initialization succeeds. Init registers the error and status callbacks with the
 * shared CallbackManager and starts asynchronous initialization. It then calls
 * StoveSDK.RunCallback from a coroutine every half second. OnStatusChange stores the reported
 * status in sdkStatus, and OnGUI reads that field to decide what to draw. OnDestroy terminates the
 * SDK and disposes the registered callbacks.
 */
using System.Collections;
using UnityEngine;
using StoveSDKforUnity.Desktop;
using StoveSDKforUnity.Desktop.Common;
using StoveSDKforUnity.Desktop.DataTransferObject.ClientResult;

namespace Stove.Sample.StoveSDK_Sample
{
    using StoveSDK = StoveSDKforUnity.Desktop.StoveSDK;
    public class StoveSDKSample : MonoBehaviour
    {
        // 발급받은 APPLICATION KEY 정보 입력
        [SerializeField]
        string applicationKey;
        // 발급받은 APPLICATION SECRET 정보 입력
        [SerializeField]
        string applicationSecret;
        // 스토브 SDK 초기화 상태
        private Status sdkStatus = Status.INITIALIZING;
        // 스토브 SDK 회원 인증 토큰
        private string accessToken { get => StoveSDK.GetAccessToken(); }

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {

        }

        private void OnDestroy()
        {
            // Terminate is called only after a successful initialization, but the callbacks are
            // cleared in every case, including when Init was never pressed.
            if (sdkStatus == Status.INITIALIZING_SUCCESS)
            {
                StoveSDK.Terminate();
            }

            CallbackManager.Instance.Clear();
        }

        private void Init(string appkey, string appsecret)
        {
            // With an invalid key or secret, nothing is registered and no coroutine starts, so
            // sdkStatus stays INITIALIZING and the button keeps showing.
            if (!StoveUtils.ValidateKeySecret(appkey, appsecret))
            {
                return;
            }

            // 콜백 등록
            RegistSDKCallback();
            // 스토브 SDK 초기화
            StoveSDK.InitializeAsync(appkey, appsecret);

            // 콜백 로직 실행 간격
            float runCallbackInterval = 0.5f;
            // The coroutine keeps polling at this interval for the lifetime of the component,
            // because Unity stops it when the component is destroyed.
            StartCoroutine(RunCallback(runCallbackInterval));

            Debug.Log(this.name + " initialize called!");
        }

        /// <summary>
        /// Returns false as soon as a registration fails; if the second registration fails, the
        /// error callback is already stored in CallbackManager.
        /// </summary>
        private bool RegistSDKCallback()
        {
            // Register Error Callback
            Callback<ErrorResult> errorCallback;
            if (!StoveSDK.RegisterCallbackForError(OnSDKError, out errorCallback))
            {
                Debug.LogError("StoveSDK RegisterCallbackForError error!");
                return false;
            }

            CallbackManager.Instance.Add(errorCallback);

            // 상태 변경 콜백 등록
            Callback<StatusChangeResult> statusChangeCallback;
            if (!StoveSDK.RegisterCallbackForStatusChange(OnStatusChange, out statusChangeCallback))
            {
                Debug.LogError("StoveSDK RegisterCallbackForStatusChange error!");
                return false;
            }

            CallbackManager.Instance.Add(statusChangeCallback);

            return true;
        }

        private IEnumerator RunCallback(float runCallbackInterval)
        {
            // A single WaitForSeconds instance is reused on every iteration instead of allocating
            // a new one each loop.
            WaitForSeconds wfs = new WaitForSeconds(runCallbackInterval);
            while (true)
            {
                StoveSDK.RunCallback();
                yield return wfs;
            }
        }

        private void OnSDKError(ErrorResult error)
        {
            Debug.LogError("OnSDKError : Code = " + error.Code + ", Message = " + error.Message
                + ", FunctionName = " + error.FunctionName + ", Tag = " + error.Tag + ", CallId = " + error.CallId);
        }

        // SDK 상태 변경 콜백
        void OnStatusChange(StatusChangeResult result)
        {
            // 초기화 상태 변경
            this.sdkStatus = result.Status;

            // 초기화 성공
            if (sdkStatus == Status.INITIALIZING_SUCCESS)
            {
                // Only these two statuses are reported here; any other value is still stored in
                // sdkStatus, and OnGUI then draws neither the button nor the token.
                Debug.Log("OnStatusChange status = " + result.Status);
            }
            // 초기화 실패
            else if (sdkStatus == Status.INITIALIZING_FAILED)
            {
                Debug.LogError("StoveSDK init failed!");
            }
        }

        private void OnGUI()
        {
            // 초기화가 완료 되지 않았다면
            if (sdkStatus == Status.INITIALIZING)
            {
                // OnGUI can run several times per frame, but Button returns true only on the pass
                // that handles the click.
                if (GUILayout.Button("SDK Init"))
                {
                    // 에디터에서 입력한 APPLICATION KEY, APPLICATION SECRET 정보로 초기화 처리를 한다.
                    this.Init(this.applicationKey, this.applicationSecret);
                }
            }
            else if (sdkStatus == Status.INITIALIZING_SUCCESS)
            {
                // The token is fetched through StoveSDK.GetAccessToken on every GUI pass rather
                // than cached.
                GUILayout.Label("AccessToken : " + accessToken);
            }
        }
    }
}
