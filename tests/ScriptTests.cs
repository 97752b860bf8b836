/*
 * Each test starts from an empty Host scene, builds scripts through Editor or by hand, drives them
 * with Host.Play or Host.Touch, and checks the clones by name, position, velocity and colour.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScriptTests {
	/// <summary>
	/// xUnit makes a new instance for each test, so the static scene, repeats and clock are reset
	/// before each one.
	/// </summary>
	public ScriptTests() => Host.Clear();

	static string Spell() => Editor.Spell(Editor.Letters());

	static Color32 Tint(int i) => Editor.Letters()[i].GetComponentsInChildren<Renderer>()[0].material.color;

	[Fact]
	public void StrollSpawnsTheMessageOnlyAfterRestart() {
		Stroll stroll = Editor.Stroll();
		// No Restart, so no letters.
		Host.Play(60);
		Assert.Equal("", Spell());
		stroll.Restart();
		Host.Play(60);
		Assert.Equal("dig", Spell());
		Rigidbody d = Editor.Letters()[0].GetComponent<Rigidbody>();
		Assert.Equal(new Vector3(-10, 0, 0), d.transform.position);
		// 0.02f is the stub Rigidbody's fixed step, which Force-mode AddForce applies per unit of
		// mass.
		Assert.Equal(new Vector3(600 * 0.02f, 0, 0), d.velocity);
		Assert.Equal(new Color32(255, 255, 0, 255), Tint(0));
	}

	[Fact]
	public void StrollSkipsAnEmptySlotAndStopsAfterTheLastLetter() {
		Stroll stroll = Editor.Stroll();
		// Empties the space slot; the expected message has no blanks.
		stroll.space = null;
		Host.Play(1);
		stroll.Restart();
		Host.Play(60 * 20);
		Assert.Equal("digitalmediaanddesignisawesome!cseiscooltoo!", Spell());
		Assert.Equal(new Color32(0, 255, 0, 255), Tint(7));
		// Index 43 is the final "!" of the 44 letters.
		Assert.Equal(new Color32(255, 0, 0, 255), Tint(43));
	}

	[Fact]
	public void ColorTintsEveryRendererOfTheCloneOnly() {
		Rigidbody prefab = Editor.Letter("a");
		// Adds a Renderer on the root beside the face child's, giving two in the tree.
		prefab.gameObject.AddComponent<Renderer>();
		// Passing the Rigidbody returns the clone's Rigidbody, found at the same component index.
		Rigidbody clone = Object.Instantiate(prefab, new Vector3(), Quaternion.identity);
		Color32 c = new Color32(1, 2, 3, 4);
		clone.GetComponent<ColorComponent>().color(c);
		Assert.Equal(new[] { c, c }, clone.GetComponentsInChildren<Renderer>().Select(r => r.material.color));
		// Each cloned Renderer got a new Material, so the prefab keeps the default colour.
		Assert.All(prefab.GetComponentsInChildren<Renderer>(), r => Assert.Equal(new Color32(), r.material.color));
	}

	[Fact]
	public void CubeCollideRemovesItselfAndDestroyerTheOther() {
		GameObject cube = Editor.Make("cube"), ball = Editor.Make("ball"), wall = Editor.Make("wall"), pixel = Editor.Make("pixel");
		cube.AddComponent<CubeCollide>();
		wall.AddComponent<Destroyer>();
		// Touch calls both sides; the destroys land at the end of the Play frame below.
		Host.Touch(ball, cube);
		Host.Touch(wall, pixel);
		Host.Play(1);
		Assert.Equal(new[] { false, true, true, false }, new[] { cube, ball, wall, pixel }.Select(g => (bool)g));
	}

	[Fact]
	public void NozzleSpawnsAPixelLeavingAlongWorldX() {
		Nozzle nozzle = Editor.Make("nozzle", 3, 4).AddComponent<Nozzle>();
		Rigidbody prefab = Editor.Body("pixel");
		prefab.mass = 2;
		nozzle.SpawnPixel(prefab.gameObject);
		GameObject pixel = Editor.Clones("pixel").Single();
		Assert.Equal(new Vector3(3, 4, 0), pixel.transform.position);
		// Forward stays at the default (0, 0, 1), yet the pixel moves along x.
		Assert.Equal(new Vector3(10000, 0, 0), pixel.GetComponent<Rigidbody>().velocity);
	}

	[Fact]
	public void TickerManagerFiresRowZeroWhenTheTimerRunsOut() {
		TickerManager manager = Editor.TickerManager();
		// Adds a sixth nozzle at y = 5.
		manager.nozzles = manager.nozzles.Append(Editor.Make("nozzle", 0, 5).AddComponent<Nozzle>()).ToArray();
		Host.Play(1);
		Assert.Equal(new float[] { 0, 1, 2, 4 }, Editor.Clones("pixel").Select(p => p.transform.position.y));
		Assert.Equal(manager.spawnTime, manager.timer);
	}

	[Fact]
	public void TickerManagerWaitsWhileNotPlayingSkipsEmptyRowsAndWraps() {
		TickerManager manager = Editor.TickerManager();
		manager.isPlaying = false;
		manager.spawnTime = 0;
		Host.Play(3);
		Assert.Empty(Editor.Clones("pixel"));
		manager.isPlaying = true;
		// Thirteen frames give four pixels; one more frame doubles the count.
		Host.Play(13);
		Assert.Equal(4, Editor.Clones("pixel").Length);
		Host.Play(1);
		Assert.Equal(8, Editor.Clones("pixel").Length);
	}

	[Fact]
	public void TickerSpawnsTwoCubesAndPushesCubeRigid() {
		Ticker ticker = Editor.Ticker();
		// The stub keeps forward apart from rotation, so setting forward alone sets the direction.
		ticker.transform.forward = new Vector3(1, 0, 0);
		ticker.CubeRigid.mass = 2;
		Host.Play(3);
		Assert.Equal(new[] { new Vector3(5, 2, 0), new Vector3(5 + 1.1f, 2, 0) }, Editor.Clones("cube").Select(c => c.transform.position));
		Assert.Equal(new Vector3(300, 0, 0), ticker.CubeRigid.velocity);
	}

	[Fact]
	public void PushFiresAProjectileEachFrameAndPixelFlagStopsIt() {
		Push push = Editor.Push("push"), flagged = Editor.Push("flagged");
		// Only push's muzzle faces x; flagged keeps the default forward.
		push.shotPos.forward = new Vector3(1, 0, 0);
		flagged.gameObject.AddComponent<PixelFlag>();
		Host.Play(3);
		Assert.Equal(3, Editor.Clones("push shot").Length);
		Assert.All(Editor.Clones("push shot"), s => Assert.Equal(new Vector3(0, 4, 0), s.transform.position));
		Assert.All(Editor.Clones("push shot"), s => Assert.Equal(new Vector3(10 * 0.02f, 0, 0), s.GetComponent<Rigidbody>().velocity));
		Assert.Empty(Editor.Clones("flagged shot"));
	}
}
