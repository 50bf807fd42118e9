// Stand-in for Unity's engine API: Time, Application, Input, Screen and Debug.
using System;
using System.Collections.Generic;

namespace UnityEngine {
public static class Time {
    public static float deltaTime { get; private set; }
    public static float unscaledDeltaTime { get; private set; }
    public static float time { get; private set; }
    public static float realtimeSinceStartup { get; private set; }
    public static int frameCount { get; private set; }
    public static float timeScale { get; set; }
    public static float fixedDeltaTime { get; set; }
    static Time() { Reset(); }
    internal static void Reset() {
        deltaTime = unscaledDeltaTime = time = realtimeSinceStartup = 0f;
        frameCount = 0;
        timeScale = 1f;
        fixedDeltaTime = 0.02f;
    }
    internal static void Advance(float step) {
        frameCount++;
        unscaledDeltaTime = step;
        deltaTime = step * timeScale;
        time += deltaTime;
        realtimeSinceStartup += step;
    }
}

public static class Application {
    public static string persistentDataPath { get; internal set; }
    public static string version { get { return "4.3"; } }
    public static int targetFrameRate { get; set; }
    public static string loadedLevelName { get; internal set; }
    public static AsyncOperation LoadLevelAsync(string name) {
        Engine.sLevel = name;
        return Engine.sLevelOp = new AsyncOperation();
    }
    /// <summary>
    /// Quit here only sets a flag and sends OnApplicationQuit to awoken behaviours, and the process
    /// keeps running, while a Unity player shuts down.
    /// </summary>
    public static void Quit() {
        if (Engine.QuitRequested) return;
        Engine.QuitRequested = true;
        foreach (Behaviour b in Engine.sBehaviours.ToArray()) if (b.Alive() && b.mAwoken) Engine.Send(b, "OnApplicationQuit");
    }
}

public class AsyncOperation : YieldInstruction {
    public bool isDone { get; internal set; }
}

public enum KeyCode { Escape = 27 }

public static class Input {
    internal static HashSet<KeyCode> sUp = new HashSet<KeyCode>();
    public static bool GetKeyUp(KeyCode key) { return sUp.Contains(key); }
    internal static Vector3 sMouse;
    public static Vector3 mousePosition { get { return sMouse; } }
}

public static class Screen {
    /// <summary>
    /// Fixed sizes here; Unity reports the actual screen or window size.
    /// </summary>
    public static int width { get { return 960; } }
    public static int height { get { return 640; } }
}

public static class Debug {
    static void Write(string level, object message) { Console.Error.WriteLine("[" + level + "] " + message); }
    public static void Log(object message) { Write("Log", message); }
    public static void LogWarning(object message) { Write("Warning", message); }
    public static void LogError(object message) { Write("Error", message); }
    public static void LogException(Exception exception) { Write("Exception", exception); }
}
}
