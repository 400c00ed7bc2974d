// The host's part of the game (what Unity does): loads the scenes, runs the frames, turns commands into input
// and contacts, and prints what the screen shows. Program.cs feeds it standard input; the tests drive it too.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Drives the Engine for one game. Each command steps whole frames and then calls Report, which
/// prints only what changed since the last report.
/// </summary>
public class Host
{
	/// <summary>
	/// One object pair kept in contact by Touch. entered becomes true once Enter has been sent, so
	/// later frames send Stay and End knows an Exit is owed.
	/// </summary>
	class Contact
	{
		public GameObject obj, mover;
		public bool entered;
	}

	readonly TextWriter output;
	readonly List<Contact> contacts = new List<Contact>();
	/// <summary>
	/// shownScene starts null, so the first Report always prints the scene. shownScreen starts
	/// empty, so an empty screen at start is not printed.
	/// </summary>
	string shownScene, shownScreen = "";
	bool shownCursor = true;

	public Host(TextWriter output)
	{
		this.output = output;
		Engine.Reset();
		Scenes.Register();
		// SendContacts is handed to the engine as its physics step, so contacts are re-sent while
		// frames run.
		Engine.physics = SendContacts;
		// Only the first stack trace line is kept, so each error prints on one line.
		Engine.onError = e => output.WriteLine("error: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace.Split('\n')[0].Trim());
	}

	public bool Quit { get { return Application.quitRequested; } }

	public void Start(string scene)
	{
		Engine.Load(scene);
		// One frame runs before the first report, so the report shows the scene after it has
		// stepped once.
		Frames(1);
		Report();
	}

	// one command; false when the game has quit
	public bool Execute(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # step nothing and print nothing.
		if (words.Length == 0 || words[0].StartsWith("#")) return !Quit;
		string arg = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "wait": Frames(Seconds(arg)); break;
			// The key is held for one frame and released for one more, so both the down and the up
			// edge are seen. An unknown key steps no frames.
			case "key": if (Press(arg, true)) { Frames(1); Press(arg, false); Frames(1); } break;
			case "hold": Press(arg, true); Frames(1); break;
			case "release": Press(arg, false); Frames(1); break;
			case "mouse": if (Mouse(words)) Frames(1); break;
			case "click": if (Mouse(words)) { Input.SetMouseButton(0, true); Frames(1); Input.SetMouseButton(0, false); Frames(1); } break;
			// Everything after the word "type" is typed with its inner spaces kept. Substring(4)
			// holds because the trimmed line starts with "type".
			case "type": Input.Type(line.Trim().Substring(4).TrimStart()); Frames(1); break;
			// The mover defaults to the object named WhiluZ.
			case "touch": Touch(arg, words.Length > 2 ? words[2] : "WhiluZ"); Frames(1); break;
			case "leave": Leave(arg, words.Length > 2 ? words[2] : "WhiluZ"); Frames(1); break;
			// The rest of the line is the name, so names with spaces work.
			case "show": Show(line.Trim().Substring(4).Trim()); break;
			default: output.WriteLine("unknown command: " + words[0] + " (wait, key, hold, release, mouse, click, type, touch, leave, show)"); break;
		}
		Report();
		return !Quit;
	}

