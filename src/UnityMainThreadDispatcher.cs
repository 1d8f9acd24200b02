using com.kleberswf.lib.core;

/// <summary>
/// InitApp creates it at start. Nothing is handed to it: MobileClient already reads the network
/// from its Update, on the main thread.
/// </summary>
public class UnityMainThreadDispatcher : SingletonMonoBehaviour<UnityMainThreadDispatcher>
{
}
