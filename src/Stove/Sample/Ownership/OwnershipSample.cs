/*
 * Checks ownership of one fixed service id at startup and quits the game through PauseWindow
 * unless the check passes. StartCo runs a timed sequence. It waits, then calls Init, which
 * registers SDK handlers, starts async initialization and starts a half-second callback pump. When
 * OnStatusChange sees Connected, the ownership client is initialized and its error, read and
 * read-belonging handlers are registered. The read-belonging result arrives in
 * OnOwnershipReadBelongingArray, which copies the first entry's codes into ServiceCode and
 * Ownershipcode. StartCo reads those fields after fixed waits instead of waiting for the callbacks
 * themselves, so a result that comes late is treated the same as a failed check.
 */
using System.Collections;
using System.Collections.Generic;
using StoveSDKforUnity.Desktop;
using StoveSDKforUnity.Desktop.Client;
using StoveSDKforUnity.Desktop.Common;
using StoveSDKforUnity.Desktop.DataTransferObject;
using StoveSDKforUnity.Desktop.DataTransferObject.ClientResult;
using UnityEngine;
using UnityEngine.Serialization;

namespace Stove.Sample.Ownership
{
    using StoveSDK = StoveSDKforUnity.Desktop.StoveSDK;
    public class OwnershipSample : MonoBehaviour
    {
        /// <summary>
        /// The one id passed to ReadBelonging by StartCo.
        /// </summary>
        private string serviceId = "chrono_ark";
        [SerializeField] private string[] serviceIdArray;

        private StoveSDKforUnity.Desktop.Common.Status sdkStatus;
        /// <summary>
        /// Both start at 0 and change only when a read-belonging result has at least one entry, so
        /// if no result has arrived they stay 0 and fail the check in StartCo.
        /// </summary>
        private int ServiceCode = 0;
        private int Ownershipcode = 0;

        /// <summary>
        /// Activated before a quit and destroyed when the check passes.
        /// </summary>
        public GameObject QuitMSG;
        // Start is called before the first frame update
        void Start()
        {
            StartCoroutine(StartCo());
            // Keeps this object, and therefore its coroutines, alive across scene loads, so the
            // timed check and the callback pump continue after a load.
            DontDestroyOnLoad(gameObject);
        }

        public IEnumerator StartCo()
        {
            // The waits add up to 2 s before Init, 5 s for the connection and 1 s for the read
            // result, so the decision comes about 8 s after Start.
            yield return new WaitForSeconds(2f);
            Init("YOUR_APP_KEY", "YOUR_APP_SECRET");
            yield return new WaitForSeconds(5f);

            // Only an explicit Disconnected leads to this early quit; any other status after 5 s,
            // including no change at all, falls through to the ownership read.
            if(sdkStatus == StoveSDKforUnity.Desktop.Common.Status.Disconnected)
            {
                QuitMSG.SetActive(true);
                yield return new WaitForSeconds(3f);
                PauseWindow.QuitGameDel();
            }

            // Issued whatever the status is; its result is only dispatched once Connected, because
            // the ownership client is pumped only after that.
            ReadBelonging(serviceId);
            yield return new WaitForSeconds(1f);
            

            // Passes only when the first entry had ServiceCode exactly 3 and OwnershipCode exactly
            // 1. For example, if the result is dispatched only on a pump pass after the 1 s wait,
            // both fields are still 0 and the game quits.
            if(ServiceCode == 3 && Ownershipcode == 1)
            {
               // On success the message object is removed instead of being shown.
               Destroy(QuitMSG);
            }
            else 
            {
                QuitMSG.SetActive(true);
                yield return new WaitForSeconds(3f);
                PauseWindow.QuitGameDel();
            }
        }

        // Update is called once per frame
        void Update()
        {
        }

        private void OnDestroy()
        {
            // The ownership client is uninitialized, then the SDK is terminated only if Connected,
            // then the stored callbacks are cleared.
            OwnershipClient.Uninitialize();
            if (sdkStatus == StoveSDKforUnity.Desktop.Common.Status.Connected)
                StoveSDKforUnity.Desktop.StoveSDK.Terminate();

            CallbackManager.Instance.Clear();
        }

