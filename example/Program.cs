// The start: builds the scene as the editor would, plays it and prints what each script did.
using System;
using System.Linq;
using UnityEngine;

// Each builder makes the script's object and the objects its fields point at; Host.Play runs their
// Start, if any, on the first frame.
Stroll stroll = Editor.Stroll();
TickerManager manager = Editor.TickerManager();
Ticker ticker = Editor.Ticker();
Editor.Push("push");
Editor.Push("flagged").gameObject.AddComponent<PixelFlag>();
// Snapshot of pixel clones, so each frame can pick out the new ones.
GameObject[] pixels = Editor.Clones("pixel");
// At the default step of 1/60 s, this is 19 seconds of game time.
for (int frame = 0; frame < 60 * 19; frame++) {
	Host.Play(1);
	// The player's button.
	if (frame == 0) stroll.Restart();
	GameObject[] before = pixels;
	pixels = Editor.Clones("pixel");
	// Except compares references, so only pixels created this frame remain.
	GameObject[] fired = pixels.Except(before).ToArray();
	// Nozzles are matched by position, since Editor puts nozzle i at (0, i, 0); FindIndex gives -1
	// when no nozzle matches.
	if (fired.Length > 0)
		Console.WriteLine($"frame {frame}: nozzles {string.Join(", ", fired.Select(p => Array.FindIndex(manager.nozzles, n => n.transform.position == p.transform.position)))} fired pixels from {string.Join(" ", fired.Select(p => p.transform.position))} at {fired[0].GetComponent<Rigidbody>().velocity}");
	// Frame 2 ends the third Play call.
	if (frame == 2)
		Console.WriteLine($"after 3 frames: cubes at {string.Join(" ", Editor.Clones("cube").Select(c => c.transform.position))}, CubeRigid's velocity {ticker.CubeRigid.velocity}; push fired {Editor.Clones("push shot").Length}, flagged fired {Editor.Clones("flagged shot").Length}");
}
// Only clones count, so the letter prefabs made by Editor.Stroll are left out.
ColorComponent[] letters = Editor.Letters();
Console.WriteLine($"message: {Editor.Spell(letters)}");
foreach (ColorComponent l in letters)
	Console.WriteLine($"{l.gameObject.name} {l.GetComponentsInChildren<Renderer>()[0].material.color} from {l.transform.position} at {l.GetComponent<Rigidbody>().velocity}");

// Indexing [0] throws if no pixel or cube clone is left.
GameObject wall = Editor.Make("wall"), pixel = Editor.Clones("pixel")[0], cube = Editor.Clones("cube")[0], ball = Editor.Make("ball");
wall.AddComponent<Destroyer>();
// Destroy only queues the object, so the Play below is what removes it.
Host.Touch(wall, pixel);
Host.Touch(cube, ball);
Host.Play(1);
Console.WriteLine($"still there: wall {(bool)wall}, pixel {(bool)pixel}; cube {(bool)cube}, ball {(bool)ball}");

// The editor's part: scene objects and placeholder prefabs, with the scripts' fields filled in.
public static class Editor {
	public static GameObject Make(string name, float x = 0, float y = 0) {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	public static Rigidbody Body(string name) => Make(name).AddComponent<Rigidbody>();

	/// <summary>
	/// Matches the exact name plus "(Clone)" only, so prefabs and clones of clones don't match, and
	/// cloned children keep their plain names.
	/// </summary>
	public static GameObject[] Clones(string name) => GameObject.FindObjectsOfType<GameObject>().Where(g => g.name == name + "(Clone)").ToArray();

	public static ColorComponent[] Letters() => GameObject.FindObjectsOfType<ColorComponent>().Where(c => c.gameObject.name.EndsWith("(Clone)")).ToArray();

	/// <summary>
	/// Strips the suffix, then maps the slot names "space" and "ex" to a blank and "!".
	/// </summary>
	public static string Spell(ColorComponent[] letters) => string.Concat(letters.Select(l => l.gameObject.name.Replace("(Clone)", "").Replace("space", " ").Replace("ex", "!")));

	/// <summary>
	/// The Renderer sits on a child, which Instantiate copies along with a Material of its own.
	/// </summary>
	public static Rigidbody Letter(string name) {
		Rigidbody letter = Body(name);
		letter.gameObject.AddComponent<ColorComponent>();
		Make(name + " face").AddComponent<Renderer>().transform.SetParent(letter.transform);
		return letter;
	}

	/// <summary>
	/// Each name must be a public Stroll field, or GetField returns null and SetValue throws.
	/// </summary>
	public static Stroll Stroll() {
		Stroll stroll = Make("stroll").AddComponent<Stroll>();
		foreach (string name in "ex a c d e g i l m n o s t w space".Split())
			typeof(Stroll).GetField(name).SetValue(stroll, Letter(name));
		stroll.start = Make("start", -10);
		stroll.end = Make("end", 10);
		return stroll;
	}

	/// <summary>
	/// Five nozzles stacked at y = 0 to 4 share one pixel prefab.
	/// </summary>
	public static TickerManager TickerManager() {
		TickerManager manager = Make("ticker manager").AddComponent<TickerManager>();
		manager.pixelPrefabs = new[] { Body("pixel").gameObject };
		manager.nozzles = Enumerable.Range(0, 5).Select(i => Make("nozzle", 0, i).AddComponent<Nozzle>()).ToArray();
		manager.isPlaying = true;
		manager.spawnTime = 1;
		return manager;
	}

	public static Ticker Ticker() {
		Ticker ticker = Make("ticker").AddComponent<Ticker>();
		ticker.SpawnPoint01 = Make("spawn point", 5, 2);
		ticker.Cube = Make("cube");
		ticker.Cube.AddComponent<CubeCollide>();
		ticker.CubeRigid = Body("cube rigid");
		return ticker;
	}

	public static Push Push(string name) {
		Push push = Make(name).AddComponent<Push>();
		push.projectile = Body(name + " shot");
		push.shotPos = Make(name + " muzzle").transform;
		return push;
	}
}
