// Stand-in for Unity's Input: the host sets keys, mouse buttons, mouse position and typed text;
// the Down/Up queries come from the change since the previous frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow,
		F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		Mouse0, Mouse1, Mouse2
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), previous = new HashSet<KeyCode>(), frameHeld = new HashSet<KeyCode>();
		static string typed = "", frameTyped = "";

		/// <summary>
		/// mousePosition is a plain settable field here, while Unity's is read-only and follows the
		/// pointer. It keeps whatever the host last wrote and goes back to zero on Reset.
		/// </summary>
		public static Vector3 mousePosition;
		public static string inputString { get { return frameTyped; } }

		// host-facing
		public static void SetKey(KeyCode key, bool down) { if (down) held.Add(key); else held.Remove(key); }
		public static void SetMouseButton(int button, bool down) { SetKey(KeyCode.Mouse0 + button, down); }
		public static void Type(string text) { typed += text; }

		internal static void BeginFrame()
		{
			previous.Clear();
			previous.UnionWith(frameHeld);
			frameHeld.Clear();
			frameHeld.UnionWith(held);
			frameTyped = (GetKeyDown(KeyCode.Backspace) ? "\b" : "") + typed;
			typed = "";
		}

		internal static void Reset()
		{
			held.Clear(); previous.Clear(); frameHeld.Clear();
			typed = frameTyped = "";
			mousePosition = Vector3.zero;
		}

		public static bool GetKey(KeyCode key) { return frameHeld.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return frameHeld.Contains(key) && !previous.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !frameHeld.Contains(key) && previous.Contains(key); }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

		public static bool anyKeyDown
		{
			get { foreach (KeyCode k in frameHeld) if (!previous.Contains(k)) return true; return false; }
		}
	}
}
