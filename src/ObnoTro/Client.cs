/*
 * Defines enums for a client connection's lifecycle status and the reason it disconnected.
 */
using System.Net.Sockets;
using UnityEngine;
using PublicClass;

namespace ObnoTro
{
	public enum ClientStatus
	{
		Idle,
		Connecting,
		Connected,
		Reconnecting,
		Disconnected
	}
	
	public enum DisconnectReason
	{
		None,
		Unknown,
		FailConnect,
		LostConnection
	}
}
