/*
 * Wraps the member client for another component. Init stores an action and sets up the client.
 * ReadMemberInfomation then requests member data, and OnMemberRead caches the member number and
 * jabber id and invokes the action. It neither initializes the SDK nor watches its status, and its
 * own pump coroutine runs member callbacks unconditionally. Final only uninitializes the client;
 * the callbacks it added stay in CallbackManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using StoveSDKforUnity.Desktop.Client;
using StoveSDKforUnity.Desktop.Common;
using StoveSDKforUnity.Desktop.DataTransferObject.ClientResult;
using UnityEngine;

namespace Stove.Sample.Session
{
    public class MemberForSession : MonoBehaviour
    {
        private long MemberNo;
        private string JabberId;
        /// <summary>
        /// Invoked only after a read that returns a nonzero member number, once the cached fields
        /// are set.
        /// </summary>
        private Action memberInfoReadCallback;

        public long memberNo { get { return MemberNo; } }
        public string jabberId { get { return JabberId; } }

        // Start is called before the first frame update
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        public void Init(Action readCallback)
        {
            memberInfoReadCallback = readCallback;


            // The bool result is ignored; if any step fails, the pump is never started and reads
            // are never dispatched.
            RegistMemberCallback();
        }

        public void Final()
        {
            MemberClient.Uninitialize();
        }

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

            float runCallbackInterval = 0.5f;

            // Started only after every registration succeeds, and with no status check, unlike the
            // samples that wait for Connected.
            StartCoroutine(RunCallback(runCallbackInterval));
            return true;
        }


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
            // Called without a callId; the result reaches OnMemberRead on a later pump pass.
            MemberClient.ReadAsync();
        }

        #region Callback

        
        private void OnMemberError(ErrorResult error)
        {
            Debug.LogError("OnMemberError : ErrorResult : Code = " + error.Code + ", Message = " + error.Message +
                           ", FunctionName = " + error.FunctionName + ", Tag = " + error.Tag + ", CallId = " +
                           error.CallId);
        }

        private void OnMemberRead(MemberReadResult result)
        {
            // A member number of 0 means no member; the cached values stay as they were and the
            // action is not invoked.
            if (result.Info.MemberNo == 0)
            {
                Debug.Log("No Member!");
            }
            else
            {
                MemberNo = result.Info.MemberNo;
                JabberId = result.Info.JabberId;
                Debug.Log("memberNo = " + MemberNo + "\n jabberId = " + jabberId);
                if(memberInfoReadCallback != null)
                    memberInfoReadCallback.Invoke();
            }
        }

        #endregion
    }
}