	// numbers read the same in every locale
	static bool Number(string text, out float value)
	{
		return float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value);
	}

	int Seconds(string text)
	{
		float s;
		// Seconds are rounded to whole fixed steps. With a 0.02 s step, "wait 1.5" is 75 frames. A
		// negative or unreadable value gives 0 frames.
		if (Number(text, out s) && s >= 0) return (int)Math.Round(s / Engine.FixedStep);
		output.WriteLine("wait takes seconds, as in: wait 1.5");
		return 0;
	}

	public void Frames(int count)
	{
		// Stops early once the game has quit.
		for (int i = 0; i < count && !Quit; i++) Engine.Step();
	}

	bool Press(string name, bool down)
	{
		KeyCode key;
		// mouse0 to mouse2 are tried before KeyCode names. Names starting with a digit are refused
		// because Enum.TryParse accepts numeric text as any enum value.
		if (name.StartsWith("mouse") && name.Length == 6 && name[5] >= '0' && name[5] <= '2') Input.SetMouseButton(name[5] - '0', down);
		else if (Enum.TryParse(name, true, out key) && !char.IsDigit(name[0])) Input.SetKey(key, down);
		else
		{
			output.WriteLine("unknown key: " + name);
			return false;
		}
		return true;
	}

	// GUI pixels, from the top-left
	bool Mouse(string[] words)
	{
		float x, y;
		if (words.Length < 3 || !Number(words[1], out x) || !Number(words[2], out y))
		{
			output.WriteLine("mouse and click take X Y in pixels from the top-left");
			return false;
		}
		// Commands count y from the top and Input.mousePosition counts from the bottom. At 600
		// high, y 100 becomes 500.
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		return true;
	}

	GameObject Find(string name)
	{
		GameObject o = GameObject.Find(name);
		// A Unity object tests false when it is null or destroyed.
		if (!o) output.WriteLine("no object named " + name);
		return o;
	}

	// the mover comes into contact with the object: inside a trigger, or resting on top of a solid
	public void Touch(string name, string moverName)
	{
		GameObject obj = Find(name), mover = Find(moverName);
		if (!obj || !mover) return;
		if (!obj.collider || !mover.collider)
		{
			output.WriteLine((obj.collider ? moverName : name) + " has no collider to touch with");
			return;
		}
		// A trigger puts the mover 0.5 above the object's centre. A solid stacks it on top by half
		// their heights: scales 1 and 2 put it 1.5 above.
		float rise = Trigger(obj, mover) ? 0.5f : (Mathf.Abs(obj.transform.localScale.y) + Mathf.Abs(mover.transform.localScale.y)) / 2;
		mover.transform.position = obj.transform.position + Vector3.up * rise;
		// The same pair is never listed twice; touching again only moves the mover.
		if (!contacts.Any(c => c.obj == obj && c.mover == mover)) contacts.Add(new Contact { obj = obj, mover = mover });
	}

	// the mover moves off, clear of the object
	public void Leave(string name, string moverName)
	{
		// Matches by name, so every pair with those names ends. ToList is needed because End
		// removes from contacts inside the loop.
		foreach (Contact c in contacts.Where(c => c.obj.name == name && c.mover.name == moverName).ToList())
		{
			End(c);
			// Places the mover 1.5 beyond touching distance, which is past the +1 slack
			// SendContacts allows.
			float clear = (Mathf.Abs(c.obj.transform.localScale.y) + Mathf.Abs(c.mover.transform.localScale.y)) / 2 + 1.5f;
			c.mover.transform.position = c.obj.transform.position + Vector3.up * clear;
		}
	}

	static bool Trigger(GameObject a, GameObject b) { return a.collider.isTrigger || b.collider.isTrigger; }

	// a contact lasts while the two overlap and both still have their colliders
	void SendContacts()
	{
		// Iterates a copy because contacts are removed here, and message handlers may change the
		// list.
		foreach (Contact c in contacts.ToList())
		{
			// A pair that lost an object or a collider is dropped without an Exit.
			if (!c.obj || !c.mover || !c.obj.collider || !c.mover.collider) { contacts.Remove(c); continue; }
			Vector3 d = c.mover.transform.position - c.obj.transform.position, a = c.obj.transform.localScale, b = c.mover.transform.localScale;
			// The pair overlaps while the x and y gaps stay within the summed half scales plus 1;
			// z is ignored. Two unit scales end at a gap over 2.
			if (Mathf.Abs(d.x) > (Mathf.Abs(a.x) + Mathf.Abs(b.x)) / 2 + 1 || Mathf.Abs(d.y) > (Mathf.Abs(a.y) + Mathf.Abs(b.y)) / 2 + 1) { End(c); continue; }
			// While collision detection is off the pair is kept, but nothing is sent and entered
			// stays false, so Enter comes once detection is back on.
			if (c.mover.rigidbody && !c.mover.rigidbody.detectCollisions) continue;
			Send(c, c.entered ? "Stay" : "Enter");
			c.entered = true;
		}
	}

	void End(Contact c)
	{
		contacts.Remove(c);
		// Exit is sent only after an Enter, and only if both sides still exist with colliders.
		if (c.entered && c.obj && c.mover && c.obj.collider && c.mover.collider) Send(c, "Exit");
	}

	void Send(Contact c, string phase)
	{
		if (Trigger(c.obj, c.mover))
		{
			c.obj.SendMessage("OnTrigger" + phase, c.mover.collider);
			// Re-checked because the first handler may destroy either object.
			if (c.obj && c.mover) c.mover.SendMessage("OnTrigger" + phase, c.obj.collider);
			return;
		}
		// normal points from the object toward the mover, and each side receives the normal that
		// points toward itself. A mover above gives (0,1,0) and a point at the centre of the top
		// face.
		Vector3 normal = Normal(c.mover.transform.position - c.obj.transform.position);
		Vector3 size = c.obj.transform.localScale;
		Vector3 point = c.obj.transform.position + new Vector3(normal.x * size.x, normal.y * size.y, normal.z * size.z) * 0.5f;
		c.obj.SendMessage("OnCollision" + phase, Hit(c.mover, point, -normal));
		if (c.obj && c.mover) c.mover.SendMessage("OnCollision" + phase, Hit(c.obj, point, normal));
	}

	static Collision Hit(GameObject other, Vector3 point, Vector3 normal)
	{
		return new Collision { collider = other.collider, contacts = new[] { new ContactPoint { point = point, normal = normal } } };
	}

	// the face of the box that the direction leaves by
	static Vector3 Normal(Vector3 d)
	{
		// Ties go to y, and z wins only when strictly larger than y. A zero direction gives up.
		if (Mathf.Abs(d.x) > Mathf.Abs(d.y) && Mathf.Abs(d.x) > Mathf.Abs(d.z)) return new Vector3(Math.Sign(d.x), 0, 0);
		if (Mathf.Abs(d.z) > Mathf.Abs(d.y)) return new Vector3(0, 0, Math.Sign(d.z));
		return new Vector3(0, d.y < 0 ? -1 : 1, 0);
	}

	// the object's place, turn and scale, then each component's public fields
	void Show(string name)
	{
		GameObject o = Find(name);
		if (!o) return;
		Transform t = o.transform;
		output.WriteLine(o.name + " at " + t.position + " turned " + Euler(t.rotation) + " scale " + t.localScale + (t.parent != null ? " in " + t.parent.name : ""));
		foreach (Component c in o.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			var fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => !f.FieldType.IsArray);
			// An "enabled" field is shown as "(off)" rather than as a value.
			bool off = fields.Any(f => f.Name == "enabled" && !(bool)f.GetValue(c));
			output.WriteLine("  " + c.GetType().Name + (off ? " (off)" : "") + ": "
				+ string.Join(" ", fields.Where(f => f.Name != "enabled").Select(f => f.Name + "=" + Text(f.GetValue(c)))));
			// Cleared after printing, so the next show lists only sounds played since.
			if (c is AudioSource) ((AudioSource)c).played = "";
		}
	}

	// Unity's Euler angles (z, then x, then y), in degrees from 0 to 360
	static Vector3 Euler(Quaternion q)
	{
		// The clamp keeps rounding just past 1 from making Asin return NaN.
		double x = Math.Asin(Math.Max(-1, Math.Min(1, 2 * (q.w * q.x - q.y * q.z))));
		double y = Math.Atan2(2 * (q.w * q.y + q.x * q.z), 1 - 2 * (q.x * q.x + q.y * q.y));
		double z = Math.Atan2(2 * (q.w * q.z + q.x * q.y), 1 - 2 * (q.x * q.x + q.z * q.z));
		// C# % keeps the sign, so 360 is added first: -90 becomes 270.
		Func<double, float> deg = a => (float)((a * 180 / Math.PI + 360) % 360);
		return new Vector3(deg(x), deg(y), deg(z));
	}

	static string Text(object value)
	{
		Material m = value as Material;
		if (m != null) return Text(m.GetTexture("_MainTex")) + " offset " + m.mainTextureOffset + " colour " + m.color;
		// A destroyed object tests false and prints "none".
		if (value is UnityEngine.Object) return (UnityEngine.Object)value ? ((UnityEngine.Object)value).name : "none";
		// Floats print with at most two decimals in the invariant culture: 1.234 prints as "1.23".
		if (value is float) return ((float)value).ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
		return value == null ? "none" : value.ToString();
	}

	// what changed: the scene loaded, and the controls on the screen
	void Report()
	{
		if (Application.loadedLevelName != shownScene)
		{
			shownScene = Application.loadedLevelName;
			output.WriteLine("scene: " + shownScene);
		}
		// White is the default colour and is left out.
		string screen = string.Join(Environment.NewLine, GUI.screen.Select(c => "  " + c + (c.color.Equals(Color.white) ? "" : " colour " + c.color)));
		if (screen != shownScreen)
		{
			shownScreen = screen;
			output.WriteLine(screen.Length == 0 ? "screen: (no controls)" : "screen:" + Environment.NewLine + screen);
		}
		if (Screen.showCursor != shownCursor)
		{
			shownCursor = Screen.showCursor;
			output.WriteLine(shownCursor ? "cursor: shown" : "cursor: hidden");
		}
		if (Quit) output.WriteLine("the game quit");
	}
}
