// The host: does Unity's part for the scripts in src/. It builds in code the plainest scene that the
// scripts look up, wires the inspector fields, runs 60 frames a second and takes typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Vuforia;

/// <summary>
/// Holds the handles of the built scene. The constructor builds the scene and runs the first frame.
/// Run turns each command into Input, GvrViewer or GameController calls and moves time on through
/// Engine.Frame. Show reads the scene back as text.
/// </summary>
public class Host
{
	// Each screen of "Canvas": its name after "Canvas", its children, and the children of its VR twin
	// in "CanvasVR" when they are not the same names followed by "VR" ("-": no twin).
	static readonly string[][] Pantallas = {
		new[] { "ChooseVR", "VRQuestionText VRPositiveAnswerText VRNegativeAnswerText", "-" },
		new[] { "Gamemode", "AppNameText TrainingModeText CompetitionModeText TestsModeText" },
		new[] { "TrainingMode", "TrainingModeScoreText" },
		new[] { "CompetitionMode", "CompetitionModeScoreText RecordText Vida1 Vida2 Vida3" },
		new[] { "CompetitionLose", "LoseText LoseRestartText LoseBackText" },
		new[] { "Pause", "PauseText ContinueText BackText RecenterText" },
		new[] { "Countdown", "CountdownText" },
		new[] { "Info", "AppNameTextInfo AuthorNameTextInfo MadeWithTextInfo ModelsTextInfo SoundsTextInfo FontTextInfo" },
		new[] { "TestsDifficulty", "TestsModeDifficultyText EasyText DifficultText" },
		new[] { "TestsEasy", "TestsEasyLevelsText EasyLevel1Image EasyLevel2Image EasyLevel3Image EasyLevel4Image EasyLevel5Image EasyLevel6Image" },
		new[] { "TestsDifficult", "TestsDifficultLevelsText DifficultLevel1Image DifficultLevel2Image DifficultLevel3Image DifficultLevel4Image DifficultLevel5Image DifficultLevel6Image" },
		new[] { "TestLevel", "TestLevelScoreText TestLevelScorePurposeText" },
		new[] { "TestInfo", "TestInfoText TestInfoOkText" },
		new[] { "TestInfoEnd", "TestInfoEndText TestInfoEndBackText TestInfoEndRetryText" },
		new[] { "Configuration", "ConfigurationText GvrActivateText ConfigurationGvrToggle ConfigurationGvrToggleText ManualVelocity SliderVelocidad",
			"ConfigurationTextVR VuforiaActivateTextVR ConfigurationVuforiaToggle" },
	};

	// Each command that takes arguments: how many, and from which one on they are numbers.
	static readonly (string, int, int)[] Argumentos = {
		("wait", 1, 1), ("focus", 1, 2), ("drag", 4, 1), ("look", 2, 1), ("marker", 4, 2), ("toggle", 2, 3), ("slider", 2, 2),
	};

	/// <summary>
	/// The constructor fills its inspector fields. Run can call any of its public parameterless
	/// methods by name, as a button press.
	/// </summary>
	public readonly GameController game;
	public readonly GameObject guantes, leftHandMarker, rightHandMarker;
	/// <summary>
	/// Set when Application.Quit raises quitting; it stops Frames and the read loop in Program.
	/// </summary>
	public bool ended;

