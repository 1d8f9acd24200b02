/// <summary>
/// StringTable positions of the sensor dialog's texts (ConnectSensor). Passed straight to
/// StringTable.GetString, so plain ushort constants.
/// </summary>
public static class _STRING_TABLE
{
    public const ushort _SENSOR_STATUS_CONNECT      = 183;  // Connecting to the sensor.
    public const ushort _CONNECT_SENSOR_TITLE       = 310;  // Sensor connection information
    public const ushort _SENSOR_STATUS_DISCONNECT   = 311;  // Disconnect
    public const ushort _SENSOR_CONNECT             = 312;  // Connect
    public const ushort _SENSOR_CLOSE               = 313;  // Close
    // No practice/real club text in StringTable's lists; the two unused positions after the
    // data-network dialog (852-855) in the downloaded table.
    public const ushort _USE_GOLFCLUB_TYPE_01       = 856;
    public const ushort _USE_GOLFCLUB_TYPE_02       = 857;
}
