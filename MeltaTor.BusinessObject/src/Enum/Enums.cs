namespace MeltaTor.BusinessObject.Enum
{
    public enum NotificationTypes
    {
        FileExistNotification
    }

    public enum StatusReport
    {
        /// <summary>
        /// Success is 0, so an unset StatusReport field reads as Success.
        /// </summary>
        Success,
        Fail,
        Error
    }

    public enum UserAuthenticationResultCodes
    {
        UserAuthenticationFailed
    }
}
