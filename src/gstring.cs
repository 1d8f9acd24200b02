/// <summary>
/// StringTable positions of the login-type page's texts (InitApp_1_1_SelectLoginType).
/// </summary>
public enum gstring
{
    GoogleLogin = 477,
    FacebookLogin = 478,
    QuaveVexLogin = 479,
    StateLine = 480,
    SelectLoginTypeWaitMsg = 532,
    WeChatLogin = 845,      // downloaded table: between "WeChat" (844) and the WeChat login errors (846-851)
}
