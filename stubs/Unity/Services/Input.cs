// Stand-in for Unity's UnityEngine.Input (the engine is not here). "No input" unless the host or
// a test scripts it through UnityStandIn.Platform (touches, mouse, key presses), frame by frame.
using UnityStandIn;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32 }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        public static int touchCount => Platform.Touches.Count;
        public static Touch GetTouch(int index) => Platform.Touches[index];

        public static Vector3 mousePosition => Platform.MousePosition;
        public static bool GetMouseButton(int button) => Platform.MouseHeld(button, false);
        public static bool GetMouseButtonDown(int button) => Platform.MouseHeld(button, false) && !Platform.MouseHeld(button, true);
        public static bool GetMouseButtonUp(int button) => !Platform.MouseHeld(button, false) && Platform.MouseHeld(button, true);

        public static bool GetKeyDown(KeyCode key) => Platform.KeyPressed(key);
    }
}