	/// <summary>Builds the scene and runs its first frame, where the scripts' Start methods run.</summary>
	public Host ()
	{
		// Clears the scene, pending invokes and coroutines, clocks and input, so a new Host starts
		// from an empty scene.
		Engine.Reset ();
		var controlador = new GameObject ("GameController");
		game = controlador.AddComponent<GameController> ();
		controlador.AddComponent<TextosController> ();
		controlador.AddComponent<AudioSource> ();
		controlador.AddComponent<AudioSource> ();

		// Euler (0, -90, 0) turns forward (0, 0, 1) into (-1, 0, 0). From x 50.8 the view
		// therefore faces down the x axis, past the gloves at 49.5 toward the ball at 40. Both
		// cameras below copy this pose.
		var camara = Objeto ("Camara", null, new Vector3 (50.8f, 1.5f, 0));
		camara.transform.rotation = Quaternion.Euler (0, -90, 0);
		game.cameraObject = Camara ("Camera", camara);
		game.arCameraObject = Camara ("ARCamera", camara);
		game.arCameraObject.gameObject.AddComponent<VideoBackgroundBehaviour> ();
		game.arCameraObject.gameObject.AddComponent<HideExcessAreaBehaviour> ();
		game.arCameraObject.gameObject.AddComponent<VuforiaBehaviour> ();
		game.gvrViewerMain = Objeto ("GvrViewerMain", null, Vector3.zero).AddComponent<GvrViewer> ();
		Objeto ("GvrReticle", null, Vector3.zero);
		Objeto ("Estadio", null, Vector3.zero);

		guantes = Objeto ("guantes", null, new Vector3 (49.5f, 1.5f, 0));
		Solido (guantes, new Vector3 (0.5f, 1f, 1.6f));
		guantes.AddComponent<GuantesController> ().separacionGuantesPantalla = 1;
		leftHandMarker = Marcador ("leftHandMarker", -0.6f);
		rightHandMarker = Marcador ("rightHandMarker", 0.6f);
		// Centred at (50, 2, 0), this trigger spans x 49 to 51, y 0 to 4 and z -4 to 4.
		// Physics.Paso sends OnTriggerExit to a ball whose box stops touching it.
		var area = Objeto ("areaGol", null, new Vector3 (50, 2, 0)).AddComponent<BoxCollider> ();
		area.size = new Vector3 (2, 4, 8);
		area.isTrigger = true;

		// As an asset the ball itself is outside the scene, while its clones are in it. Show lists
		// balls by the "pelota" tag.
		var pelota = Engine.Asset (Objeto ("pelota", null, new Vector3 (40, 1, 0)));
		pelota.tag = "pelota";
		game.pelotaCloneController = pelota.AddComponent<PelotaController> ();
		game.pelotaCloneController.rb = pelota.AddComponent<Rigidbody> ();
		// AddForce divides by mass, so an impulse of 1 adds 5 to this ball's velocity.
		game.pelotaCloneController.rb.mass = 0.2f;
		// Against the gloves' 0.5 wide box, this cube touches them while their centres are less
		// than (0.22 + 0.5) / 2 = 0.36 apart on x.
		pelota.AddComponent<BoxCollider> ().size = new Vector3 (0.22f, 0.22f, 0.22f);
		game.pelotaCloneController.sombra = Engine.Asset (new GameObject ("sombra"));

		// Clips and sprites carry only a name. AudioSource.Play prints the clip's name and Show
		// prints each image's sprite name, so sounds and level results show up in the output.
		game.audioChutar = new AudioClip { name = "chutar" };
		game.audioParada = new AudioClip { name = "parada" };
		game.audioGameOver = new AudioClip { name = "gameover" };
		game.audioSilbato = new AudioClip { name = "silbato" };
		game.audioCheer = new AudioClip { name = "cheer" };
		game.audioAmbiente = new AudioClip { name = "ambiente" };
		game.successLevel = new Sprite { name = "successLevel" };
		game.failLevel = new Sprite { name = "failLevel" };

		var canvas = Objeto ("Canvas", null, Vector3.zero);
		var canvasVR = Objeto ("CanvasVR", null, Vector3.zero);
		// {"TrainingMode", "TrainingModeScoreText"} makes CanvasTrainingMode with
		// TrainingModeScoreText under Canvas, and CanvasTrainingModeVR with
		// TrainingModeScoreTextVR under CanvasVR. Vida1 to Vida3 keep their names in the twin but
		// take the tag "vidavr" instead of "vida".
		foreach (string[] p in Pantallas) {
			Pantalla ("Canvas" + p [0], canvas, p [1].Split (' '), "vida");
			if (p.Length == 2) {
				Pantalla ("Canvas" + p [0] + "VR", canvasVR, p [1].Split (' ').Select (n => n.StartsWith ("Vida") ? n : n + "VR").ToArray (), "vidavr");
			} else if (p [2] != "-") {
				Pantalla ("Canvas" + p [0] + "VR", canvasVR, p [2].Split (' '), "vidavr");
			}
		}

		Application.quitting += () => ended = true;
		// This first frame calls Start on every behaviour, before any Update.
		Engine.Frame ();
	}

	static GameObject Objeto (string nombre, GameObject padre, Vector3 posicion)
	{
		var go = new GameObject (nombre);
		go.transform.position = posicion;
		go.transform.parent = padre?.transform;
		return go;
	}

	/// <summary>
	/// Each camera is a child that shares its parent's pose. The "MainCamera" tag lets Camera.main
	/// return the first enabled one. On each Update its GvrHead sets it to the parent's rotation
	/// times the head pose.
	/// </summary>
	static UnityEngine.Camera Camara (string nombre, GameObject camara)
	{
		var go = Objeto (nombre, camara, camara.transform.position);
		go.tag = "MainCamera";
		go.transform.rotation = camara.transform.rotation;
		go.AddComponent<GvrHead> ();
		return go.AddComponent<UnityEngine.Camera> ();
	}

