/*
 * Builds one level's objects and then drives them from text commands. Main loads the level and
 * hands each input line to Run. Run either queues input for one frame and calls Host.Frame, or
 * moves an object directly, or prints the scene through Show. Load empties the scene through
 * Application.LoadLevel before MainMenu or Race adds objects, so those two calls must come in that
 * order. The tests call Load and Run directly, and share the static Host state with Main.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Does the host's part of a Unity player: builds the scene named by the argument from the game's
// classes, then reads one command a line from standard input, runs frames through the engine's
// stand-in and prints.
public static class Program
{
	public static void Main(string[] args)
	{
		// With no argument the main menu is built; any other name builds the race objects, as Load
		// shows.
		Load(args.Length > 0 ? args[0] : "MainMenu");
		string line;
		// Stops once Host.log holds the line Quit, which Application.Quit records, or when
		// standard input ends. The check runs before each read, so no line after the quitting
		// command is read.
		while (!Host.log.Contains("Quit") && (line = Console.ReadLine()) != null)
		{
			// A bad command throws: an unknown key name, a number that does not parse, too few
			// words, or a name that Find does not return. The message is printed and the loop goes
			// on with the next line.
			try
			{
				Run(line);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
		}
	}

	public static void Load(string level)
	{
		// Clears the scene and any pending Invoke calls first, since each new GameObject adds
		// itself to Host.scene as it is constructed.
		Application.LoadLevel(level);
		if (level == "MainMenu")
		{
			MainMenu();
		}
		else
		{
			Race();
		}
		// Added last in every level, so its messages come after the other objects' in each frame,
		// as Host.Frame walks the scene in creation order.
		new GameObject("Screenshot").AddComponent<takeScreenshot>();
	}

	public static void Run(string line)
	{
		// A blank or all-space line gives no words, so FirstOrDefault is null and the null case
		// ignores it.
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (word.FirstOrDefault())
		{
			// Runs one frame in which Input.GetKeyDown and GetKey both see the key; Host.Frame
			// clears keysDown at its end, so the press lasts exactly that frame.
			case "key":
				Host.keysDown.Add(Enum.Parse<KeyCode>(word[1]));
				Host.Frame();
				break;
			case "hold":
				// The key is re-added before each frame because every frame clears keysHeld. A
				// held key is seen by Input.GetKey but not by GetKeyDown; hold F 2, for example,
				// gives two frames with F held.
				for (int i = 0; i < int.Parse(word[2]); i++)
				{
					Host.keysHeld.Add(Enum.Parse<KeyCode>(word[1]));
					Host.Frame();
				}
				break;
			case "click":
				// For that one frame, GUI.Button returns true for every rect that holds the point,
				// with x from the left and y from the top; the frame then clears the click.
				Host.click = new Vector3(float.Parse(word[1]), float.Parse(word[2]), 0f);
				Host.Frame();
				break;
			case "frames":
				// A count of zero or less runs no frame.
				for (int i = 0; i < int.Parse(word[1]); i++)
				{
					Host.Frame();
				}
				break;
			case "put":
				// Runs no frame; scripts see the new position in the next frame. Find returns only
				// active objects, so a hidden object's name throws here.
				GameObject.Find(word[1]).transform.position = Vector(word);
				break;
			case "speed":
				// On an object without a Rigidbody, GetComponent gives null and the command
				// throws.
				GameObject.Find(word[1]).GetComponent<Rigidbody>().velocity = Vector(word);
				break;
			case "show":
				Show();
				break;
			case null:
				break;
			default:
				// The line is reported and no frame runs.
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	private static Vector3 Vector(string[] word)
	{
		// Reads words 2 to 4 as x, y and z, as in put Player 3 0 0; float.Parse uses the current
		// culture.
		return new Vector3(float.Parse(word[2]), float.Parse(word[3]), float.Parse(word[4]));
	}

	private static void Show()
	{
		// Host.drawn holds only the textures from the last frame, since each frame clears it
		// first.
		Console.WriteLine("level " + Application.loadedLevelName + ", timeScale " + Time.timeScale + ", volume " + AudioListener.volume + ", drawn: " + string.Join(" ", Host.drawn.Select(texture => texture.name)));
		// Lists every object in creation order, inactive ones included, although GameObject.Find
		// skips inactive ones.
		foreach (GameObject obj in Host.scene)
		{
			Transform transform = obj.transform;
			string text = obj.name + ": active " + obj.active + ", position " + transform.position + ", angles " + transform.eulerAngles + ", scale " + transform.localScale;
			if (obj.GetComponent<Rigidbody>())
			{
				text += ", velocity " + obj.GetComponent<Rigidbody>().velocity;
			}
			if (obj.GetComponent<Animation>())
			{
				text += ", playing " + obj.GetComponent<Animation>().playing;
			}
			if (obj.audio)
			{
				text += ", audio playing " + obj.audio.isPlaying;
			}
			Console.WriteLine(text);
		}
	}

	private static void MainMenu()
	{
		// The menu script sits on an object named Main Camera, which is how the tests find it.
		MainMenuScript menu = new GameObject("Main Camera").AddComponent<MainMenuScript>();
		// Each public GUIStyle field gets an empty style, and each Texture2D field gets a texture
		// named after its field. Drawn textures can then be told apart by name, such as
		// helpTexture or dialogueTex. Fields of other types keep their defaults.
		foreach (FieldInfo field in typeof(MainMenuScript).GetFields())
		{
			if (field.FieldType == typeof(GUIStyle))
			{
				field.SetValue(menu, new GUIStyle());
			}
			else if (field.FieldType == typeof(Texture2D))
			{
				field.SetValue(menu, new Texture2D { name = field.Name });
			}
		}
		menu.BgMusic = new GameObject("BgMusic");
		// Gives BgMusic an AudioSource, so that its audio property is not null.
		menu.BgMusic.AddComponent<AudioSource>();
		new GameObject("AdCallerObject").AddComponent<AdCallerScript>();
		new GameObject("GoogleAnalytics").AddComponent<GoogleAnalyticsV3>();
	}

	private static void Race()
	{
		GameObject player = Box("Player", "Player", Vector3.zero);
		player.AddComponent<Rigidbody>();
		player.AddComponent<PlayerControl>();
		player.AddComponent<controlsofPlayer>();
		MotorAnimation motor = player.AddComponent<MotorAnimation>();
		// All three transforms point at the Player itself.
		motor.player = motor.eventPoint = motor.backHit = player.transform;
		player.AddComponent<endlessmodeControl>();
		player.AddComponent<endlessTallguyControl>();
		MotorCamera camera = new GameObject("Main Camera").AddComponent<MotorCamera>();
		camera.target = player.transform;
		GameObject wall = Box("Wall", "Untagged", new Vector3(-10f, 0f, 0f));
		// The Wall is the only object on layer 8. The camera's mask is 1 << 8 = 256, so
		// Physics.Raycast tests its line of sight against the Wall alone and skips the bikes on
		// layer 0.
		wall.layer = 8;
		camera.lineOfSightMask.value = 1 << wall.layer;
		ObjectController controller = new GameObject("ObjectController").AddComponent<ObjectController>();
		// The x position of bike1 to bike5, in order.
		float[] lanes = { 7.462253f, -1.648953f, 0.5f, 2.5f, 4.5f };
		for (int i = 0; i < lanes.Length; i++)
		{
			// Rival i+1 starts at x lanes[i] and z 10 + 5i, so bike1 to bike5 sit at z 10, 15, 20,
			// 25 and 30.
			GameObject bike = Box("bike" + (i + 1), "Opponent", new Vector3(lanes[i], 0f, 10f + 5f * i));
			bike.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
			bike.AddComponent<Rigidbody>();
			bike.AddComponent<Animation>();
			Opponentendless rival = bike.AddComponent<Opponentendless>();
			rival.player = player.transform;
			rival.opponent = bike.transform;
			rival.punch = new AnimationClip { name = "punch", length = 0.5f };
			rival.idle = new AnimationClip { name = "idle", length = 1f };
			rival.attack = new AnimationClip { name = "attack", length = 1f };
			rival.stunt = new AnimationClip { name = "stunt", length = 2f };
			rival.race = new AnimationClip { name = "race", length = 1f };
			rival.wheelFL = new GameObject(bike.name + " wheelFL").transform;
			rival.wheelRL = new GameObject(bike.name + " wheelRL").transform;
			// Stores the bike's transform in the ObjectController field of the same name, found by
			// reflection. If there is no public field named bike1 to bike5, GetField gives null
			// and this line throws.
			typeof(ObjectController).GetField(bike.name).SetValue(controller, bike.transform);
		}
		new GameObject("handleArrow").AddComponent<handleArrow>();
	}

	// A box 1 wide, 3 high and 2 long, so that a rival's side rays, 1 above it, meet the Player alongside.
	private static GameObject Box(string name, string tag, Vector3 position)
	{
		GameObject obj = new GameObject(name);
		obj.tag = tag;
		obj.transform.position = position;
		obj.AddComponent<BoxCollider>().size = new Vector3(1f, 3f, 2f);
		return obj;
	}
}