        private void Init(string appkey, string appsecret)
        {
            // Same flow as the member sample: a bad key or secret stops before any registration or
            // pump starts.
            if (!StoveUtils.ValidateKeySecret(appkey, appsecret))
                return;

            RegistSDKCallback();

            // Initialization is asynchronous; the Connected or Disconnected outcome reaches
            // OnStatusChange only through the pump started below.
            StoveSDK.InitializeAsync(appkey, appsecret);

            // At 0.5 s per pass, the 1 s wait in StartCo leaves room for about two pump passes to
            // deliver the read-belonging result.
            float runCallbackInterval = 0.5f;

            StartCoroutine(RunCallback(runCallbackInterval));

            Debug.Log(name + " initialize called!");
        }

        /// <summary>
        /// Returns false at the first failed registration, and anything already added stays in
        /// CallbackManager.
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
        /// The client is initialized first, then the error, read and read-belonging handlers are
        /// registered in that order; it stops with false at the first failure, without logging.
        /// </summary>
        private bool RegistOwnershipCallback()
        {
            if (!OwnershipClient.Initialize())
                return false;

            Callback<ErrorResult> errorCallback;
            if (!OwnershipClient.RegisterCallbackForError(
                new Callback<ErrorResult>.DispatchDelegate(OnOwnershipError), out errorCallback))
            {
                return false;
            }

            CallbackManager.Instance.Add(errorCallback);

            Callback<OwnershipReadResult<OwnershipInfo[]>> readArrayCallback;
            if (!OwnershipClient.RegisterCallbackForRead(
                new Callback<OwnershipReadResult<OwnershipInfo[]>>.DispatchDelegate(OnOwnershipReadArray),
                out readArrayCallback))
            {
                return false;
            }

            CallbackManager.Instance.Add(readArrayCallback);

            Callback<OwnershipReadBelongingResult<OwnershipInfo[]>> readBelongingArrayCallback;
            if (!OwnershipClient.RegisterCallbackForReadBelonging(
                new Callback<OwnershipReadBelongingResult<OwnershipInfo[]>>.DispatchDelegate(
                    OnOwnershipReadBelongingArray), out readBelongingArrayCallback))
            {
                return false;
            }

            CallbackManager.Instance.Add(readBelongingArrayCallback);

            return true;
        }

        /// <summary>
        /// Registers only the read-belonging handler, without initializing the ownership client
        /// first.
        /// </summary>
        private bool TestCallback() 
        {
            Callback<OwnershipReadBelongingResult<OwnershipInfo[]>> readBelongingArrayCallback;
            if (!OwnershipClient.RegisterCallbackForReadBelonging(
                new Callback<OwnershipReadBelongingResult<OwnershipInfo[]>>.DispatchDelegate(OnOwnershipReadBelongingArray), out readBelongingArrayCallback))
            {
                    return false;
            }

            CallbackManager.Instance.Add(readBelongingArrayCallback);

            return true;
        }