	static void Solido (GameObject go, Vector3 tamano)
	{
		go.AddComponent<Renderer> ().material.shader = Shader.Find ("Standard");
		go.AddComponent<BoxCollider> ().size = tamano;
	}

	/// <summary>
	/// The marker sits at the gloves' x and height, offset along z. Its "guante" child holds the
	/// box, renderer and controller, and Show prints that child's position.
	/// </summary>
	static GameObject Marcador (string nombre, float z)
	{
		var marcador = Objeto (nombre, null, new Vector3 (49.5f, 1.5f, z));
		var guante = Objeto ("guante", marcador, marcador.transform.position);
		Solido (guante, new Vector3 (0.5f, 0.6f, 0.6f));
		guante.AddComponent<GuanteMarcadorController> ();
		return marcador;
	}

	/// <summary>
	/// The component comes from the name, checked in this order: "Vida…" or "…Image…" gets an
	/// Image, "…Toggle" a Toggle, "Slider…" a Slider, and anything else a Text. So
	/// ConfigurationGvrToggleText and ManualVelocity both get a Text.
	/// </summary>
	static void Pantalla (string nombre, GameObject padre, string[] hijos, string tagVida)
	{
		var pantalla = Objeto (nombre, padre, Vector3.zero);
		foreach (string hijo in hijos) {
			var go = Objeto (hijo, pantalla, Vector3.zero);
			if (hijo.StartsWith ("Vida") || hijo.Contains ("Image")) {
				go.AddComponent<Image> ();
				go.tag = hijo.StartsWith ("Vida") ? tagVida : go.tag;
			} else if (hijo.EndsWith ("Toggle")) {
				go.AddComponent<Toggle> ();
			} else if (hijo.StartsWith ("Slider")) {
				go.AddComponent<Slider> ();
			} else {
				go.AddComponent<Text> ();
			}
		}
	}

	/// <summary>
	/// Runs seconds × 60 frames, rounded, so 0.5 gives 30 frames and Time.FrameTime gives 1. It
	/// stops as soon as ended is set.
	/// </summary>
	public void Frames (float segundos)
	{
		for (int i = 0; i < Math.Round (segundos * 60) && !ended; i++) {
			Engine.Frame ();
		}
	}

	/// <summary>Runs one command line; returns what it prints besides the game's own log.</summary>
	public string Run (string linea)
	{
		string[] a = linea.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) {
			return "";
		}
		float N (int i) => float.Parse (a [i], CultureInfo.InvariantCulture);
		// A listed command needs more than cuantos words, and its words from numeros to cuantos
		// must parse as numbers. "drag" needs five words with words 1 to 4 numeric. For "toggle",
		// Range (3, 0) is empty, so only the count is checked. Extra words pass and are ignored.
		foreach ((string orden, int cuantos, int numeros) in Argumentos) {
			if (a [0] == orden && (a.Length <= cuantos || Enumerable.Range (numeros, cuantos + 1 - numeros).Any (i => !float.TryParse (a [i], CultureInfo.InvariantCulture, out _)))) {
				return "bad arguments: " + linea.Trim () + "\n";
			}
		}
		switch (a [0]) {
		case "wait":
			Frames (N (1));
			return "";
		case "key":
			// Input.FinDeFrame clears the key when this frame ends, so GetKeyDown (Escape) is true
			// in this one frame only.
			Input.PressKey (KeyCode.Escape);
			Engine.Frame ();
			return "";
		case "focus":
			// Any word but "on" sends false, and no frame is run.
			Engine.Broadcast ("OnApplicationFocus", a [1] == "on");
			return "";
		case "drag":
			// One Began frame at the start point, then 29 Moved frames at i / 29 of the way (the
			// 29th reaches the end point), then one Ended frame there: 31 frames in all. "drag 0 0
			// 290 0" moves 10 pixels a frame.
			Input.SetTouch (TouchPhase.Began, new Vector2 (N (1), N (2)));
			Engine.Frame ();
			for (int i = 1; i < 30; i++) {
				Input.SetTouch (TouchPhase.Moved, new Vector2 (N (1) + (N (3) - N (1)) * i / 29, N (2) + (N (4) - N (2)) * i / 29));
				Engine.Frame ();
			}
			Input.SetTouch (TouchPhase.Ended, new Vector2 (N (3), N (4)));
			Engine.Frame ();
			return "";
		case "look":
			// No frame runs here, so the cameras turn only on their GvrHead's next Update.
			GvrViewer.Instance.SetHeadPose (N (1), N (2));
			return "";
		case "marker":
			// Any side but "left" moves the right marker.
			GameObject marcador = a [1] == "left" ? leftHandMarker : rightHandMarker;
			if (marcador == null) {
				return "the markers are gone\n";
			}
			marcador.transform.position = new Vector3 (N (2), N (3), N (4));
			return "";
		case "toggle":
		case "slider":
			GameObject control = GameObject.Find (a [1]);
			if (control == null) {
				return a [1] + " is not shown\n";
			}
			if (a [0] == "toggle") {
				// The value is set first, then the game's change handler is called directly, with
				// no frame run.
				control.GetComponent<Toggle> ().isOn = a [2] == "on";
				game.OnConfigurationGameControlChanged ();
			} else if (control.GetComponent<Slider> ().enabled) {
				control.GetComponent<Slider> ().value = N (2);
				game.OnConfigurationVelocityControlChanged ();
			} else {
				return a [1] + " is disabled\n";
			}
			return "";
		case "show":
			return Show ();
		}
		// Any other word must match, case included, a public parameterless instance method of
		// GameController.
		MethodInfo boton = typeof (GameController).GetMethod (a [0], BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
		if (boton == null) {
			return "unknown command: " + a [0] + "\n";
		}
		boton.Invoke (game, null);
		// A press comes inside a frame: the rest of that frame runs, destroys included.
		Frames (Time.FrameTime);
		return "";
	}

