/*
 * Drives a Unity test screen for the Stove desktop cloud file client. A button starts the SDK, and
 * a coroutine pumps SDK callbacks every half second. The status-change callback records the SDK
 * state, which decides which OnGUI buttons appear and triggers registration of the cloud file
 * handlers. Once the MemberForCloudFile component has fetched a member number, each button sends a
 * bulk upload, single read, paged read, delete or download request keyed by game number and member
 * number, and the matching handler logs the result. Every registration handle is kept in
 * CallbackManager, which OnDestroy clears after shutting the clients and SDK down.
 */
using System.Collections;
using UnityEngine;
using StoveSDKforUnity.Desktop;
using StoveSDKforUnity.Desktop.Common;
using StoveSDKforUnity.Desktop.Client;
using StoveSDKforUnity.Desktop.DataTransferObject;
using StoveSDKforUnity.Desktop.DataTransferObject.ClientResult;

namespace Stove.Sample.CloudFile
{
    using StoveSDK = StoveSDKforUnity.Desktop.StoveSDK;
    /// <summary>
    /// Expects memberInfoAccessor to be assigned in the inspector, because OnGUI reads memberNo
    /// from it and OnDestroy calls Final on it.
    /// </summary>
    public class CloudFileSample : MonoBehaviour
    {
        //SDK
        [SerializeField] string applicationKey;
        /// <summary>
        /// applicationKey and applicationSecret are read only when the SDK Init button is pressed.
        /// Init stops before registering anything if StoveUtils.ValidateKeySecret rejects them.
        /// </summary>
        [SerializeField] string applicationSecret;
        /// <summary>
        /// Written only by OnStatusChange and read by OnGUI, RunCallback and OnDestroy. It stays
        /// NotInitialized until the SDK reports a status change, so the Init button keeps showing
        /// until then.
        /// </summary>
        Status sdkStatus = Status.NotInitialized;

        //Common Account
        [SerializeField] MemberForCloudFile memberInfoAccessor;

        //Bulk Create
        [SerializeField] string GameNo;
        [SerializeField] string Category;
        /// <summary>
        /// GameNo becomes the service id, and Category, FilePaths and OverWrite go straight into
        /// the CloudFileBulk built for the bulk upload button. FilePaths entries are entered
        /// relative to the project root and turned into full paths by Start.
        /// </summary>
        [SerializeField] string[] FilePaths;
        [SerializeField] bool OverWrite;

        //Read Cloud File Array
        [SerializeField] int pageSize = 10;
        /// <summary>
        /// pageSize, lastCreatedDate and sortOrder, together with Category, are forwarded unchanged
        /// by the Read Cloud File Array button.
        /// </summary>
        [SerializeField] string lastCreatedDate;
        [SerializeField] string sortOrder;        

        //Read Cloud File
        [SerializeField] string partialFields;

        /// <summary>
        /// fileid selects the file targeted by the ReadAsync, DeleteAsync and DownloadAsync
        /// buttons.
        /// </summary>
        [SerializeField] string fileid;
        [SerializeField] bool shared;

        //Download
        [SerializeField] string fileFullPath;
        /// <summary>
        /// fileFullPath is handed unchanged to DownloadAsync as the destination path. The download
        /// button passes null instead of this checksum field.
        /// </summary>
        [SerializeField] string fileCheckSum;

        string ProjectPath;

        private void Start()
        {
            // Application.dataPath ends in the Assets folder, so removing "Assets" leaves the
            // project root with its trailing slash. For example, "C:/Game/Assets" becomes
            // "C:/Game/".
            ProjectPath = Application.dataPath.Replace("Assets", string.Empty);

            for(int i = 0; i < FilePaths.Length; i++)
            {
                // Start runs once per component, so each entry is prefixed once. With the root
                // above, an inspector value "Saves/slot1.dat" becomes "C:/Game/Saves/slot1.dat".
                FilePaths[i] = ProjectPath + FilePaths[i];
            }
        }

        private void Update()
        {
        }

        private void OnDestroy()
        {
            // Shuts down in the reverse order of setup: the member client first, then the cloud
            // file client, then the SDK, and finally the stored callback handles.
            memberInfoAccessor.Final();

            CloudFileClient.Uninitialize();
            // The SDK is terminated only when it reached Initialized. The NotInitialized and
            // InitializeFailed states skip Terminate.
            if (sdkStatus == Status.Initialized)
            {
                StoveSDK.Terminate();
            }

            // Drops every handle that the registration methods of both components added.
            CallbackManager.Instance.Clear();
        }

