/*
 * Declares an empty component that derives from SingletonMonoBehaviour with itself as the type
 * argument.
 */
using UnityEngine;
using com.kleberswf.lib.core;

public class PlayerInfo : SingletonMonoBehaviour<PlayerInfo>
{
}
