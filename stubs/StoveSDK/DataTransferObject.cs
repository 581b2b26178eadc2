// Stand-in for the Stove PC SDK (StoveSDKforUnity.Desktop.DataTransferObject): the records its clients hand back.
namespace StoveSDKforUnity.Desktop.DataTransferObject
{
    public class OwnershipInfo
    {
        public string ServiceId = "";
        public int ServiceCode;
        public int OwnershipCode;
        public long PurchaseDate;
    }

    public class MemberInfo
    {
        public long MemberNo;
        public string JabberId = "";
    }

    public class CloudFileError
    {
        public string Code = "";
        public string Message = "";
    }

    public class CloudFileInfo
    {
        public string FileId = "";
        public string CreatedDate = "";
        public string FileCheckSum = "";
        public string LinkCdn = "";
        public string Link = "";
        public long FileSize;
        public string UpdatedDate = "";
        public string FileType = "";
        public string FilePath = "";
        public string Category = "";
        public string ServiceId = "";
        public string ServiceType = "";
        public string UserId = "";
        public string UserType = "";
        public string FileName = "";
        public CloudFileError Error = new CloudFileError();
    }

    public class CloudFileBulk
    {
        public string UserType;
        public string UserId;
        public string ServiceType;
        public string ServiceId;
        public string Category;
        public int FileCount;
        public string[] FileFullPathList;
        public bool Overwrite;
    }
}

namespace StoveSDKforUnity.Desktop.DataTransferObject.ClientResult
{
    public class OwnershipReadResult<T>
    {
        public int CallId;
        public T Info;
    }

    public class OwnershipReadBelongingResult<T>
    {
        public int CallId;
        public T Info;
    }

    public class MemberReadResult
    {
        public int CallId;
        public MemberInfo Info = new MemberInfo();
    }

    public class SessionConnectResult
    {
        public int CallId;
    }

    public class SessionDisconnectResult
    {
        public int CallId;
    }

    public class SessionLoginResult
    {
        public int CallId;
    }

    public class SessionLogoutResult
    {
        public int CallId;
        public int ReasonCode;
        public string ReasonDescription = "";
    }

    public class SessionSystemMessageResult
    {
        public int CallId;
        public string FromJabberId = "";
        public string TargetType = "";
        public string NoticeType = "";
        public string Category = "";
        public string TransactionId = "";
        public long Timestamp;
        public string Message = "";
    }

    public class CloudFileBulkCreateResult
    {
        public int CallId;
        public CloudFileInfo[] Info;
    }

    public class CloudFileReadResult<T>
    {
        public int CallId;
        public T Info;
    }

    public class CloudFileDeleteResult
    {
        public int CallId;
    }

    public class CloudFileDownloadResult
    {
        public int CallId;
        public string FileFullPath = "";
        public byte[] Data;
    }
}
