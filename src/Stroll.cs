/*
 * Spawns a message as a timed stream of letter prefabs, each tinted and pushed from the start
 * marker toward the end marker. Start builds two parallel arrays, letters and colors, both 53
 * entries long, and schedules Run every 0.3333 seconds. Each Run call spawns at most one entry and
 * advances letterIndex, so Restart replays the message from the beginning.
 */
using UnityEngine;

public class Stroll : MonoBehaviour {
	private Color32 yellow = new Color32 (255, 255, 0, 255);
	private Color32 red = new Color32 (255, 0, 0, 255);
	private Color32 green = new Color32 (0, 255, 0, 255);
	private Color32 aqua = new Color32 (0, 255, 255, 255);
	private Color32 magenta = new Color32 (255, 0, 255, 255);
	private Color32 blue = new Color32 (0, 0, 255, 255);
	private Color32 black = new Color32 (0, 0, 0, 255);

	public Rigidbody ex;
	public Rigidbody a;
	public Rigidbody c;
	public Rigidbody d;
	public Rigidbody e;
	public Rigidbody g;
	public Rigidbody i;
	public Rigidbody l;
	public Rigidbody m;
	public Rigidbody n;
	public Rigidbody o;
	public Rigidbody s;
	public Rigidbody t;
	public Rigidbody w;
	public Rigidbody space;

	/// <summary>
	/// Starting at 100, past the 53 entries, means Run spawns nothing until Restart sets the index
	/// to 0.
	/// </summary>
	public int letterIndex = 100;
	public GameObject start;
	public GameObject end;

	public Rigidbody[] letters;
	public Color32[] colors;

	// Use this for initialization
	void Start () {
		letters = new Rigidbody[]{d, i, g, i, t, a, l, space, m, e, d, i, a, space, a, n, d, space, d, e, s, i, g, n, space, i, s, space, a, w, e, s, o, m, e, ex, space, c, s, e, space, i, s, space, c, o, o, l, space, t, o, o, ex};

		// Each color pairs with the letter at the same index, so both arrays must keep equal
		// lengths.
		colors = new Color32[]{yellow, yellow, yellow, yellow, yellow, yellow, yellow, 
						green, green, green, green, green, green, 
						aqua, aqua, aqua, aqua,
						blue, blue, blue, blue, blue, blue, blue,
						magenta, magenta, magenta,
						red, red, red, red, red, red, red, red,
						black,
						blue, blue, blue, blue,
						aqua, aqua, aqua,
						green, green,green, green, green,
						yellow, yellow, yellow, yellow,
						red};

    	InvokeRepeating("Run", 0f, 0.3333f);
	}

	public void Restart()
	{
		letterIndex = 0;
	}

	// Update is called once per frame
	void Update () {
	
	}

	void Run()
	{
		if (letterIndex < letters.Length)
		{
			// An unassigned letter slot tests false, so it is skipped, but the index still
			// advances and its time slot passes.
			if (letters[letterIndex])
			{
				SpawnLetter(colors[letterIndex], letters[letterIndex]);
			}
			letterIndex++;
		}
	}

	public void SpawnLetter(Color32 c, Rigidbody prefab)
	{
		Rigidbody letter = Instantiate(prefab, new Vector3(start.transform.position.x, start.transform.position.y, start.transform.position.z), Quaternion.identity);
		letter.GetComponent<ColorComponent>().color(c);
		// The push grows with the start-to-end gap on X only; a 10 unit gap gives a force of 300.
		letter.AddForce(new Vector3(((end.transform.position.x - start.transform.position.x) * 30), 0, 0));
	}
}
