// The engine's part of the game, and no more: builds the game scene (level 6) as the editor's scene
// would hold it, calls each script's Start once and Update every frame, delivers NGUI's touches as
// the OnPress and OnClick messages, and loads the level that a script asks for. Commands come from
// standard input, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public class BusScene
{
	// A power of two, so that the clock's sums stay exact.
	public const float Step = 0.125f;
	public const string Usage = "usage: pref KEY [VALUE] | num N | start | press NAME | release NAME | click NAME | run SECONDS | show";
	public List<GameObject> objects = new List<GameObject>();
	// The objects that carry the scripts, in the order that their Start and Update are called.
	public List<GameObject> scripted = new List<GameObject>();
	public GameObject bus;

	// hud 1 is GamePlayPanal, 2 GamePlayPanal2. Each object is named after the field it fills.
	public BusScene(int hud)
	{
		bus = Get("bus");
		bus.AddComponent<Rigidbody>();
		bus.AddComponent<CarControl>();
		variablesClass2 stops = bus.AddComponent<variablesClass2>();
		stops.Bus = bus;
		Fill(stops);
		for (int i = 9; i <= 16; i++)
			Get("stop" + i + "Position").transform.position = new Vector3(10 * i, 0, 5 * i);
		scripted.Add(bus);
		Fill(Script(hud == 2 ? typeof(GamePlayPanal2) : typeof(GamePlayPanal)));
		Fill(Script(typeof(LevelPanalClass)));
		Get("adManager").tag = "AdManager";
		Get("adManager").AddComponent<AdManager>();
		Get("dashBoardCamera").GetComponent<Camera>().enabled = false;
		foreach (string hidden in new[] { "PausePanal", "LosePanal", "LevelPanal" })
			Get(hidden).SetActive(false);
	}

	public GameObject Find(string name)
	{
		GameObject go = objects.Find(o => o.name == name);
		if (go == null)
			throw new ArgumentException("no object named " + name);
		return go;
	}

	GameObject Get(string name)
	{
		GameObject go = objects.Find(o => o.name == name);
		if (go == null)
		{
			go = new GameObject(name);
			objects.Add(go);
		}
		return go;
	}

	Component Script(Type type)
	{
		GameObject go = Get(type.Name);
		scripted.Add(go);
		return go.AddComponent(type);
	}

	// Fills each empty object field of the script with the object named after the field, and each
	// component field (Camera, UILabel, UISlider) with such a component on it.
	void Fill(Component script)
	{
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.GetValue(script) != null)
				continue;
			if (field.FieldType == typeof(GameObject))
				field.SetValue(script, Get(field.Name));
			else if (field.FieldType.IsSubclassOf(typeof(Component)))
				field.SetValue(script, Get(field.Name).AddComponent(field.FieldType));
		}
	}

	public void Send(string message)
	{
		foreach (GameObject go in scripted)
			go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
	}

	public void Run(float seconds)
	{
		for (float t = 0; t < seconds; t += Step)
		{
			Time.deltaTime = Step * Time.timeScale;
			Send("Update");
		}
	}

	public void Press(string name, bool pressed)
	{
		Find(name).SendMessage("OnPress", pressed);
	}

	public void Click(string name)
	{
		Find(name).SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}

	// Loads the level that `start` or a script asked for: only the game scene, level 6, is here.
	public static BusScene Load(int hud)
	{
		Application.isLoadingLevel = false;
		if (Application.loadedLevel != 6)
		{
			Console.WriteLine("level " + Application.loadedLevel + " is not in this project: only the game scene, level 6, is");
			return null;
		}
		BusScene scene = new BusScene(hud);
		scene.Send("Start");
		Console.WriteLine("level 6 loaded");
		return scene;
	}

	static void Show(BusScene scene)
	{
		Console.WriteLine("timeScale " + Time.timeScale);
		Console.WriteLine("volume " + AudioListener.volume);
		Console.WriteLine("level " + Application.loadedLevel);
		Console.WriteLine("num " + BusStop.num);
		if (scene == null)
			return;
		Console.WriteLine("TimeLable " + scene.Find("TimeLable").GetComponent<UILabel>().text);
		Console.WriteLine("SpeedLable " + scene.Find("SpeedLable").GetComponent<UILabel>().text);
		Console.WriteLine("TimeSlider " + scene.Find("TimeSlider").GetComponent<UISlider>().sliderValue);
		foreach (GameObject go in scene.objects)
		{
			Console.WriteLine(go.name + " " + go.activeSelf);
			Camera camera = go.GetComponent<Camera>();
			if (camera != null)
				Console.WriteLine(go.name + ".enabled " + camera.enabled);
		}
		Transform bus = scene.bus.transform;
		Console.WriteLine("bus.position " + bus.position);
		Console.WriteLine("bus.yaw " + bus.rotation.eulerAngles.y);
		Console.WriteLine("bus.speed " + Vector3.Dot(scene.bus.rigidbody.velocity, bus.forward));
	}

	public static void Main(string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		int hud = args.Length > 0 && args[0] == "2" ? 2 : 1;
		BusScene scene = null;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				switch (word.Length > 0 ? word[0] : "")
				{
					case "pref" when word.Length == 3:
						if (int.TryParse(word[2], out int whole))
							PlayerPrefs.SetInt(word[1], whole);
						else
							PlayerPrefs.SetFloat(word[1], float.Parse(word[2]));
						break;
					case "pref" when word.Length == 2:
						int stored = PlayerPrefs.GetInt(word[1], int.MinValue);
						Console.WriteLine(word[1] + " " + (stored != int.MinValue ? stored : PlayerPrefs.GetFloat(word[1])));
						break;
					case "num" when word.Length == 2:
						BusStop.num = int.Parse(word[1]);
						break;
					case "start":
						Application.LoadLevel(6);
						break;
					case "show":
						Show(scene);
						break;
					case "press" or "release" or "click" or "run" when scene == null:
						Console.WriteLine("no scene is loaded: type start");
						break;
					case "press" when word.Length == 2:
						scene.Press(word[1], true);
						break;
					case "release" when word.Length == 2:
						scene.Press(word[1], false);
						break;
					case "click" when word.Length == 2:
						scene.Click(word[1]);
						break;
					case "run" when word.Length == 2:
						scene.Run(float.Parse(word[1]));
						break;
					default:
						Console.WriteLine(Usage);
						break;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e.GetBaseException().Message);
			}
			if (Application.isLoadingLevel)
				scene = Load(hud);
		}
	}
}