        /// <summary>
        /// Starts SDK initialization without waiting for it. Success or failure is reported later
        /// through OnStatusChange, once RunCallback delivers the status change.
        /// </summary>
        void Init(string appkey, string appsecret)
        {
            if(!StoveUtils.ValidateKeySecret(appkey, appsecret))
            {
                return;
            }

            // The SDK handlers are registered before initialization is requested, so
            // OnStatusChange is in place by the time the coroutine pumps the status result.
            RegistSDKCallback();

            //If you want to speed up the callback of the sdk, lower the callbackInterval value.
            StoveSDK.InitializeAsync(appkey, appsecret);
            // At 0.5 seconds, a finished request can wait up to half a second before its handler
            // runs. Lowering the value shortens that delay at the cost of more frequent polling.
            float callbackInterval = 0.5f;
            StartCoroutine(RunCallback(callbackInterval));
            Debug.Log(this.name + " initialize called!");
        }

        /// <summary>
        /// Registers the SDK-level error and status-change handlers. It stops at the first failure
        /// and returns false, leaving earlier registrations in place.
        /// </summary>
        bool RegistSDKCallback()
        {
            if (!StoveSDK.RegisterCallbackForError(OnSDKError, out Callback<ErrorResult> errorCallback))
            {
                Debug.LogError("StoveSDK RegisterCallbackForError error!");
                return false;
            }
            // Each out handle is stored in CallbackManager so that OnDestroy can clear it.
            CallbackManager.Instance.Add(errorCallback);

            if (!StoveSDK.RegisterCallbackForStatusChange(OnStatusChange, out Callback<StatusChangeResult> statusChangeCallback))
            {
                Debug.LogError("StoveSDK RegisterCallbackForStatusChange error!");
                return false;
            }
            CallbackManager.Instance.Add(statusChangeCallback);

            return true;
        }

        /// <summary>
        /// Runs from OnStatusChange once the SDK reports Initialized, because the cloud file client
        /// must initialize before its handlers can be registered. Registration stops at the first
        /// failure, which leaves later handlers such as download unregistered. Only the Initialize
        /// failure is logged.
        /// </summary>
        bool RegistCloudFileCallback()
        {
            if (!CloudFileClient.Initialize())
            {
                Debug.LogError("CloudFileClient Initialize error!");
                return false;
            }

            //callback
            if (!CloudFileClient.RegisterCallbackForError(OnCloudFileError, out Callback<ErrorResult> errorCallback))
            {                
                return false;
            }
            CallbackManager.Instance.Add(errorCallback);

            //callback
            if (!CloudFileClient.RegisterCallbackForBulkCreate(OnCloudFileBulkCreate, out Callback<CloudFileBulkCreateResult> bulkCreateCallback))
            {                
                return false;
            }
            CallbackManager.Instance.Add(bulkCreateCallback);

            //callback
            if (!CloudFileClient.RegisterCallbackForRead(OnCloudFileRead, out Callback<CloudFileReadResult<CloudFileInfo>> readCallback))
            {                
                return false;
            }
            CallbackManager.Instance.Add(readCallback);

            //callback
            if (!CloudFileClient.RegisterCallbackForRead(OnCloudFileReadArray, out Callback<CloudFileReadResult<CloudFileInfo[]>> readArrayCallback))
            {
                return false;
            }
            CallbackManager.Instance.Add(readArrayCallback);

            //callback
            if (!CloudFileClient.RegisterCallbackForDelete(OnCloudFileDelete, out Callback<CloudFileDeleteResult> deleteCallback))
            {                
                return false;
            }
            CallbackManager.Instance.Add(deleteCallback);

            //callback
            if (!CloudFileClient.RegisterCallbackForDownload(OnCloudFileDownload, out Callback<CloudFileDownloadResult> downloadCallback))
            {                
                return false;
            }
            CallbackManager.Instance.Add(downloadCallback);     

            return true;
        }