	/// <summary>The yaw and pitch in degrees, to a tenth, of the view that a rotation turns forward to.</summary>
	public static (double yaw, double pitch) Mirada (Quaternion rotacion)
	{
		// f is the view direction. Yaw is atan2 (x, z) and pitch is -asin (y), clamped so that a y
		// rounded past ±1 cannot give NaN. Adding 0.0 turns -0.0 into 0.0. Forward (-1, 0, 0)
		// gives yaw -90.0 and pitch 0.0, and looking up gives a negative pitch.
		Vector3 f = rotacion * new Vector3 (0, 0, 1);
		return (Math.Round (Math.Atan2 (f.x, f.z) * 180 / Math.PI, 1) + 0.0, Math.Round (-Math.Asin (Math.Clamp (f.y, -1, 1)) * 180 / Math.PI, 1) + 0.0);
	}

	/// <summary>The screen: each shown text, image and control, then the camera, gloves and balls.</summary>
	public string Show ()
	{
		var s = new StringBuilder ();
		// Objects come in creation order, each printed by the first of Text, Image, Toggle or
		// Slider it has. Newlines are escaped so each object takes one line, a colour appears only
		// when it is not black, and an image without a sprite prints "[]".
		foreach (GameObject go in Engine.Scene ()) {
			if (go.GetComponent<Text> () is Text t) {
				s.Append (go.name + ": " + t.text.Replace ("\n", "\\n") + (t.color.Equals (Color.black) ? "" : " [" + t.color + "]") + "\n");
			} else if (go.GetComponent<Image> () is Image i) {
				s.Append (go.name + ": [" + i.sprite?.name + "]\n");
			} else if (go.GetComponent<Toggle> () is Toggle o) {
				s.Append (go.name + ": " + (o.isOn ? "on" : "off") + "\n");
			} else if (go.GetComponent<Slider> () is Slider d) {
				s.Append (go.name + ": " + d.value + (d.enabled ? "" : " (disabled)") + "\n");
			}
		}
		if (UnityEngine.Camera.main is UnityEngine.Camera c) {
			var (yaw, pitch) = Mirada (c.transform.rotation);
			s.Append (string.Format (CultureInfo.InvariantCulture, "{0}: yaw {1:F1} pitch {2:F1}, {3} fps\n", c.name, yaw, pitch, Application.targetFrameRate));
		}
		foreach (GameObject g in new[] { guantes, leftHandMarker, rightHandMarker }) {
			if (g != null && g.activeInHierarchy) {
				// The gloves object holds its own box, while each marker's box and renderer are on
				// its first child.
				Transform guante = g == guantes ? g.transform : g.transform.GetChild (0);
				s.Append (g.name + ": " + guante.position + " " + guante.GetComponent<Renderer> ().material.shader.name + "\n");
			}
		}
		foreach (GameObject p in GameObject.FindGameObjectsWithTag ("pelota")) {
			s.Append (p.name + ": " + p.transform.position + "\n");
		}
		return s.ToString ();
	}
}
