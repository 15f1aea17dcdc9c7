// The host's part of the engine stand-in (see ../../README.md): what the engine's player does
// around the scripts. The example and the tests call these; the scripts never do.
//   Host.Reset(prefsFile)        clears the scene, input, time, mixers and the UI pointer, and keeps
//                                PlayerPrefs in the given file
//   Host.RunFrames(n)            runs n frames of 1/60 s (times Time.timeScale)
//   Host.SetScreen(w, h)         the screen size in pixels
//   Host.SetPlatform(p)          the platform that Application.platform answers (Android at first)
//   Host.SetTouches(tapCount, points...)   fingers held at these points (none: all lifted)
//   Host.Tap(point, tapCount)    one finger down for the next frame, lifted the frame after
//   Host.SetPointer(point, down) the mouse position and whether its button 0 is held
//   Host.SetKey(name, down)      holds or releases a key: "w", "s", "a", "d", "up", "down", "space"...
//   Host.Click(name, count)      a UI click on the active object of that name: its Button's
//                                onClick and its IPointerClickHandlers; the pointer is over the UI
//                                for the next frame. False when no such object is active.

namespace UnityEngine
{
    public static class Host
    {
        public static void Reset(string prefsFile)
        {
            Engine.Reset();
            Input.Reset();
            Physics.Reset();
            Audio.AudioMixer.all.Clear();
            EventSystems.EventSystem.current = null;
            EventSystems.EventSystem.pointerOverUI = false;
            Application.platform = RuntimePlatform.Android;
            PlayerPrefs.Use(prefsFile);
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) Engine.Frame();
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        public static void SetPlatform(RuntimePlatform platform) => Application.platform = platform;

        public static void SetTouches(int tapCount, params Vector2[] points)
        {
            Input.tapCount = tapCount;
            Input.fingers = points;
        }

        public static void Tap(Vector2 point, int tapCount)
        {
            SetTouches(tapCount, point);
            Input.liftAfterFrame = true;
        }

        public static void SetPointer(Vector2 point, bool down)
        {
            Input.pointer = point;
            Input.pointerDown = down;
        }

        public static void SetKey(string name, bool down)
        {
            if (down) Input.keys.Add(name);
            else Input.keys.Remove(name);
        }

        public static bool Click(string name, int count = 1)
        {
            var target = GameObject.Find(name);
            if (target == null) return false;
            EventSystems.EventSystem.pointerOverUI = true;
            foreach (var button in target.GetComponents<UI.Button>()) button.onClick.Invoke();
            foreach (var handler in target.GetComponents<EventSystems.IPointerClickHandler>())
                handler.OnPointerClick(new EventSystems.PointerEventData { clickCount = count });
            return true;
        }
    }
}