        IEnumerator RunCallback(float runCallbackInterval)
        {
            WaitForSeconds wfs = new WaitForSeconds(runCallbackInterval);
            // Endless loop; SDK callbacks are pumped on every pass, and ownership callbacks only
            // while sdkStatus is Connected.
            while (true)
            {
                StoveSDK.RunCallback();
                if (sdkStatus == StoveSDKforUnity.Desktop.Common.Status.Connected)
                    OwnershipClient.RunCallback();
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
            // Stored first so that StartCo's Disconnected check and the pump both see the new
            // status.
            sdkStatus = result.Status;
            if (sdkStatus == StoveSDKforUnity.Desktop.Common.Status.Connected)
            {
                Debug.Log("OnStatusChange status = " + result.Status);
                // Runs on every Connected notification, so the ownership client is initialized and
                // its handlers registered each time.
                RegistOwnershipCallback();
            }
            else if (sdkStatus == StoveSDKforUnity.Desktop.Common.Status.Disconnected)
            {
                Debug.LogError("StoveSDK init failed!");
            }
        }

        private void OnOwnershipError(ErrorResult error)
        {
            Debug.LogError("OnOwnershipError : ErrorResult : Code = " + error.Code + ", Message = " +
                           error.Message + ", FunctionName = " + error.FunctionName + ", Tag = " +
                           error.Tag + ", CallId = " + error.CallId);
        }

        /// <summary>
        /// Formats one line per entry, numbered from 0; for two entries the log reads "0 : ...", a
        /// line break, then "1 : ...". PurchaseDate is turned from a Unix timestamp into local
        /// time.
        /// </summary>
        private void OnOwnershipReadArray(OwnershipReadResult<OwnershipInfo[]> result)
        {
            Debug.Log("OnOwnershipReadArray : result = " + result.ToString() + ", CallId = " + result.CallId);

            var infoString = string.Empty;
            for (var index = 0; index < result.Info.Length; index++)
            {
                if (index > 0)
                    infoString += "\n";
                infoString += index + " : ServiceId = " + result.Info[index].ServiceId + ", ServiceCode = " +
                              result.Info[index].ServiceCode + ", OwnershipCode = " +
                              result.Info[index].OwnershipCode + ", PurchaseDate = " +
                              StoveUtils.UnixTimeStampToLocalDateTime(result.Info[index].PurchaseDate);
            }

            Debug.Log(infoString);
        }

        /// <summary>
        /// Logs the entries like OnOwnershipReadArray, and also supplies the codes that StartCo's
        /// ownership check reads.
        /// </summary>
        private void OnOwnershipReadBelongingArray(OwnershipReadBelongingResult<OwnershipInfo[]> result)
        {
            Debug.Log("OnOwnershipReadBelongingArray : result = " + result.ToString() + ", CallId = " + result.CallId);

            var infoString = string.Empty;
            for (var index = 0; index < result.Info.Length; index++)
            {
                if (index > 0)
                    infoString += "\n";
                infoString += index + " : ServiceId = " + result.Info[index].ServiceId + ", ServiceCode = " +
                              result.Info[index].ServiceCode + ", OwnershipCode = " +
                              result.Info[index].OwnershipCode + ", PurchaseDate = " +
                              StoveUtils.UnixTimeStampToLocalDateTime(result.Info[index].PurchaseDate);
            }

            // Only the first entry is used. An empty array leaves the earlier values in place, so
            // with no earlier result both stay 0.
            if(result.Info.Length >=1 )
            {
                ServiceCode = result.Info[0].ServiceCode;
                Ownershipcode = result.Info[0].OwnershipCode;
            }
            
            Debug.Log(infoString);
       
        }

        #endregion

        #region Function

        /// <summary>
        /// Joins the ids with commas and no spaces, so {"a","b"} becomes "a,b" and an empty array
        /// becomes an empty string; results arrive at OnOwnershipReadArray.
        /// </summary>
        public void Read(string[] serviceIdArray, int callId = 0)
        {
            var serviceIds = string.Empty;
            for (var index = 0; index < serviceIdArray.Length; index++)
            {
                if (index > 0)
                    serviceIds += ",";
                serviceIds += serviceIdArray[index];
            }

            OwnershipClient.Read(serviceIds, callId);

            Debug.Log("Read is called!\n serviceIds = " + serviceIds + "\n callId = " + callId);
        }

        public void ReadAsync(string[] serviceIdArray, int callId = 0)
        {
            var serviceIds = string.Empty;
            for (var index = 0; index < serviceIdArray.Length; index++)
            {
                if (index > 0)
                    serviceIds += ",";
                serviceIds += serviceIdArray[index];
            }

            OwnershipClient.ReadAsync(serviceIds, callId);

            Debug.Log("ReadAsync is called!\n serviceIds = " + serviceIds + "\n callId = " + callId);
        }

        /// <summary>
        /// Takes one id, not a list; the result is dispatched to OnOwnershipReadBelongingArray by
        /// the pump.
        /// </summary>
        public void ReadBelonging(string serviceId, int callId = 0)
        {
            OwnershipClient.ReadBelonging(serviceId, callId);

            Debug.Log("ReadBelonging is called!\n serviceId = " + serviceId + "\n callId = " + callId);
        }

        public void ReadBelongingAsync(string serviceId, int callId = 0)
        {
            OwnershipClient.ReadBelongingAsync(serviceId, callId);

            Debug.Log("ReadBelongingAsync is called!\n serviceId = " + serviceId + "\n callId = " + callId);
        }

        #endregion
    }
}
