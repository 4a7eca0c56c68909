/*
 * Mirrors the UnityEngine.Debug logging calls as static methods with empty bodies, so every
 * message routed through them, such as the ad handler's click logs, produces no output.
 */
using UnityEngine;

public class BribeviaDebug : MonoBehaviour {

    public static void Log(object message)
    {

    }

    public static void Log(object message, UnityEngine.Object context)
    {

    }

    public static void LogError(object message)
    {

    }

    public static void LogError(object message, UnityEngine.Object context)
    {

    }

    public static void LogException(System.Exception exception)
    {

    }

    public static void LogError(System.Exception exception, UnityEngine.Object context)
    {

    }

    public static void LogWarning(object message)
    {

    }

    public static void LogWarning(object message, UnityEngine.Object context)
    {

    }

    /// <summary>
    /// The lowercase print lets callers write BribeviaDebug.print; it also discards its message.
    /// </summary>
    public static void print(object message)
    {
         
    }
}
