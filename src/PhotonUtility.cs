/*
 * Shared Photon networking types: cloud regions, event handler delegates, connection states,
 * disconnect cause codes and custom authentication providers.
 */
using System;
using ExitGames.Client.Photon;
using UnityEngine;


public enum CloudServerRegion
{
    EU,
    US,
    Asia,
    Japan
}




public delegate void DataEventHandlerFunction(CEvent e);
public delegate void EventHandlerFunction();

public enum ConnectionState
{
    Disconnected,
    Connecting,
    Connected,
    Disconnecting,
    InitializingApplication
}

public enum DisconnectCause
{
    ExceptionOnConnect = 1023,
    SecurityExceptionOnConnect = 1022,
    /// <summary>
    /// The obsolete names share their values with their replacements, so the old and new names
    /// compare equal.
    /// </summary>
    [Obsolete("Replaced by clearer: DisconnectByClientTimeout")]
    TimeoutDisconnect = 1040,
    DisconnectByClientTimeout = 1040,
    InternalReceiveException = 1039,
    [Obsolete("Replaced by clearer: DisconnectByServerTimeout")]
    DisconnectByServer = 1041,
    DisconnectByServerTimeout = 1041,
    DisconnectByServerLogic = 1043,
    DisconnectByServerUserLimit = 1042,
    Exception = 1026,
    InvalidRegion = 0x7ff4,
    MaxCcuReached = 0x7ff5
}




/// <summary>
/// The enum is backed by a byte, so each value fits in one byte, and None takes the top value, 255.
/// </summary>
public enum CustomAuthenticationType : byte
{
    Custom = 0,
    Steam = 1,
    Facebook = 2,
    None = 255
}