        /// <summary>
        /// Loops until the GameObject is deactivated or the component destroyed. The WaitForSeconds
        /// instance is built once and reused on every pass.
        /// </summary>
        IEnumerator RunCallback(float runCallbackInterval)
        {
            WaitForSeconds wfs = new WaitForSeconds(runCallbackInterval);
            while (true)
            {
                // SDK callbacks are pumped from the first pass, before initialization, because the
                // status change that updates sdkStatus arrives through this call.
                StoveSDK.RunCallback();            
                // The cloud file client is pumped only after Initialized. That is the same status
                // change that ran RegistCloudFileCallback, so its handlers exist before any of its
                // results are delivered.
                if (sdkStatus == Status.Initialized)
                {
                    CloudFileClient.RunCallback();                    
                }
                yield return wfs;
            }
        }

        void OnSDKError(ErrorResult error)
        {
            Debug.LogError("OnSDKError : Code = " + error.Code + ", Message = " + error.Message + ", FunctionName = " + error.FunctionName + ", Tag = " + error.Tag + ", CallId = " + error.CallId);
        }

        void OnStatusChange(StatusChangeResult result)
        {
            // The stored status drives OnGUI. States other than Initialized and InitializeFailed
            // are recorded without any other action.
            sdkStatus = result.Status;
            if (sdkStatus == Status.Initialized)
            {
                Debug.Log("OnStatusChange status = " + result.Status);
                RegistCloudFileCallback();
            }
            else if (sdkStatus == Status.InitializeFailed)
            {
                Debug.LogError("StoveSDK init failed!");
            }
        }

        #region CALLBACKS
        void OnCloudFileError(ErrorResult error)
        {
            Debug.Log("#################################################");
            Debug.LogError("OnCloudFileError : ErrorResult : Code = " + error.Code + ", Message = " + error.Message + ", FunctionName = " + error.FunctionName + ", Tag = " + error.Tag + ", CallId = " + error.CallId);
        }

        /// <summary>
        /// Receives one Info entry per uploaded file. Each entry carries either its stored metadata
        /// or a per-file error.
        /// </summary>
        void OnCloudFileBulkCreate(StoveSDKforUnity.Desktop.DataTransferObject.ClientResult.CloudFileBulkCreateResult result)
        {
            Debug.Log("#################################################");

            Debug.Log("OnCloudFileBulkCreate : result = " + result.ToString() + ", CallId = " + result.CallId);
            // Info may be null. The count line and the loop below both skip in that case, leaving
            // only the summary line.
            if (result.Info != null)
            {
                Debug.Log("Info Count = " + result.Info.Length);
            }
            string temp = string.Empty;            
            for (int i = 0; result.Info != null && i < result.Info.Length; i++)
            {
                // temp is restarted for each file, so every file gets its own log entry. With two
                // files, "Info Count = 2" is followed by two entries whose lines are prefixed 0
                // and 1.
                temp = i.ToString() + " : FileId = " + result.Info[i].FileId;
                temp += "\n" + i.ToString() + " : CreatedDate = " + result.Info[i].CreatedDate;
                temp += "\n" + i.ToString() + " : FileCheckSum = " + result.Info[i].FileCheckSum;
                temp += "\n" + i.ToString() + " : LinkCdn = " + result.Info[i].LinkCdn;
                temp += "\n" + i.ToString() + " : Link = " + result.Info[i].Link;
                temp += "\n" + i.ToString() + " : FileSize = " + result.Info[i].FileSize;
                temp += "\n" + i.ToString() + " : UpdatedDate = " + result.Info[i].UpdatedDate;
                temp += "\n" + i.ToString() + " : FileType = " + result.Info[i].FileType;
                temp += "\n" + i.ToString() + " : FilePath = " + result.Info[i].FilePath;
                temp += "\n" + i.ToString() + " : Category = " + result.Info[i].Category;
                temp += "\n" + i.ToString() + " : ServiceId = " + result.Info[i].ServiceId;
                temp += "\n" + i.ToString() + " : ServiceType = " + result.Info[i].ServiceType;
                temp += "\n" + i.ToString() + " : UserId = " + result.Info[i].UserId;
                temp += "\n" + i.ToString() + " : UserType = " + result.Info[i].UserType;
                temp += "\n" + i.ToString() + " : FileName = " + result.Info[i].FileName;
                // An empty or null Error.Code means the file has no error, so the error lines are
                // added only when a code is present.
                if (!string.IsNullOrEmpty(result.Info[i].Error.Code))
                {
                    temp += "\n" + i.ToString() + " : Error.Code = " + result.Info[i].Error.Code;
                    temp += "\n" + i.ToString() + " : Error.Message = " + result.Info[i].Error.Message;
                }
                Debug.Log(temp);                
            }
        }

