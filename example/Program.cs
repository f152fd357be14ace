// The example plays the engine's part: it builds a scene in code and runs one frame per line of input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Builds the menu, tracks or race scene and plays it a frame per typed line.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Load(args[0]);
		string line;
		while ((line = Console.ReadLine()) != null)
			Console.WriteLine(Frame(line));
	}

	/// <summary>
	/// Builds the named scene from an empty one and sends Awake and Start once.
	/// </summary>
	public static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Time.deltaTime = 0.5f;
		if (scene == "menu")
			Menu();
		else if (scene == "tracks")
			Tracks();
		else
			Race();
		Send("Awake");
		Send("Start");
	}

	/// <summary>
	/// Runs one frame with the input of one line, and returns what the scene shows after it.
	/// </summary>
	public static string Frame(string line)
	{
		Input.keys.Clear();
		Input.mouseButtonDown = Input.mouseButton = false;
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < words.Length; i++)
		{
			if (Enum.TryParse(words[i], out KeyCode key))
				Input.keys.Add(key);
			else if (words[i] == "click" || words[i] == "hold")
			{
				Input.mouseButtonDown = words[i] == "click";
				Input.mouseButton = true;
				Input.mousePosition = new Vector3(Number(words[++i]), Number(words[++i]), 0);
			}
			else if (words[i] == "toggle")
				((Toggle)Object.FindObjectOfType(typeof(Toggle))).isOn ^= true;
			else if (words[i] == "car")
			{
				Transform car = GameObject.FindGameObjectWithTag("Player").transform;
				float speed = Number(words[++i]);
				car.eulerAngles = new Vector3(0, Number(words[++i]), 0);
				car.GetComponent<Rigidbody>().velocity = car.forward * speed;
			}
			else
				Send(words[i]);
		}
		foreach (Rigidbody body in Object.FindObjectsOfType(typeof(Rigidbody)))
			body.transform.position += body.velocity * Time.deltaTime;
		Send("Update");
		Send("LateUpdate");
		Send("OnGUI");
		return ">" + string.Concat(Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().Select(Describe));
	}

	/// <summary>
	/// Three cars, the settings and the Play button.
	/// </summary>
	public static void Menu()
	{
		MenuScript menu = new GameObject("Menu").AddComponent<MenuScript>();
		for (int i = 1; i <= 3; i++)
			menu.menuCars.Add(new MenuScript.MenuCar { car = new GameObject("Car" + i), resourceName = "Car" + i });
		menu.shouldRotateCar = true;
		Settings(out menu.lapField, out menu.opponentField, out menu.circuit, out menu.PlayGameBtn);
	}

	/// <summary>
	/// Four tracks with the first shown, the settings and the Play button.
	/// </summary>
	public static void Tracks()
	{
		RaceDetail detail = new GameObject("TrackMenu").AddComponent<RaceDetail>();
		detail.tracks = Enumerable.Range(1, 4).Select(i => new GameObject("Track" + i)).ToArray();
		foreach (GameObject track in detail.tracks.Skip(1))
			track.SetActive(false);
		Settings(out detail.lapField, out detail.opponentField, out detail.circuit, out detail.PlayGameBtn);
	}

	/// <summary>
	/// The Player car, the follow and side cameras, the brake and accelerate buttons and two sets of skid marks.
	/// </summary>
	public static void Race()
	{
		GameObject car = new GameObject("Car") { tag = "Player" };
		car.AddComponent<Rigidbody>();
		car.AddComponent<Car_Controller>();
		GameObject follow = new GameObject("Camera");
		follow.AddComponent<Camera>();
		follow.AddComponent<PlayerCamera>();
		GameObject side = new GameObject("SideCamera");
		side.AddComponent<Camera>();
		side.AddComponent<CameraMovement>().target = car.transform;
		Button("Brake_UI", 20).gameObject.AddComponent<UIButton>();
		Button("Accelerate_UI", 680).gameObject.AddComponent<UIButton>();
		SkidMarks("Left_SkidMarks");
		SkidMarks_Left skids = SkidMarks("Right_SkidMarks");
		new GameObject("BackPress").AddComponent<BackPressButton>().skids = skids;
		new GameObject("RacePress").AddComponent<RacePressButton>().skids = skids;
	}

	static void Settings(out InputField lapField, out InputField opponentField, out Toggle circuit, out GUITexture playGameBtn)
	{
		lapField = new GameObject("Laps").AddComponent<InputField>();
		opponentField = new GameObject("Opponents").AddComponent<InputField>();
		circuit = new GameObject("Circuit").AddComponent<Toggle>();
		playGameBtn = Button("Play", 350);
	}

	/// <summary>
	/// A button 100 pixels square, 20 pixels above the bottom of the screen.
	/// </summary>
	static GUITexture Button(string name, float x)
	{
		GUITexture texture = new GameObject(name).AddComponent<GUITexture>();
		texture.pixelInset = new Rect { x = x, y = 20, width = 100, height = 100 };
		return texture;
	}

	static SkidMarks_Left SkidMarks(string name)
	{
		SkidMarks_Left marks = new GameObject(name).AddComponent<SkidMarks_Left>();
		marks.left = new GameObject(name + "_Left");
		marks.right = new GameObject(name + "_Right");
		return marks;
	}

	static void Send(string message)
	{
		foreach (GameObject go in Object.FindObjectsOfType(typeof(GameObject)))
			go.SendMessage(message);
	}

	/// <summary>
	/// An object's name, with a field's text, the toggle's state, or a camera's or car's position and rotation.
	/// </summary>
	static string Describe(GameObject go)
	{
		string text = " " + go.name;
		if (go.GetComponent<InputField>())
			text += "=" + go.GetComponent<InputField>().text;
		if (go.GetComponent<Toggle>())
			text += "=" + go.GetComponent<Toggle>().isOn;
		if (go.GetComponent<Camera>() || go.name.StartsWith("Car"))
			text += "@" + go.transform.position + go.transform.eulerAngles;
		return text;
	}

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);
}
