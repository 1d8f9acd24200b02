/// <summary>
/// Unit names compared with CCManager's unit getters, so typed as the GolfParameter enums.
/// </summary>
public class ConvertCenter
{
    public static class UNIT_LENGTH { public const GolfParameter.UNIT_LENGTH UL_METER = GolfParameter.UNIT_LENGTH.UL_METTER; }
}