        void OnCloudFileRead(StoveSDKforUnity.Desktop.DataTransferObject.ClientResult.CloudFileReadResult<StoveSDKforUnity.Desktop.DataTransferObject.CloudFileInfo> result)
        {
            Debug.Log("#################################################");

            Debug.Log("OnCloudFileRead : result = " + result.ToString() + ", CallId = " + result.CallId);
            // Logs the fields of the single file returned by ReadAsync, in the same order as the
            // bulk and array handlers.
            string temp = "FileId = " + result.Info.FileId;            
            temp += "\nCreatedDate = " + result.Info.CreatedDate;
            temp += "\nFileCheckSum = " + result.Info.FileCheckSum;
            temp += "\nLinkCdn = " + result.Info.LinkCdn;
            temp += "\nLink = " + result.Info.Link;
            temp += "\nFileSize = " + result.Info.FileSize;
            temp += "\nUpdatedDate = " + result.Info.UpdatedDate;
            temp += "\nFileType = " + result.Info.FileType;
            temp += "\nFilePath = " + result.Info.FilePath;
            temp += "\nCategory = " + result.Info.Category;
            temp += "\nServiceId = " + result.Info.ServiceId;
            temp += "\nServiceType = " + result.Info.ServiceType;
            temp += "\nUserId = " + result.Info.UserId;
            temp += "\nUserType = " + result.Info.UserType;
            temp += "\nFileName = " + result.Info.FileName;
            if (!string.IsNullOrEmpty(result.Info.Error.Code))
            {
                temp += "\nError.Code = " + result.Info.Error.Code;
                temp += "\nError.Message = " + result.Info.Error.Message;
            }
            Debug.Log(temp);
        }

        void OnCloudFileReadArray(StoveSDKforUnity.Desktop.DataTransferObject.ClientResult.CloudFileReadResult<CloudFileInfo[]> result)
        {
            Debug.Log("#################################################");

            Debug.Log("OnCloudFileReadArray : result = " + result.ToString() + ", CallId = " + result.CallId);
            // Handles the paged listing from ReadArrayAsync. A null Info logs only the summary
            // line, and each file is logged separately with its index prefix.
            if (result.Info != null)
            {
                Debug.Log("Info Count = " + result.Info.Length);
            }
            string temp = string.Empty;
            for (int i = 0; result.Info != null && i < result.Info.Length; i++)
            {
                temp = i.ToString() + " : FileId = " + result.Info[i].FileId;
                temp += "\n" + i.ToString() + " : CreatedDate = " + result.Info[i].CreatedDate;
                temp += "\n" + i.ToString() + " : FileCheckSum = " + result.Info[i].FileCheckSum;
                temp += "\n" + i.ToString() + " : LinkCdn = " + result.Info[i].LinkCdn;
                temp += "\n" + i.ToString() + " : Link = " + result.Info[i].Link;
                temp += "\n" + i.ToString() + " : FileSize = " + result.Info[i].FileSize;
                temp += "\n" + i.ToString() + " : UpdatedDate = " + result.Info[i].UpdatedDate;
                temp += "\n" + i.ToString() + " : FileType = " + result.Info[i].FileType;
                temp += "\n" + i.ToString() + " : FilePath = " + result.Info[i].FilePath;
                temp += "\n" + i.ToString() + " : Category = " + result.Info[i].Category;
                temp += "\n" + i.ToString() + " : ServiceId = " + result.Info[i].ServiceId;
                temp += "\n" + i.ToString() + " : ServiceType = " + result.Info[i].ServiceType;
                temp += "\n" + i.ToString() + " : UserId = " + result.Info[i].UserId;
                temp += "\n" + i.ToString() + " : UserType = " + result.Info[i].UserType;
                temp += "\n" + i.ToString() + " : FileName = " + result.Info[i].FileName;
                if (!string.IsNullOrEmpty(result.Info[i].Error.Code))
                {
                    temp += "\n" + i.ToString() + " : Error.Code = " + result.Info[i].Error.Code;
                    temp += "\n" + i.ToString() + " : Error.Message = " + result.Info[i].Error.Message;
                }
                Debug.Log(temp);
            }
        }

