/*
 * Fetches the signed-in member's number for the cloud file screen. Init registers member callbacks
 * and starts a half-second polling coroutine, ReadMemberInfomation sends the asynchronous read,
 * and OnMemberRead stores the result. CloudFileSample reads memberNo to unlock its file buttons
 * and calls Final when it is destroyed.
 */
using UnityEngine;
using StoveSDKforUnity.Desktop.Client;
using StoveSDKforUnity.Desktop.DataTransferObject;
using StoveSDKforUnity.Desktop.DataTransferObject.ClientResult;
using StoveSDKforUnity.Desktop.Common;
using System.Collections;

namespace Stove.Sample.CloudFile
{
    public class MemberForCloudFile : MonoBehaviour
    {
        /// <summary>
        /// 0 means no member has been read yet, and the cloud file screen checks for that value.
        /// </summary>
        long MemberNo = 0;
        string JabberId;

        public long memberNo { get { return MemberNo; } }

        // Start is called before the first frame update
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        /// <summary>
        /// Both steps repeat on every call. The registration return value is not checked, so
        /// polling starts even if registration failed.
        /// </summary>
        public void Init()
        {
            RegistMemberCallback();

            float callbackInterval = 0.5f;

            StartCoroutine(RunCallback(callbackInterval));
        }

        public void Final()
        {
            MemberClient.Uninitialize();
        }

        /// <summary>
        /// Register callback to receive member events
        /// </summary>
        bool RegistMemberCallback()
        {
            if (!MemberClient.Initialize())
            {
                Debug.LogError("MemberClient Initialize error!");
                return false;
            }

            //callback
            if (!MemberClient.RegisterCallbackForError(OnMemberError, out Callback<ErrorResult> errorCallback))
            {                
                return false;
            }
            CallbackManager.Instance.Add(errorCallback);

            //callback
            if (!MemberClient.RegisterCallbackForRead(OnMemberRead, out Callback<MemberReadResult> readCallback))
            {
                return false;
            }
            CallbackManager.Instance.Add(readCallback);

            return true;
        }

        /// <summary>
        /// Pumps MemberClient every interval until the GameObject is deactivated or the component
        /// destroyed.
        /// </summary>
        IEnumerator RunCallback(float runCallbackInterval)
        {
            WaitForSeconds wfs = new WaitForSeconds(runCallbackInterval);
            while (true)
            {
                MemberClient.RunCallback();

                yield return wfs;
            }
        }

        public void ReadMemberInfomation()
        {
            MemberClient.ReadAsync();
        }

        void OnMemberError(ErrorResult error)
        {
            Debug.LogError("OnMemberError : ErrorResult : Code = " + error.Code + ", Message = " + error.Message + ", FunctionName = " + error.FunctionName + ", Tag = " + error.Tag + ", CallId = " + error.CallId);
        }

        void OnMemberRead(MemberReadResult result)
        {
            // A member number of 0 is treated as no member, so the stored values stay unchanged
            // and the file buttons remain hidden.
            if (result.Info.MemberNo == 0)
            {
                Debug.LogWarning("No Member!");
                return;
            }

            MemberNo = result.Info.MemberNo;
            JabberId = result.Info.JabberId;

            Debug.Log("memberNo = " + MemberNo);
            Debug.Log("jabberId = " + JabberId);
        }
    }
}
