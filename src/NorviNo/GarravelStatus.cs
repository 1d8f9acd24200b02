namespace NorviNo
{
    /// <summary>
    /// Link state of the GarraVel putter sensor. NorviNoInterface maps the native status (1
    /// connecting, 2 connected, else disconnected) by hand, so the values carry no meaning.
    /// </summary>
    public enum GarravelStatus
    {
        Unavailable,
        Connecting,
        Connected,
        Disconnected,
    }

    /// <summary>
    /// Why the link is Unavailable; None while it is not.
    /// </summary>
    public enum UnavailableReason
    {
        None,
        BluetoothNotSupported,
        NotFoundConnectableDevice,
        AlreadyConnectedOtherDevice,
    }

    /// <summary>
    /// Commands the app sends to the sensor, as GarravelPacket accepts them: the IPC.CMD.SEND codes.
    /// </summary>
    public enum OpCommand : byte
    {
        COMMAND_GARRAVEL_CHECK_READY = IPC.CMD.SEND.CHECK_READY,
        COMMAND_REQUEST_CHANGE_MODE = IPC.CMD.SEND.CHANGE_MODE,
        COMMAND_GARRAVEL_CHECK_SLEEP_MODE = IPC.CMD.SEND.CHECK_SLEEP_MODE,
        COMMAND_REQUEST_SET_TARGET_DISTANCE = IPC.CMD.SEND.SEND_TARGET_DISTANCE,
        COMMAND_REQUEST_SET_GREEN_SPEED = IPC.CMD.SEND.SEND_GREEN_SPEED,
        COMMAND_REQUEST_SET_SPEED_OFFSET = IPC.CMD.SEND.SEND_SPEED_OFFSET,
        COMMAND_REQUEST_SET_CENTER_OFFSET = IPC.CMD.SEND.SEND_CENTER_OFFSET,
        COMMAND_SEND_GREEN_COUNT_AND_SCORE = IPC.CMD.SEND.SEND_COUNT_AND_SCORE,
    }
}