        void OnCloudFileDelete(StoveSDKforUnity.Desktop.DataTransferObject.ClientResult.CloudFileDeleteResult result)
        {
            Debug.Log("#################################################");

            // The delete result is logged only through its ToString and CallId.
            Debug.Log("OnCloudFileDelete : result = " + result.ToString() + ", CallId = " + result.CallId);
        }

        void OnCloudFileDownload(StoveSDKforUnity.Desktop.DataTransferObject.ClientResult.CloudFileDownloadResult result)
        {
            Debug.Log("#################################################");

            Debug.Log("OnCloudFileDownload : result = " + result.ToString() + ", CallId = " + result.CallId);
            Debug.Log("FileFullPath = " + result.FileFullPath);
            // A download without data logs an error and stops before the size line.
            if (result.Data == null)
            {
                Debug.LogError("Data is null!");
                return;
            }
            // Data.Length is reported as the downloaded size in bytes.
            Debug.Log("Data Size = " + result.Data.Length + " byte");
        }
        #endregion CALLBACKS

        private void OnGUI()
        {
            // The screen has three states. NotInitialized shows only SDK Init, Initialized shows
            // the member and file buttons, and any other status, such as InitializeFailed, shows
            // no buttons.
            if (sdkStatus == Status.NotInitialized)
            {
                if (GUILayout.Button("SDK Init"))
                {
                    Init(applicationKey, applicationSecret);
                }                
            }
            else if (sdkStatus == Status.Initialized)
            {
                // A member number of 0 means no member has been read yet. The file buttons stay
                // hidden until OnMemberRead stores a non-zero number.
                if(memberInfoAccessor.memberNo == 0)
                {
                    if (GUILayout.Button("Get Member Info"))
                    {
                        // Init registers the member callbacks and starts their polling, and the
                        // read result arrives on a later poll. Until it does, this button keeps
                        // showing.
                        memberInfoAccessor.Init();
                        memberInfoAccessor.ReadMemberInfomation();
                    }
                }
                else
                {
                    if (GUILayout.Button("BulkCreateAsync"))
                    {
                        // Every request identifies the service as "stove.game_no" with GameNo and
                        // the user as "stove.member_no" with the member number in text form.
                        BulkCreateAsync("stove.game_no", GameNo, "stove.member_no", memberInfoAccessor.memberNo.ToString(), Category, FilePaths, OverWrite);
                    }

                    if (GUILayout.Button("ReadAsync"))
                    {
                        // Passing null for partialFields in place of the serialized field sends no
                        // field selection, and the result is delivered to OnCloudFileRead.
                        ReadAsync("stove.game_no", GameNo, "stove.member_no", memberInfoAccessor.memberNo.ToString(), fileid, null);
                    }

                    if (GUILayout.Button("Read Cloud File Array"))
                    {
                        // Selects the paged overload of ReadAsync, whose result is delivered to
                        // OnCloudFileReadArray.
                        ReadArrayAsync("stove.game_no", GameNo, "stove.member_no", memberInfoAccessor.memberNo.ToString(), pageSize, lastCreatedDate, Category, sortOrder, null);
                    }

                    if (GUILayout.Button("DeleteAsync"))
                    {
                        DeleteAsync("stove.game_no", GameNo, "stove.member_no", memberInfoAccessor.memberNo.ToString(), fileid);
                    }

                    if (GUILayout.Button("DownloadAsync"))
                    {
                        // Passing null for fileCheckSum in place of the serialized field sends the
                        // download without a checksum.
                        DownloadAsync("stove.game_no", GameNo, "stove.member_no", memberInfoAccessor.memberNo.ToString(), fileid, fileFullPath, null);
                    }
                }
            }
        }
        
        /// <summary>
        /// Blocking variant of the bulk upload. An empty or null path list is rejected before any
        /// request is made, and FileCount is taken from the array length, so the two always agree.
        /// </summary>
        public void BulkCreate(string servicetype, string serviceid, string usertype, string userid, string category, string[] filepaths, bool overwrite, int callId = 0)
        {
            if (filepaths == null || filepaths.Length == 0)
            {
                Debug.LogError("CreateBulk Error! No File Selected!");
                return;
            }

            Debug.Log("#################################################");
            string printValue = "BulkCreate called! : servicetype = " + servicetype
                                                      + ", serviceid = " + serviceid
                                                      + ", usertype = " + usertype
                                                      + ", userid = " + userid
                                                      + ", category = " + category
                                                      + ", overwrite = " + overwrite
                                                      + ", callId = " + callId;

            // Every path is appended to the log text on its own line, prefixed with its index.
            for (int i=0; i< filepaths.Length; i++)
            {
                printValue += "\n" + i.ToString() + " : " + filepaths[i];
            }

            CloudFileBulk bulk = new CloudFileBulk
            {
                UserType = usertype as string,
                UserId = userid,
                ServiceType = servicetype,
                ServiceId = serviceid,
                Category = category,
                FileCount = filepaths.Length,
                FileFullPathList = filepaths,
                Overwrite = overwrite,
            };

            // The log text is printed only after the request is issued.
            CloudFileClient.BulkCreate(bulk, callId);

            Debug.Log(printValue);
        }

