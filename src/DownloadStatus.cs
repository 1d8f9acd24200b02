namespace ObnoTro.Asset
{
    /// <summary>
    /// State of the APK file download, as DefaultAndroidPlugin.GetApkFileDownloadStatus returns it
    /// (UpdateAPK compares the int with these values).
    /// </summary>
    public enum DownloadStatus
    {
        DOWNLOAD_START,
        DOWNLOADING,
        DOWNLOAD_END,
    }

    /// <summary>
    /// Result of the APK file download, as DefaultAndroidPlugin.GetApkFileDownloadResult returns it.
    /// </summary>
    public enum DownloadResult
    {
        NO_ERROR,           // no error, continue
        SUCCESS_END,
        DOWNLOAD_FAIL,
        FILESAVE_FAIL,
    }
}
