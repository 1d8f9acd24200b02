namespace FenneRio
{
    /// <summary>
    /// Callbacks of the Tittle swing-sensor plugin: TittleAndroidPlugin calls the listener that
    /// SetListener gave it as the plugin's messages arrive. UseTittle implements it.
    /// </summary>
    public interface TittleAndroidPluginListener
    {
        void TittleDidFinishTittleLinkInitializing();
        void TittleDidFinishTittleLink(int failCode, string failDescription);
        void TittleDidChangeStatus(int status, string statusDescription);
        void TittleUnmountedClub();
        void TittleMountedClub(string club);
        void TittleDidChangeClub(string club);
        void TittleDidRecvSwingData(SwingData shotData);
        void TittleDidChangeBatteryLevel(short batteryLevel);
        void TittleDidChangeSwingStep(int swingStep);
    }
}