        /// <summary>
        /// Same checks and payload as BulkCreate, but sent through BulkCreateAsync. The result
        /// comes back through the bulk create handler registered in RegistCloudFileCallback.
        /// </summary>
        public void BulkCreateAsync(string servicetype, string serviceid, string usertype, string userid, string category, string[] filepaths, bool overwrite, int callId = 0)
        {
            if (filepaths == null || filepaths.Length == 0)
            {
                Debug.LogError("CreateBulkAsync Error! No File Selected!");
                return;
            }

            Debug.Log("#################################################");
            string printValue = "BulkCreateAsync called! : servicetype = " + servicetype
                                                          + ", serviceid = " + serviceid
                                                          + ", usertype = " + usertype
                                                          + ", userid = " + userid
                                                          + ", category = " + category
                                                          + ", overwrite = " + overwrite
                                                          + ", callId = " + callId;

            for (int i = 0; i < filepaths.Length; i++)
            {
                printValue += "\n" + i.ToString() + " : " + filepaths[i];
            }

            CloudFileBulk bulk = new CloudFileBulk
            {
                UserType = usertype as string,
                UserId = userid,
                ServiceType = servicetype,
                ServiceId = serviceid,
                Category = category,
                FileCount = filepaths.Length,
                FileFullPathList = filepaths,
                Overwrite = overwrite,
            };

            CloudFileClient.BulkCreateAsync(bulk, callId);

            Debug.Log(printValue);
        }

        /// <summary>
        /// Forwards a single-file read unchanged and then logs the arguments one per line.
        /// </summary>
        public void Read(string serviceType, string serviceId, string userType, string userId, string fileId, string partialFields, int callId = 0)
        {
            Debug.Log("#################################################");

            CloudFileClient.Read(serviceType, serviceId, userType, userId, fileId, partialFields, callId);
            Debug.Log("Read is called!" +
                      "\n serviceType = " + serviceType +
                      "\n serviceId = " + serviceId +
                      "\n userType = " + userType +
                      "\n userId = " + userId +
                      "\n fileId = " + fileId +
                      "\n partialFields = " + partialFields +
                      "\n callId = " + callId);
        }        

        /// <summary>
        /// Asynchronous single-file read, used by the ReadAsync button. The result is delivered to
        /// OnCloudFileRead.
        /// </summary>
        public void ReadAsync(string serviceType, string serviceId, string userType, string userId, string fileId, string partialFields, int callId = 0)
        {
            Debug.Log("#################################################");

            CloudFileClient.ReadAsync(serviceType, serviceId, userType, userId, fileId, partialFields, callId);
            Debug.Log("ReadAsync is called!" +
                        "\n serviceType = " + serviceType +
                        "\n serviceId = " + serviceId +
                        "\n userType = " + userType +
                        "\n userId = " + userId +
                        "\n fileId = " + fileId +
                        "\n partialFields = " + partialFields +
                        "\n callId = " + callId);
        }

        /// <summary>
        /// Uses the Read overload that takes pageSize, lastCreatedDate, category and sortOrder in
        /// place of a file id, which returns an array of files.
        /// </summary>
        public void ReadArray(string serviceType, string serviceId, string userType, string userId, int pageSize, string lastCreatedDate, string category, string sortOrder, string partialFields, int callId = 0)
        {
            CloudFileClient.Read(serviceType, serviceId, userType, userId, pageSize, lastCreatedDate, category, sortOrder, partialFields, callId);
            Debug.Log("ReadArray is called!" +
                      "\n serviceType = " + serviceType +
                      "\n serviceId = " + serviceId +
                      "\n userType = " + userType +
                      "\n userId = " + userId +
                      "\n pageSize = " + pageSize +
                      "\n lastCreatedDate = " + lastCreatedDate +
                      "\n category = " + category +
                      "\n sortOrder = " + sortOrder +
                      "\n partialFields = " + partialFields +
                      "\n callId = " + callId);
        }

        /// <summary>
        /// Asynchronous paged read, used by the Read Cloud File Array button. Unlike the other
        /// request methods, it writes no separator line before its log.
        /// </summary>
        public void ReadArrayAsync(string serviceType, string serviceId, string userType, string userId, int pageSize, string lastCreatedDate, string category, string sortOrder, string partialFields, int callId = 0)
        {
            CloudFileClient.ReadAsync(serviceType, serviceId, userType, userId, pageSize, lastCreatedDate, category, sortOrder, partialFields, callId);
            Debug.Log("ReadArrayAsync is called!" +
                      "\n serviceType = " + serviceType +
                      "\n serviceId = " + serviceId +
                      "\n userType = " + userType +
                      "\n userId = " + userId +
                      "\n pageSize = " + pageSize +
                      "\n lastCreatedDate = " + lastCreatedDate +
                      "\n category = " + category +
                      "\n sortOrder = " + sortOrder +
                      "\n partialFields = " + partialFields +
                      "\n callId = " + callId);
        }

        /// <summary>
        /// The log text is built before the call and printed after it.
        /// </summary>
        public void Delete(string serviceType, string serviceId, string userType, string userId, string fileId, int callId = 0)
        {
            Debug.Log("#################################################");
            string printValue = "Delete called! : serviceType = " + serviceType
                                                      + ", serviceId = " + serviceId
                                                      + ", userType = " + userType
                                                      + ", userId = " + userId
                                                      + ", fileId = " + fileId
                                                      + ", callId = " + callId;

            CloudFileClient.Delete(serviceType, serviceId, userType, userId, fileId, callId);

            Debug.Log(printValue);
        }

        public void DeleteAsync(string serviceType, string serviceId, string userType, string userId, string fileId, int callId = 0)
        {
            Debug.Log("#################################################");
            string printValue = "DeleteAsync called! : serviceType = " + serviceType
                                                      + ", serviceId = " + serviceId
                                                      + ", userType = " + userType
                                                      + ", userId = " + userId
                                                      + ", fileId = " + fileId
                                                      + ", callId = " + callId;

            CloudFileClient.DeleteAsync(serviceType, serviceId, userType, userId, fileId, callId);

            Debug.Log(printValue);
        }

        /// <summary>
        /// Unlike Delete, this prints its arguments before issuing the request.
        /// </summary>
        public void Download(string serviceType, string serviceId, string userType, string userId, string fileId, string fileFullPath, string fileCheckSum, int callId = 0)
        {
            Debug.Log("#################################################");
            string printValue = "Download called! : serviceType = " + serviceType
                                                      + ", serviceId = " + serviceId
                                                      + ", userType = " + userType
                                                      + ", userId = " + userId
                                                      + ", fileId = " + fileId
                                                      + ", fileFullPath = " + fileFullPath
                                                      + ", fileCheckSum = " + fileCheckSum
                                                      + ", callId = " + callId;
            Debug.Log(printValue);

            CloudFileClient.Download(serviceType, serviceId, userType, userId, fileId, fileFullPath, fileCheckSum, callId);
        }

        /// <summary>
        /// Asynchronous download used by the DownloadAsync button. The result, including the bytes
        /// and the destination path, arrives in OnCloudFileDownload.
        /// </summary>
        public void DownloadAsync(string serviceType, string serviceId, string userType, string userId, string fileId, string fileFullPath, string fileCheckSum, int callId = 0)
        {
            Debug.Log("#################################################");
            string printValue = "DownloadAsync called! : serviceType = " + serviceType
                                                      + ", serviceId = " + serviceId
                                                      + ", userType = " + userType
                                                      + ", userId = " + userId
                                                      + ", fileId = " + fileId
                                                      + ", fileFullPath = " + fileFullPath
                                                      + ", fileCheckSum = " + fileCheckSum
                                                      + ", callId = " + callId;
            Debug.Log(printValue);

            CloudFileClient.DownloadAsync(serviceType, serviceId, userType, userId, fileId, fileFullPath, fileCheckSum, callId);
        }
    }
}
