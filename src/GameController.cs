/*
 * Runs a game in Unity where balls (pelota clones) are launched at the player and saved with the
 * guantes object. Start looks up every menu canvas once. After that, the public click handlers
 * move between the canvases, and the Canvas…Visible flags track where the player is. Training and
 * competition launch a ball at a fixed interval from Update. A test level instead schedules all
 * its balls at once in PlayTestLevel and is graded by CheckLevelCompleted. Each ball clone reports
 * kicks, saves, goals and game over back through callbacks, which play sounds, count saves, take
 * lives and unlock Play Games achievements. Settings, the record and test results persist in
 * PlayerPrefs, and a VR path swaps cameras and can replace the guantes object with tracked hand
 * markers.
 */
using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Vuforia;

/// <summary>
/// Expects to sit on an object carrying a TextosController and at least two AudioSource components,
/// in a scene that contains every canvas and text object it finds by name. If a name is missing,
/// the matching Find returns null and the next member access throws.
/// </summary>
public class GameController : MonoBehaviour
{
	/// <summary>
	/// Lives at the start of a competition run. OnGol takes one per goal and ends the run on a goal
	/// scored with none left, so a run survives three goals and ends on the fourth.
	/// </summary>
	public const int VIDAS_MAX = 3;
	/// <summary>
	/// PlayerPrefs key for the best competition score. GetInt returns 0 when it is unset, so any
	/// first score above 0 becomes the record.
	/// </summary>
	public const string COMPETITION_SAVES_KEY = "COMPETITION_SAVES";
	/// <summary>
	/// PlayerPrefs flag for camera control outside VR: 1 means the GvrHead tracks device rotation.
	/// Any other value, including the unset default 0, means FixedUpdate turns the camera by touch
	/// drag. The settings toggle is stored inverted: toggle on writes 0.
	/// </summary>
	public const string GVR_ACTIVATED_KEY = "GVR_ACTIVATED";
	/// <summary>
	/// PlayerPrefs flag read in VR: 1 hides the guantes object and enables the two hand markers
	/// plus the VuforiaBehaviour. Any other value keeps the guantes object and disables Vuforia.
	/// </summary>
	public const string VUFORIA_ACTIVATED_KEY = "VUFORIA_ACTIVATED";
	/// <summary>
	/// PlayerPrefs key for the touch-drag rotation speed set by the slider. Wherever it is read, 0
	/// or unset falls back to 10.
	/// </summary>
	public const string CONTROL_VELOCITY_KEY = "CONTROL_VELOCITY";

	/// <summary>
	/// Camera components switched with the chosen variant: cameraObject outside VR, arCameraObject
	/// in VR. Their GameObjects, camera and arCamera, are the children of Camara found in Start.
	/// </summary>
	public UnityEngine.Camera cameraObject;
	public UnityEngine.Camera arCameraObject;
	public GvrViewer gvrViewerMain;
	/// <summary>
	/// Template ball. LanzarPelota clones it with Instantiate for every launch, and only the clones
	/// are configured and tracked.
	/// </summary>
	public PelotaController pelotaCloneController;
	/// <summary>
	/// Clips played by assigning them to the sonidos or ambiente source and calling Play.
	/// </summary>
	public AudioClip audioChutar;
	public AudioClip audioParada;
	public AudioClip audioGameOver;
	public AudioClip audioSilbato;
	public AudioClip audioCheer;
	public AudioClip audioAmbiente;
	/// <summary>
	/// Sprites that ConfigureCanvasTestsImage puts on the level buttons for passed and failed test
	/// levels.
	/// </summary>
	public Sprite successLevel;
	public Sprite failLevel;
	/// <summary>
	/// Parent object whose children named Camera and ARCamera become camera and arCamera in Start.
	/// </summary>
	private GameObject camara;
	private GameObject camera;
	private GameObject arCamera;
	private GameObject guantes;
	private GameObject leftHandMarker;
	private GameObject rightHandMarker;
	private GuantesController guantesController;
	private GameObject pelota;
	private PelotaController pelotaController;
	private TextosController textosController;
	private GameObject estadio;
	/// <summary>
	/// Life icons for the non-VR and VR interfaces, found by tag. OnGol hides them by the names
	/// Vida1 to Vida3.
	/// </summary>
	private GameObject[] vidasGameObjects;
	private GameObject[] vidasVRGameObjects;
	/// <summary>
	/// Settings toggles, looked up only when the settings canvas opens.
	/// OnConfigurationGameControlChanged reads the references kept here.
	/// </summary>
	private Toggle configurationGvrToggle;
	private Toggle configurationVuforiaToggle;
	/// <summary>
	/// Set only when VR mode is chosen or declined. Until then it is null, and RecenterCamera uses
	/// the manual reset.
	/// </summary>
	private GvrHead gvrHead;
	/// <summary>
	/// Reticle object that OnPause re-enables in VR when Vuforia is off.
	/// </summary>
	private GameObject gvrReticle;

	private GameObject canvas;
	private GameObject canvasVR;
	private GameObject canvasGamemode;
	private GameObject canvasGamemodeVR;
	private GameObject canvasTrainingMode;
	private GameObject canvasTrainingModeVR;
	private GameObject canvasCompetitionMode;
	private GameObject canvasCompetitionModeVR;
	private GameObject canvasCompetitionLose;
	private GameObject canvasCompetitionLoseVR;
	private GameObject canvasPause;
	private GameObject canvasPauseVR;
	private GameObject canvasChooseVR;
	private GameObject canvasCountdown;
	private GameObject canvasCountdownVR;
	private GameObject canvasInfo;
	private GameObject canvasInfoVR;
	private GameObject canvasTestsDifficulty;
	private GameObject canvasTestsDifficultyVR;
	private GameObject canvasTestsEasy;
	private GameObject canvasTestsEasyVR;
	private GameObject canvasTestsDifficult;
	private GameObject canvasTestsDifficultVR;
	private GameObject canvasTestLevel;
	private GameObject canvasTestLevelVR;
	private GameObject canvasTestInfo;
	private GameObject canvasTestInfoVR;
	private GameObject canvasTestInfoEnd;
	private GameObject canvasTestInfoEndVR;
	private GameObject canvasConfiguration;
	private GameObject canvasConfigurationVR;

	/// <summary>
	/// Balls launched and not yet removed, in launch order. OnParadaPelota and non-competition
	/// goals drop the first entry, whichever ball it was. EliminarPelotas walks the list to remove
	/// the balls still alive.
	/// </summary>
	private List<PelotaController> pelotasEnEscena = new List<PelotaController> ();

	private AudioSource sonidos;
	private AudioSource ambiente;

	/// <summary>
	/// Set by OnActivateVRClick. It selects the VR or non-VR twin of every canvas and text lookup.
	/// </summary>
	private bool VRActive;
	/// <summary>
	/// Each Canvas…Visible flag mirrors the last Show or Hide call on its canvas, and OnPause reads
	/// them to decide what the back action means. The pause, lose and countdown canvases keep no
	/// flag.
	/// </summary>
	private bool CanvasChooseVRVisible;
	private bool CanvasVisible;
	private bool CanvasVRVisible;
	private bool CanvasGamemodeVisible;
	private bool CanvasGamemodeVRVisible;
	private bool CanvasTrainingModeVisible;
	private bool CanvasTrainingModeVRVisible;
	private bool CanvasCompetitionModeVisible;
	private bool CanvasCompetitionModeVRVisible;
	private bool CanvasCountdownVisible;
	private bool CanvasCountdownVRVisible;
	private bool CanvasInfoVisible;
	private bool CanvasInfoVRVisible;
	private bool CanvasTestsDifficultyVisible;
	private bool CanvasTestsDifficultyVRVisible;
	private bool CanvasTestsEasyVisible;
	private bool CanvasTestsEasyVRVisible;
	private bool CanvasTestsDifficultVisible;
	private bool CanvasTestsDifficultVRVisible;
	private bool CanvasTestLevelVisible;
	private bool CanvasTestLevelVRVisible;
	private bool CanvasTestInfoVisible;
	private bool CanvasTestInfoVRVisible;
	private bool CanvasTestInfoEndVisible;
	private bool CanvasTestInfoEndVRVisible;
	private bool CanvasConfigurationVisible;
	private bool CanvasConfigurationVRVisible;
	/// <summary>
	/// The Playing flags gate ball launching and which score text is written. The matching Pause
	/// flags remember which mode OnPause stopped, so OnContinue and OnBackToMenuClick know what to
	/// resume or tear down.
	/// </summary>
	private bool PlayingTrainingMode;
	private bool PauseInTrainingMode;
	private bool PlayingCompetitionMode;
	private bool PauseInCompetitionMode;
	private bool PlayingTestsMode;
	private bool PauseInTestsMode;

	/// <summary>
	/// Saves in the current run or test level. SetCountText shows it, and it is compared against
	/// the level thresholds and the stored record.
	/// </summary>
	private int contador;
	private bool pelotaPreparada;
	/// <summary>
	/// True until the first launch of a run, so Update schedules that launch after 1 s instead of
	/// the full interval.
	/// </summary>
	private bool primeraPelota;
	/// <summary>
	/// Seconds between launches in training and competition. It is also the margin
	/// CheckLevelCompleted waits after a test level's last ball.
	/// </summary>
	private float timerMax = 7f;
	/// <summary>
	/// Delay passed to the next Invoke of LanzarPelota.
	/// </summary>
	private float tiempoEspera;

	private int vidas = VIDAS_MAX;

	/// <summary>
	/// Test level 1 to 6, chosen on the level canvas. PlayTestLevel, CheckLevelCompleted and the
	/// text setters all branch on it together with difficulty_actual.
	/// </summary>
	private int level_actual;
	/// <summary>
	/// Set to "easy" or "difficult" by the difficulty click handlers. It selects the level table
	/// row and the PlayerPrefs prefix.
	/// </summary>
	private string difficulty_actual = string.Empty;

	// Indices balones de los tests
	int indice_balon_tests = 0;

	/// <summary>
	/// Touch position where the current drag began and where it is now. Their difference drives the
	/// rotation in FixedUpdate.
	/// </summary>
	private Vector3 firstpoint;
	private Vector3 secondpoint;

	/// <summary>
	/// Camera yaw (xAngle) and pitch (yAngle) in degrees, kept in 0..360 by FixedUpdate. The Temp
	/// pair snapshots them at touch start, so each drag is measured from where it began.
	/// </summary>
	private float xAngle;
	private float yAngle;
	private float xAngTemp;
	private float yAngTemp;

	/// <summary>
	/// Order matters here because GameObject.Find only returns active objects. SetTexts therefore
	/// runs while every canvas is still active, and each canvas is found just before its Hide call
	/// deactivates it; a later Find would return null.
	/// </summary>
	void Start ()
	{
		// Inicializar Google Play Games
		IniciarGooglePlayGames ();

		// 60 fps by default. OnActivateVRClick may replace this with Vuforia's recommended rate.
		Application.targetFrameRate = 60;
		SetTexts ();

		vidasGameObjects = GameObject.FindGameObjectsWithTag ("vida");
		vidasVRGameObjects = GameObject.FindGameObjectsWithTag ("vidavr");

		// The choose-VR canvas and the base Canvas stay visible at launch, and every other canvas
		// below is hidden.
		CanvasChooseVRVisible = true;
		canvasChooseVR = GameObject.Find ("CanvasChooseVR");

		canvasGamemode = GameObject.Find ("CanvasGamemode");
		this.HideCanvasGamemode ();
		canvasGamemodeVR = GameObject.Find ("CanvasGamemodeVR");
		this.HideCanvasGamemodeVR ();
		canvasTrainingMode = GameObject.Find ("CanvasTrainingMode");
		this.HideCanvasTrainingMode ();
		canvasTrainingModeVR = GameObject.Find ("CanvasTrainingModeVR");
		this.HideCanvasTrainingModeVR ();
		canvasCompetitionMode = GameObject.Find ("CanvasCompetitionMode");
		this.HideCanvasCompetitionMode ();
		canvasCompetitionModeVR = GameObject.Find ("CanvasCompetitionModeVR");
		this.HideCanvasCompetitionModeVR ();
		canvasCompetitionLose = GameObject.Find ("CanvasCompetitionLose");
		this.HideCanvasCompetitionLose ();
		canvasCompetitionLoseVR = GameObject.Find ("CanvasCompetitionLoseVR");
		this.HideCanvasCompetitionLoseVR ();
		canvasTestsDifficulty = GameObject.Find ("CanvasTestsDifficulty");
		this.HideCanvasTestsDifficulty ();
		canvasTestsDifficultyVR = GameObject.Find ("CanvasTestsDifficultyVR");
		this.HideCanvasTestsDifficultyVR ();
		canvasTestsEasy = GameObject.Find ("CanvasTestsEasy");
		this.HideCanvasTestsEasy ();
		canvasTestsEasyVR = GameObject.Find ("CanvasTestsEasyVR");
		this.HideCanvasTestsEasyVR ();
		canvasTestsDifficult = GameObject.Find ("CanvasTestsDifficult");
		this.HideCanvasTestsDifficult ();
		canvasTestsDifficultVR = GameObject.Find ("CanvasTestsDifficultVR");
		this.HideCanvasTestsDifficultVR ();
		canvasTestLevel = GameObject.Find ("CanvasTestLevel");
		this.HideCanvasTestLevel ();
		canvasTestLevelVR = GameObject.Find ("CanvasTestLevelVR");
		this.HideCanvasTestLevelVR ();
		canvasTestInfo = GameObject.Find ("CanvasTestInfo");
		this.HideCanvasTestInfo ();
		canvasTestInfoVR = GameObject.Find ("CanvasTestInfoVR");
		this.HideCanvasTestInfoVR ();
		canvasTestInfoEnd = GameObject.Find ("CanvasTestInfoEnd");
		this.HideCanvasTestInfoEnd ();
		canvasTestInfoEndVR = GameObject.Find ("CanvasTestInfoEndVR");
		this.HideCanvasTestInfoEndVR ();
		canvasConfiguration = GameObject.Find ("CanvasConfiguration");
		this.HideCanvasConfiguration ();
		canvasConfigurationVR = GameObject.Find ("CanvasConfigurationVR");
		this.HideCanvasConfigurationVR ();
		canvasCountdown = GameObject.Find ("CanvasCountdown");
		this.HideCanvasCountdown ();
		canvasCountdownVR = GameObject.Find ("CanvasCountdownVR");
		this.HideCanvasCountdownVR ();
		canvasInfo = GameObject.Find ("CanvasInfo");
		this.HideCanvasInfo ();
		canvasInfoVR = GameObject.Find ("CanvasInfoVR");
		this.HideCanvasInfoVR ();
		canvasPauseVR = GameObject.Find ("CanvasPauseVR");
		this.HideCanvasPauseVR ();
		canvasPause = GameObject.Find ("CanvasPause");
		this.HideCanvasPause ();
		canvas = GameObject.Find ("Canvas");
		canvasVR = GameObject.Find ("CanvasVR");
		this.HideCanvasVR ();

		gvrReticle = GameObject.Find ("GvrReticle");

		// Both cameras start disabled until the player picks VR or non-VR. The AR camera's video
		// background and excess-area components are switched off as well.
		this.cameraObject.enabled = false;

		this.arCameraObject.GetComponent<VideoBackgroundBehaviour> ().enabled = false;
		this.arCameraObject.GetComponent<HideExcessAreaBehaviour> ().enabled = false;
		this.arCameraObject.enabled = false;

		// Iterating the transform finds the two camera children by name. Both are deactivated
		// until a mode is chosen.
		camara = GameObject.Find ("Camara");
		foreach (Transform child in camara.transform) {
			if (child.name == "Camera") {
				Debug.Log ("Camera found");
				camera = child.gameObject;
				camera.SetActive (false);
			}

			if (child.name == "ARCamera") {
				Debug.Log ("ARCamera found");
				arCamera = child.gameObject;
				arCamera.SetActive (false);
			}
		}

		estadio = GameObject.Find ("Estadio");
		guantes = GameObject.Find ("guantes");

		// The guantes controller and both marker glove controllers report saves through the same
		// OnParadaConGuantes handler, so the save sound plays whichever input is in use.
		guantesController = guantes.GetComponent<GuantesController> ();
		guantesController.OnParadaConGuantes = new GuantesController.ParadaConGuantes (OnParadaConGuantes);

		pelotaController = pelotaCloneController;

		leftHandMarker = GameObject.Find ("leftHandMarker");
		// The glove under each hand marker is its first child. The markers stay inactive unless VR
		// with the Vuforia flag is chosen.
		GameObject guleft = leftHandMarker.transform.GetChild (0).gameObject;
		GuanteMarcadorController marker_left_controller = guleft.GetComponent<GuanteMarcadorController> ();
		marker_left_controller.OnParadaConGuantes = new GuanteMarcadorController.ParadaConGuantes (OnParadaConGuantes);
		leftHandMarker.SetActive (false);

		rightHandMarker = GameObject.Find ("rightHandMarker");
		GameObject guright = rightHandMarker.transform.GetChild (0).gameObject;
		GuanteMarcadorController marker_right_controller = guright.GetComponent<GuanteMarcadorController> ();
		marker_right_controller.OnParadaConGuantes = new GuanteMarcadorController.ParadaConGuantes (OnParadaConGuantes);
		rightHandMarker.SetActive (false);

		// The first AudioSource plays short effects and the second the ambient clip. Each is
		// reused by swapping its clip and calling Play, which cuts off whatever that source was
		// playing.
		sonidos = GetComponents<AudioSource> () [0];
		ambiente = GetComponents<AudioSource> () [1];
	}

	/// <summary>
	/// Launch scheduler for training and competition. Whenever no LanzarPelota is pending, it
	/// schedules one: 1 s away for the first ball of a run, timerMax otherwise. Invoke runs on
	/// scaled time, so Time.timeScale 0 on pause holds a pending launch, and clearing the Playing
	/// flags stops new scheduling. Test levels are not handled here.
	/// </summary>
	void Update ()
	{
		if (PlayingTrainingMode || PlayingCompetitionMode) {
			if (!IsInvoking ("LanzarPelota")) {
				if (primeraPelota) {
					tiempoEspera = 1f;
				}
				// tiempoEspera is reset right after use, so every later launch waits the full
				// interval. Example: a run started at t=0 gets launches at about 1 s, 8 s and 15
				// s.
				Invoke ("LanzarPelota", tiempoEspera);
				tiempoEspera = timerMax;
			}
		}
	}

	/// <summary>
	/// Schedules a whole test level up front. The level and difficulty pick a ball count and
	/// spacing. Each ball is invoked at 1 s plus its index times the spacing, and
	/// CheckLevelCompleted is invoked timerMax after the last ball. Example, level 6 difficult: 10
	/// balls at 1, 3, …, 19 s and the check at 7 + 1 + 18 = 26 s. A pair with no entry schedules no
	/// balls and the check at 0 s.
	/// </summary>
	void PlayTestLevel ()
	{
		float max_time_level_test = 0;

		int num_balls = 0;
		int pause_time_balls = 0;
		bool playing_two_balls = false;

		// The 1 s lead-in before the first test ball; every slot is an offset from it.
		tiempoEspera = 1f;

		// Up to level 5, easy spaces balls 7 s apart and difficult 5 s apart. Level 6 tightens
		// this to 3 s and 2 s with ten balls.
		if (this.level_actual == 1 && this.difficulty_actual == "easy") {
			num_balls = 3;
			pause_time_balls = 7;
		} else if (this.level_actual == 1 && this.difficulty_actual == "difficult") {
			num_balls = 3;
			pause_time_balls = 5;
		} else if (this.level_actual == 2 && this.difficulty_actual == "easy") {
			num_balls = 5;
			pause_time_balls = 7;
		} else if (this.level_actual == 2 && this.difficulty_actual == "difficult") {
			num_balls = 5;
			pause_time_balls = 5;
		} else if (this.level_actual == 3 && this.difficulty_actual == "easy") {
			num_balls = 5;
			pause_time_balls = 7;
		} else if (this.level_actual == 3 && this.difficulty_actual == "difficult") {
			num_balls = 5;
			pause_time_balls = 5;
		} else if (this.level_actual == 4 && this.difficulty_actual == "easy") {
			num_balls = 5;
			pause_time_balls = 7;
		} else if (this.level_actual == 4 && this.difficulty_actual == "difficult") {
			num_balls = 5;
			pause_time_balls = 5;
		} else if (this.level_actual == 5 && this.difficulty_actual == "easy") {
			num_balls = 5;
			pause_time_balls = 7;
			playing_two_balls = true;
		} else if (this.level_actual == 5 && this.difficulty_actual == "difficult") {
			num_balls = 5;
			pause_time_balls = 5;
			playing_two_balls = true;
		} else if (this.level_actual == 6 && this.difficulty_actual == "easy") {
			num_balls = 10;
			pause_time_balls = 3;
		} else if (this.level_actual == 6 && this.difficulty_actual == "difficult") {
			num_balls = 10;
			pause_time_balls = 2;
		}

		for (int i = 0; i < num_balls; i++) {
			// Two-ball levels add a second launch at the same moment, so level 5 sends 10 balls in
			// 5 slots. In LanzarPelota, each pair takes consecutive indice_balon_tests values.
			if (playing_two_balls) {
				Invoke ("LanzarPelota", tiempoEspera + (i * pause_time_balls));
			}
			Invoke ("LanzarPelota", tiempoEspera + (i * pause_time_balls));
			// Overwritten each pass, so after the loop it holds the last ball's time plus
			// timerMax. Example, level 5 easy: 7 + 1 + 4×7 = 36 s.
			max_time_level_test = timerMax + tiempoEspera + (i * pause_time_balls);
		}

		Invoke ("CheckLevelCompleted", max_time_level_test);
	}

	/// <summary>
	/// Treats the Escape key, which Unity reports for the Android back button, as OnPause. Outside
	/// VR, during play and with the GVR flag not 1, it also turns the camera by single-finger drag.
	/// </summary>
	void FixedUpdate ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			this.OnPause ();
		}

		if (!VRActive && Input.touchCount > 0) {
			if (PlayingCompetitionMode || PlayingTrainingMode || PlayingTestsMode) {
				if (PlayerPrefs.GetInt (GVR_ACTIVATED_KEY) != 1) {
					if (Input.GetTouch (0).phase == TouchPhase.Began) {
						firstpoint = Input.GetTouch (0).position;
						xAngTemp = xAngle;
						yAngTemp = yAngle;
					}
					if (Input.GetTouch (0).phase == TouchPhase.Moved) {
						secondpoint = Input.GetTouch (0).position;
						// A drag of one full screen height is 90 degrees of pitch, and dragging up
						// lowers yAngle. Example: on a 1920 px tall screen, dragging up 480 px
						// changes pitch by -22.5 degrees from its value at touch start.
						yAngle = yAngTemp - (secondpoint.y - firstpoint.y) * 90.0f / Screen.height;

						// A single add or subtract of 360 is enough. The finger stays on screen,
						// so one drag moves pitch by at most 90 and yaw by at most 180 degrees
						// from a start value already in range.
						if (yAngle < 0.0f)
							yAngle += 360.0f;
						if (yAngle > 360.0f)
							yAngle -= 360.0f;
						// When pitch is between 90 and 270 degrees, horizontal drag is applied
						// with the opposite sign. A full screen width of drag is 180 degrees of
						// yaw.
						if (yAngle > 90.0f && yAngle < 270.0f) {
							xAngle = xAngTemp - (secondpoint.x - firstpoint.x) * 180.0f / Screen.width;
						} else {
							xAngle = xAngTemp + (secondpoint.x - firstpoint.x) * 180.0f / Screen.width;
						}
						if (xAngle < 0.0f)
							xAngle += 360.0f;
						if (xAngle > 360.0f)
							xAngle -= 360.0f;

						// Speed comes from the slider setting, or 10 when it is unset or 0.
						int velocityControl = 10;
						if (PlayerPrefs.GetInt (CONTROL_VELOCITY_KEY) > 0) {
							velocityControl = PlayerPrefs.GetInt (CONTROL_VELOCITY_KEY);
						}
						// Eases toward the target instead of snapping, with t = Time.deltaTime ×
						// speed. In FixedUpdate, deltaTime is the fixed step, so with 0.02 s and
						// speed 10 each step covers 20% of the remaining rotation.
						this.camera.transform.rotation = Quaternion.Lerp (this.camera.transform.rotation, Quaternion.Euler (yAngle, xAngle, 0.0f), Time.deltaTime * velocityControl);
					}
				}
			}	
		}
	}

	/// <summary>
	/// Asks every listed ball still alive to remove itself; destroyed Unity objects compare equal
	/// to null and are skipped. The list is left for the caller to clear.
	/// </summary>
	private void EliminarPelotas ()
	{
		foreach (PelotaController pelotaToDelete in pelotasEnEscena) {
			if (pelotaToDelete != null) {
				pelotaToDelete.EliminarPelota ();
			}
		}
	}

	/// <summary>
	/// Creates one ball from the template, configures it, tracks it, wires its callbacks back to
	/// this controller and shows a 3-2-1 countdown lasting 2 s. It is called through Invoke from
	/// Update and PlayTestLevel.
	/// </summary>
	private void LanzarPelota ()
	{
		// Test levels keep the player's current view; the other modes reset it before each ball.
		if (!PlayingTestsMode) {
			this.RecenterCamera ();
		}

		pelotaController = Instantiate (pelotaCloneController);
		if (PlayingTestsMode) {
			// Test balls are set up from the level, the difficulty and their index within the
			// level. indice_balon_tests counts launches since OnActivatePlayTestLevel reset it, so
			// it runs 0 to 9 on a ten-ball level.
			pelotaController.SetTestLevel (this.level_actual, this.difficulty_actual, this.indice_balon_tests);
			this.indice_balon_tests++;
		} else {
			pelotaController.SetPelotaPosition ();
		}

		pelotasEnEscena.Add (pelotaController);

		// primeraPelota is cleared here, after the launch, which is what makes Update use the full
		// interval from the second ball on.
		if (pelotaController != null) {
			pelotaController.OnLanzadaPelota = new PelotaController.LanzadaPelota (OnLanzadaPelota);
			pelotaController.OnParadaPelota = new PelotaController.ParadaPelota (OnParadaPelota);
			pelotaController.OnGol = new PelotaController.Gol (OnGol);
			pelotaController.OnGameOver = new PelotaController.GameOver (OnGameOver);

			primeraPelota = false;
		}

		// Countdown steps run at 0, 0.75 and 1.5 s and the canvas hides at 2 s. CancelInvoke on
		// game over or on leaving to the menu drops any steps still pending.
		if (VRActive) {
			Invoke ("ShowCountdown3VR", 0);
			Invoke ("ShowCountdown2VR", 0.75f);
			Invoke ("ShowCountdown1VR", 1.5f);
			Invoke ("HideCanvasCountdownVR", 2);
		} else {
			Invoke ("ShowCountdown3", 0);
			Invoke ("ShowCountdown2", 0.75f);
			Invoke ("ShowCountdown1", 1.5f);
			Invoke ("HideCanvasCountdown", 2);
		}
	}

	/// <summary>
	/// When GvrHead tracks rotation, it asks GvrViewer to recenter. Otherwise it resets the touch
	/// angles to yaw -90 and pitch 0 and applies them at once, because Quaternion.Lerp clamps its t
	/// of 10 to 1. These angles also become the base for the next drag.
	/// </summary>
	public void RecenterCamera ()
	{
		if (this.gvrHead != null && this.gvrHead.trackRotation) {
			Debug.Log ("Recenter GvrViewerMain");
			this.gvrViewerMain.Recenter ();
		} else {
			xAngle = -90.0f;
			yAngle = 0.0f;
			this.camera.transform.rotation = Quaternion.Lerp (this.camera.transform.rotation, Quaternion.Euler (yAngle, xAngle, 0.0f), 10.0f);
		}
	}

	/// <summary>
	/// Each countdown step re-shows the canvas before writing its digit, because CountdownText is
	/// found with GameObject.Find, which sees only active objects.
	/// </summary>
	private void ShowCountdown3 ()
	{
		this.ShowCanvasCountdown ();

		GameObject countdownTextGameObject = GameObject.Find ("CountdownText");
		countdownTextGameObject.gameObject.GetComponent<Text> ().text = "3";
	}

	private void ShowCountdown2 ()
	{
		this.ShowCanvasCountdown ();

		GameObject countdownTextGameObject = GameObject.Find ("CountdownText");
		countdownTextGameObject.gameObject.GetComponent<Text> ().text = "2";
	}

	private void ShowCountdown1 ()
	{
		this.ShowCanvasCountdown ();

		GameObject countdownTextGameObject = GameObject.Find ("CountdownText");
		countdownTextGameObject.gameObject.GetComponent<Text> ().text = "1";
	}

	/// <summary>
	/// VR twin of the countdown steps; it writes into CountdownTextVR on the VR countdown canvas.
	/// </summary>
	private void ShowCountdown3VR ()
	{
		this.ShowCanvasCountdownVR ();

		GameObject countdownTextGameObject = GameObject.Find ("CountdownTextVR");
		countdownTextGameObject.gameObject.GetComponent<Text> ().text = "3";
	}

	private void ShowCountdown2VR ()
	{
		ShowCanvasCountdownVR ();

		GameObject countdownTextGameObject = GameObject.Find ("CountdownTextVR");
		countdownTextGameObject.gameObject.GetComponent<Text> ().text = "2";
	}

	private void ShowCountdown1VR ()
	{
		ShowCanvasCountdownVR ();

		GameObject countdownTextGameObject = GameObject.Find ("CountdownTextVR");
		countdownTextGameObject.gameObject.GetComponent<Text> ().text = "1";
	}

	/// <summary>
	/// Switches to VR: enables the AR camera, disables the normal one, turns on GvrViewer VR mode
	/// and head tracking, shows the VR game-mode menu and starts the ambient clip. With the Vuforia
	/// flag set, the guantes object is replaced by the two hand markers, and the frame rate follows
	/// Vuforia's recommendation for fast rendering without a video background.
	/// </summary>
	public void OnActivateVRClick ()
	{
		Debug.Log ("activate vr mode");
		this.HideCanvasChooseVR ();
		this.cameraObject.enabled = false;
		this.arCameraObject.enabled = true;
		this.arCamera.SetActive (true);
		this.camera.SetActive (false);

		if (PlayerPrefs.GetInt (VUFORIA_ACTIVATED_KEY) == 1) {
			guantes.SetActive (false);
			rightHandMarker.SetActive (true);
			leftHandMarker.SetActive (true);

			// The recommended rate replaces the 60 fps set in Start for as long as Vuforia stays
			// on.
			var vrFPS = Vuforia.VuforiaRenderer.Instance.GetRecommendedFps (VuforiaRenderer.FpsHint.NO_VIDEOBACKGROUND | VuforiaRenderer.FpsHint.FAST);
			Debug.Log ("TargetFPS for Vuforia: " + vrFPS);
			Application.targetFrameRate = vrFPS;

			arCamera.GetComponent<VuforiaBehaviour> ().enabled = true;
		} else {
			guantes.SetActive (true);
			rightHandMarker.SetActive (false);
			leftHandMarker.SetActive (false);

			arCamera.GetComponent<VuforiaBehaviour> ().enabled = false;
		}

		GvrViewer.Instance.VRModeEnabled = true;

		// gvrHead is taken from the normal camera object and its tracking turned on, so
		// RecenterCamera uses GvrViewer recentering from now on.
		this.gvrHead = this.camera.GetComponent<GvrHead> ();
		this.gvrHead.trackRotation = true;

		this.HideCanvas ();
		this.ShowCanvasVR ();
		this.ShowCanvasGamemodeVR ();

		VRActive = true;

		this.ambiente.clip = this.audioAmbiente;
		this.ambiente.Play ();

		this.RecenterCamera ();
	}

	/// <summary>
	/// Non-VR path: enables the normal camera, shows the guantes object and opens the game-mode
	/// menu with the ambient clip playing.
	/// </summary>
	public void OnDesactivateVRClick ()
	{
		Debug.Log ("desactivate vr mode");
		this.HideCanvasChooseVR ();
		this.cameraObject.enabled = true;
		this.arCameraObject.enabled = false;
		this.arCamera.SetActive (false);
		// The AR camera and both hand markers are destroyed rather than hidden, so the VR objects
		// do not stay in the scene for this session.
		Destroy (this.arCamera);
		this.camera.SetActive (true);
		this.guantes.SetActive (true);

		Destroy (this.rightHandMarker);
		Destroy (this.leftHandMarker);

		GvrViewer.Instance.VRModeEnabled = false;

		this.gvrHead = this.camera.GetComponent<GvrHead> ();
		// Tracking is turned off unless the stored GVR flag is 1, which leaves camera rotation to
		// the touch drag in FixedUpdate.
		if (PlayerPrefs.GetInt (GVR_ACTIVATED_KEY) != 1) {
			this.gvrHead.trackRotation = false;
		}

		this.ShowCanvasGamemode ();

		VRActive = false;

		this.ambiente.clip = this.audioAmbiente;
		this.ambiente.Play ();

		this.RecenterCamera ();
	}

	/// <summary>
	/// Starts training. Setting PlayingTrainingMode and primeraPelota lets the next Update schedule
	/// the first ball 1 s later. The flag is set before SetCountText, so that call writes into the
	/// training score text.
	/// </summary>
	public void OnActivateTrainingGamemodeClick ()
	{
		Debug.Log ("activate training gamemode");
		this.RecenterCamera ();
		this.HideCanvasGamemode ();
		this.ShowCanvasTrainingMode ();
		this.guantesController.SetApplicationReady (true);

		this.pelotasEnEscena.Clear ();

		PlayingTrainingMode = true;
		primeraPelota = true;

		contador = 0;
		SetCountText (0);

		this.sonidos.clip = this.audioSilbato;
		this.sonidos.Play ();
	}

	/// <summary>
	/// With Vuforia active, the guantes object is hidden and the hand markers do the saving, so the
	/// guantes controller is not made ready.
	/// </summary>
	public void OnActivateTrainingGamemodeVRClick ()
	{
		Debug.Log ("activate training gamemode vr");
		this.RecenterCamera ();
		this.HideCanvasGamemodeVR ();
		this.ShowCanvasTrainingModeVR ();
		if (PlayerPrefs.GetInt (VUFORIA_ACTIVATED_KEY) != 1) {
			this.guantesController.SetApplicationReady (true);
		}

		this.pelotasEnEscena.Clear ();

		PlayingTrainingMode = true;
		primeraPelota = true;

		contador = 0;
		SetCountText (0);

		this.sonidos.clip = this.audioSilbato;
		this.sonidos.Play ();
	}

	/// <summary>
	/// Same start as training, plus a full set of lives and their icons. ShowCanvasCompetitionMode
	/// shows the stored record.
	/// </summary>
	public void OnActivateCompetitionGamemodeClick ()
	{
		Debug.Log ("activate competition gamemode");
		this.RecenterCamera ();
		this.HideCanvasGamemode ();
		this.ShowCanvasCompetitionMode ();

		this.pelotasEnEscena.Clear ();

		this.guantesController.SetApplicationReady (true);

		PlayingCompetitionMode = true;
		primeraPelota = true;

		contador = 0;
		SetCountText (0);

		vidas = VIDAS_MAX;

		// activar vidas
		foreach (GameObject vidaGameObject in vidasGameObjects) {
			vidaGameObject.SetActive (true);
		}	

		this.sonidos.clip = this.audioSilbato;
		this.sonidos.Play ();
	}

	public void OnActivateCompetitionGamemodeVRClick ()
	{
		Debug.Log ("activate competition gamemode vr");
		this.RecenterCamera ();
		this.HideCanvasGamemodeVR ();
		this.ShowCanvasCompetitionModeVR ();
		if (PlayerPrefs.GetInt (VUFORIA_ACTIVATED_KEY) != 1) {
			this.guantesController.SetApplicationReady (true);
		}

		this.pelotasEnEscena.Clear ();

		PlayingCompetitionMode = true;
		primeraPelota = true;

		contador = 0;
		SetCountText (0);

		vidas = VIDAS_MAX;

		// activar vidas
		foreach (GameObject vidaVRGameObject in vidasVRGameObjects) {
			vidaVRGameObject.SetActive (true);
		}

		this.sonidos.clip = this.audioSilbato;
		this.sonidos.Play ();
	}

	/// <summary>
	/// Opening the tests only moves to the difficulty menu; nothing is scheduled until a level is
	/// played.
	/// </summary>
	public void OnActivateTestsGamemodeClick ()
	{
		Debug.Log ("activate tests gamemode");
		this.HideCanvasGamemode ();
		this.ShowCanvasTestsDifficulty ();
	}

	public void OnActivateTestsGamemodeVRClick ()
	{
		Debug.Log ("activate tests gamemode vr");
		this.HideCanvasGamemodeVR ();
		this.ShowCanvasTestsDifficultyVR ();
	}

	/// <summary>
	/// The difficulty is set before ConfigureCanvasTestsImage, which builds object and PlayerPrefs
	/// names from it. The level list is shown first so its images can be found.
	/// </summary>
	public void OnActivateTestsEasyClick ()
	{
		Debug.Log ("activate tests easy");
		this.difficulty_actual = "easy";
		this.HideCanvasTestsDifficulty ();
		this.ShowCanvasTestsEasy ();
		this.ConfigureCanvasTestsImage ();
	}

	public void OnActivateTestsEasyVRClick ()
	{
		Debug.Log ("activate tests easy vr");
		this.difficulty_actual = "easy";
		this.HideCanvasTestsDifficultyVR ();
		this.ShowCanvasTestsEasyVR ();
		this.ConfigureCanvasTestsImage ();
	}

	public void OnActivateTestsDifficultClick ()
	{
		Debug.Log ("activate tests difficult");
		this.difficulty_actual = "difficult";
		this.HideCanvasTestsDifficulty ();
		this.ShowCanvasTestsDifficult ();
		this.ConfigureCanvasTestsImage ();
	}

	public void OnActivateTestsDifficultVRClick ()
	{
		Debug.Log ("activate tests difficult vr");
		this.difficulty_actual = "difficult";
		this.HideCanvasTestsDifficultyVR ();
		this.ShowCanvasTestsDifficultVR ();
		this.ConfigureCanvasTestsImage ();
	}

	/// <summary>
	/// Records the chosen level and shows its info canvas, whose text SetTextLevel fills from
	/// level_actual and difficulty_actual.
	/// </summary>
	private void OnActivateTestEasyLevel (int level)
	{
		Debug.Log ("activate test easy level " + level);
		this.level_actual = level;
		if (VRActive) {
			this.HideCanvasTestsEasyVR ();
			this.ShowCanvasTestInfoVR ();
		} else {
			this.HideCanvasTestsEasy ();
			this.ShowCanvasTestInfo ();
		}
	}

	private void OnActivateTestDifficultLevel (int level)
	{
		Debug.Log ("activate test difficult level " + level);
		this.level_actual = level;
		if (VRActive) {
			this.HideCanvasTestsDifficultVR ();
			this.ShowCanvasTestInfoVR ();
		} else {
			this.HideCanvasTestsDifficult ();
			this.ShowCanvasTestInfo ();
		}
	}

	/// <summary>
	/// Starts or retries the selected test level; it hides both the info and end canvases because
	/// it is reached from either. It resets the score and ball index, then PlayTestLevel schedules
	/// the whole level. PauseInTestsMode is cleared because the previous run's SetLevelCompleted
	/// left it set.
	/// </summary>
	public void OnActivatePlayTestLevel ()
	{
		this.RecenterCamera ();
		if (VRActive) {
			this.HideCanvasTestInfoVR ();
			this.HideCanvasTestInfoEndVR ();
			this.ShowCanvasTestLevelVR (this.level_actual);
			if (PlayerPrefs.GetInt (VUFORIA_ACTIVATED_KEY) != 1) {
				this.guantesController.SetApplicationReady (true);
			}
		} else {
			this.HideCanvasTestInfo ();
			this.HideCanvasTestInfoEnd ();
			this.ShowCanvasTestLevel (this.level_actual);
			this.guantesController.SetApplicationReady (true);
		}

		this.pelotasEnEscena.Clear ();

		PlayingTestsMode = true;
		PauseInTestsMode = false;
		primeraPelota = true;

		contador = 0;
		SetCountText (0);

		indice_balon_tests = 0;

		this.sonidos.clip = this.audioSilbato;
		this.sonidos.Play ();

		this.PlayTestLevel ();
	}

	/// <summary>
	/// Per-button wrappers: each UI button passes its fixed level number.
	/// </summary>
	public void OnActivateTestEasyLevel1Click ()
	{
		this.OnActivateTestEasyLevel (1);
	}

	public void OnActivateTestEasyLevel2Click ()
	{
		this.OnActivateTestEasyLevel (2);
	}

	public void OnActivateTestEasyLevel3Click ()
	{
		this.OnActivateTestEasyLevel (3);
	}

	public void OnActivateTestEasyLevel4Click ()
	{
		this.OnActivateTestEasyLevel (4);
	}

	public void OnActivateTestEasyLevel5Click ()
	{
		this.OnActivateTestEasyLevel (5);
	}

	public void OnActivateTestEasyLevel6Click ()
	{
		this.OnActivateTestEasyLevel (6);
	}

	public void OnActivateTestDifficultLevel1Click ()
	{
		this.OnActivateTestDifficultLevel (1);
	}

	public void OnActivateTestDifficultLevel2Click ()
	{
		this.OnActivateTestDifficultLevel (2);
	}

	public void OnActivateTestDifficultLevel3Click ()
	{
		this.OnActivateTestDifficultLevel (3);
	}

	public void OnActivateTestDifficultLevel4Click ()
	{
		this.OnActivateTestDifficultLevel (4);
	}

	public void OnActivateTestDifficultLevel5Click ()
	{
		this.OnActivateTestDifficultLevel (5);
	}

	public void OnActivateTestDifficultLevel6Click ()
	{
		this.OnActivateTestDifficultLevel (6);
	}

	/// <summary>
	/// The Show and Hide pairs below toggle one canvas and keep its visibility flag in step.
	/// OnPause relies on these flags, so any new canvas switch should go through them.
	/// </summary>
	private void ShowCanvasChooseVR ()
	{
		Debug.Log ("show canvas choose vr");
		this.canvasChooseVR.SetActive (true);
		CanvasChooseVRVisible = true;
	}

	private void HideCanvasChooseVR ()
	{
		Debug.Log ("hide canvas choose vr");
		this.canvasChooseVR.SetActive (false);
		CanvasChooseVRVisible = false;
	}

	private void ShowCanvas ()
	{
		Debug.Log ("show canvas");
		this.canvas.SetActive (true);
		CanvasVisible = true;
	}

	private void HideCanvas ()
	{
		Debug.Log ("hide canvas");
		this.canvas.SetActive (false);
		CanvasVisible = false;
	}

	private void ShowCanvasVR ()
	{
		Debug.Log ("show canvas vr");
		this.canvasVR.SetActive (true);
		CanvasVRVisible = true;
	}

	private void HideCanvasVR ()
	{
		Debug.Log ("hide canvas vr");
		this.canvasVR.SetActive (false);
		CanvasVRVisible = false;
	}

	private void ShowCanvasGamemode ()
	{
		Debug.Log ("show canvas gamemode");
		this.canvasGamemode.SetActive (true);
		CanvasGamemodeVisible = true;
	}

	private void HideCanvasGamemode ()
	{
		Debug.Log ("hide canvas gamemode");
		this.canvasGamemode.SetActive (false);
		CanvasGamemodeVisible = false;
	}

	private void ShowCanvasGamemodeVR ()
	{
		Debug.Log ("show canvas gamemode vr");
		this.canvasGamemodeVR.SetActive (true);
		CanvasGamemodeVRVisible = true;
	}

	private void HideCanvasGamemodeVR ()
	{
		Debug.Log ("hide canvas gamemode vr");
		this.canvasGamemodeVR.SetActive (false);
		CanvasGamemodeVRVisible = false;
	}

	/// <summary>
	/// Undoes StopTrainingGamemode. It hides the pause canvas of the current variant, readies the
	/// guantes controller again unless VR uses the Vuforia markers, and restores Time.timeScale to
	/// 1 so pending invokes and physics resume.
	/// </summary>
	private void ContinueTrainingGamemode ()
	{
		Debug.Log ("continue training gamemode");
		if (!VRActive) {
			this.canvasPause.SetActive (false);
			this.guantesController.SetApplicationReady (true);
		} else {
			this.canvasPauseVR.SetActive (false);
			if (PlayerPrefs.GetInt (VUFORIA_ACTIVATED_KEY) != 1) {
				this.guantesController.SetApplicationReady (true);
			}
		}
		
		PlayingTrainingMode = true;

		Time.timeScale = 1f;
	}

	/// <summary>
	/// Freezes play by setting Time.timeScale to 0, which also holds every pending Invoke. It
	/// clears the Playing flag so Update stops scheduling.
	/// </summary>
	private void StopTrainingGamemode ()
	{
		Debug.Log ("stop training gamemode");
		if (this.guantesController != null) {
			this.guantesController.SetApplicationReady (false);
		}

		PlayingTrainingMode = false;

		Time.timeScale = 0f;
	}

	private void ShowCanvasTrainingMode ()
	{
		Debug.Log ("show canvas training mode");
		this.canvasTrainingMode.SetActive (true);
		CanvasTrainingModeVisible = true;
	}

	private void HideCanvasTrainingMode ()
	{
		Debug.Log ("hide canvas training mode");
		this.canvasTrainingMode.SetActive (false);
		CanvasTrainingModeVisible = false;
	}

	private void ShowCanvasTrainingModeVR ()
	{
		Debug.Log ("show canvas training mode vr");
		this.canvasTrainingModeVR.SetActive (true);
		CanvasTrainingModeVRVisible = true;
	}

	private void HideCanvasTrainingModeVR ()
	{
		Debug.Log ("hide canvas training mode vr");
		this.canvasTrainingModeVR.SetActive (false);
		CanvasTrainingModeVRVisible = false;
	}

	private void ContinueCompetitionGamemode ()
	{
		Debug.Log ("continue competition gamemode");
		if (!VRActive) {
			this.canvasPause.SetActive (false);
			this.guantesController.SetApplicationReady (true);
		} else {
			this.canvasPauseVR.SetActive (false);
			if (PlayerPrefs.GetInt (VUFORIA_ACTIVATED_KEY) != 1) {
				this.guantesController.SetApplicationReady (true);	
			}
		}
		
		PlayingCompetitionMode = true;

		Time.timeScale = 1;
	}

	private void StopCompetitionGamemode ()
	{
		Debug.Log ("stop competition gamemode");
		if (this.guantesController != null) {
			this.guantesController.SetApplicationReady (false);
		}

		PlayingCompetitionMode = false;

		Time.timeScale = 0;
	}

	/// <summary>
	/// Shows the stored record. SetRecordText uses Find, so the canvas is activated first.
	/// </summary>
	private void ShowCanvasCompetitionMode ()
	{
		Debug.Log ("show canvas competition mode");
		Debug.Log (PlayerPrefs.GetInt (COMPETITION_SAVES_KEY));

		this.canvasCompetitionMode.SetActive (true);
		CanvasCompetitionModeVisible = true;
		this.SetRecordText (PlayerPrefs.GetInt (COMPETITION_SAVES_KEY));
	}

	private void HideCanvasCompetitionMode ()
	{
		Debug.Log ("hide canvas competition mode");
		this.canvasCompetitionMode.SetActive (false);
		CanvasCompetitionModeVisible = false;
	}

	private void ShowCanvasCompetitionModeVR ()
	{
		Debug.Log ("show canvas competition mode vr");
		Debug.Log (PlayerPrefs.GetInt (COMPETITION_SAVES_KEY));

		this.canvasCompetitionModeVR.SetActive (true);
		CanvasCompetitionModeVRVisible = true;
		this.SetRecordText (PlayerPrefs.GetInt (COMPETITION_SAVES_KEY));
	}

	private void HideCanvasCompetitionModeVR ()
	{
		Debug.Log ("hide canvas competition mode vr");
		this.canvasCompetitionModeVR.SetActive (false);
		CanvasCompetitionModeVRVisible = false;
	}

	private void ShowCanvasTestsDifficulty ()
	{
		Debug.Log ("show canvas tests difficulty");
		this.canvasTestsDifficulty.SetActive (true);
		CanvasTestsDifficultyVisible = true;
	}

	private void HideCanvasTestsDifficulty ()
	{
		Debug.Log ("hide canvas tests difficulty");
		this.canvasTestsDifficulty.SetActive (false);
		CanvasTestsDifficultyVisible = false;
	}

	private void ShowCanvasTestsDifficultyVR ()
	{
		Debug.Log ("show canvas tests difficulty vr");
		this.canvasTestsDifficultyVR.SetActive (true);
		CanvasTestsDifficultyVRVisible = true;
	}

	private void HideCanvasTestsDifficultyVR ()
	{
		Debug.Log ("hide canvas tests difficulty vr");
		this.canvasTestsDifficultyVR.SetActive (false);
		CanvasTestsDifficultyVRVisible = false;
	}

	private void ShowCanvasTestsEasy ()
	{
		Debug.Log ("show canvas tests easy");
		this.canvasTestsEasy.SetActive (true);
		CanvasTestsEasyVisible = true;
	}

	private void HideCanvasTestsEasy ()
	{
		Debug.Log ("hide canvas tests easy");
		this.canvasTestsEasy.SetActive (false);
		CanvasTestsEasyVisible = false;
	}

	private void ShowCanvasTestsEasyVR ()
	{
		Debug.Log ("show canvas tests easy vr");
		this.canvasTestsEasyVR.SetActive (true);
		CanvasTestsEasyVRVisible = true;
	}

	private void HideCanvasTestsEasyVR ()
	{
		Debug.Log ("hide canvas tests easy vr");
		this.canvasTestsEasyVR.SetActive (false);
		CanvasTestsEasyVRVisible = false;
	}

	private void ShowCanvasTestsDifficult ()
	{
		Debug.Log ("show canvas tests difficult");
		this.canvasTestsDifficult.SetActive (true);
		CanvasTestsDifficultVisible = true;
	}

	private void HideCanvasTestsDifficult ()
	{
		Debug.Log ("hide canvas tests difficult");
		this.canvasTestsDifficult.SetActive (false);
		CanvasTestsDifficultVisible = false;
	}

	private void ShowCanvasTestsDifficultVR ()
	{
		Debug.Log ("show canvas tests difficult vr");
		this.canvasTestsDifficultVR.SetActive (true);
		CanvasTestsDifficultVRVisible = true;
	}

	private void HideCanvasTestsDifficultVR ()
	{
		Debug.Log ("hide canvas tests difficult vr");
		this.canvasTestsDifficultVR.SetActive (false);
		CanvasTestsDifficultVRVisible = false;
	}

	private void ShowCanvasTestInfo ()
	{
		Debug.Log ("show canvas test info");
		this.canvasTestInfo.SetActive (true);
		CanvasTestInfoVisible = true;
		this.SetTextLevel ();
	}

	private void HideCanvasTestInfo ()
	{
		Debug.Log ("hide canvas test info");
		this.canvasTestInfo.SetActive (false);
		CanvasTestInfoVisible = false;
	}

	private void ShowCanvasTestInfoVR ()
	{
		Debug.Log ("show canvas test info vr");
		this.canvasTestInfoVR.SetActive (true);
		CanvasTestInfoVRVisible = true;
		this.SetTextLevel ();
	}

	private void HideCanvasTestInfoVR ()
	{
		Debug.Log ("hide canvas test info vr");
		this.canvasTestInfoVR.SetActive (false);
		CanvasTestInfoVRVisible = false;
	}

	private void ShowCanvasTestInfoEnd ()
	{
		Debug.Log ("show canvas test info end");
		this.canvasTestInfoEnd.SetActive (true);
		CanvasTestInfoEndVisible = true;
	}

	private void HideCanvasTestInfoEnd ()
	{
		Debug.Log ("hide canvas test info end");
		this.canvasTestInfoEnd.SetActive (false);
		CanvasTestInfoEndVisible = false;
	}

	private void ShowCanvasTestInfoEndVR ()
	{
		Debug.Log ("show canvas test info end vr");
		this.canvasTestInfoEndVR.SetActive (true);
		CanvasTestInfoEndVRVisible = true;
	}

	private void HideCanvasTestInfoEndVR ()
	{
		Debug.Log ("hide canvas test info end vr");
		this.canvasTestInfoEndVR.SetActive (false);
		CanvasTestInfoEndVRVisible = false;
	}

	private void ContinueTestLevel ()
	{
		Debug.Log ("continue test level");
		if (!VRActive) {
			this.canvasPause.SetActive (false);
			this.guantesController.SetApplicationReady (true);
		} else {
			this.canvasPauseVR.SetActive (false);
			if (PlayerPrefs.GetInt (VUFORIA_ACTIVATED_KEY) != 1) {
				this.guantesController.SetApplicationReady (true);	
			}
		}
		
		PlayingTestsMode = true;

		Time.timeScale = 1;
	}

	private void StopTestLevel ()
	{
		Debug.Log ("stop test level");
		if (this.guantesController != null) {
			this.guantesController.SetApplicationReady (false);
		}

		PlayingTestsMode = false;

		Time.timeScale = 0;
	}

	private void ShowCanvasTestLevel (int level)
	{
		Debug.Log ("show canvas test level");
		this.canvasTestLevel.SetActive (true);
		CanvasTestLevelVisible = true;
		this.SetTextLevelPurpose ();
	}

	private void HideCanvasTestLevel ()
	{
		Debug.Log ("hide canvas test level");
		this.canvasTestLevel.SetActive (false);
		CanvasTestLevelVisible = false;
	}

	private void ShowCanvasTestLevelVR (int level)
	{
		Debug.Log ("show canvas test level vr");
		this.canvasTestLevelVR.SetActive (true);
		CanvasTestLevelVRVisible = true;
		this.SetTextLevelPurpose ();
	}

	private void HideCanvasTestLevelVR ()
	{
		Debug.Log ("hide canvas test level vr");
		this.canvasTestLevelVR.SetActive (false);
		CanvasTestLevelVRVisible = false;
	}

	/// <summary>
	/// Marks each of the six level buttons of the current difficulty with the success or fail
	/// sprite from PlayerPrefs. Example: easy outside VR reads key EasyLevel3 and, if it holds
	/// Completed, sets the sprite of EasyLevel3Image; in VR the object is EasyLevel3ImageVR. Levels
	/// with no stored result keep their current sprite.
	/// </summary>
	private void ConfigureCanvasTestsImage ()
	{
		string canvasName = string.Empty;
		string imageText = string.Empty;

		if (this.difficulty_actual == "easy") {
			canvasName = "EasyLevel";
		} else if (this.difficulty_actual == "difficult") {
			canvasName = "DifficultLevel";
		}

		if (VRActive) {
			imageText = "ImageVR";
		} else {
			imageText = "Image";
		}

		for (int i = 1; i <= 6; i++) {
			// GetString returns the default for a missing key, which matches neither status, so
			// untouched levels are skipped.
			if (PlayerPrefs.GetString (canvasName + i) == "Completed") {
				GameObject.Find (canvasName + i + imageText).GetComponent<Image> ().sprite = successLevel;
			} else if (PlayerPrefs.GetString (canvasName + i) == "Failed") {
				GameObject.Find (canvasName + i + imageText).GetComponent<Image> ().sprite = failLevel;
			}
		}
	}

	/// <summary>
	/// Stores the result under EasyLevelN or DifficultLevelN and, on success, unlocks the matching
	/// achievement. A failure is written only if the level was never completed, so a pass is never
	/// downgraded. Any difficulty other than easy is filed as difficult.
	/// </summary>
	private void SetLevelCompleted (int level, bool completed)
	{
		bool isEasyLevel = false;
		string level_prefix = string.Empty;

		if (this.difficulty_actual == "easy") {
			level_prefix = "EasyLevel";
			isEasyLevel = true;
		} else {
			level_prefix = "DifficultLevel";
		}

		if (completed) {
			PlayerPrefs.SetString (level_prefix + level, "Completed");

			switch (level) {
			case 1:
				if (isEasyLevel) {
					this.UnlockAchievement (GPGSIds.achievement_level_1_easy);
				} else {
					this.UnlockAchievement (GPGSIds.achievement_level_1_difficult);
				}
				break;
			case 2:
				if (isEasyLevel) {
					this.UnlockAchievement (GPGSIds.achievement_level_2_easy);
				} else {
					this.UnlockAchievement (GPGSIds.achievement_level_2_difficult);
				}
				break;
			case 3:
				if (isEasyLevel) {
					this.UnlockAchievement (GPGSIds.achievement_level_3_easy);
				} else {
					this.UnlockAchievement (GPGSIds.achievement_level_3_difficult);
				}
				break;
			case 4:
				if (isEasyLevel) {
					this.UnlockAchievement (GPGSIds.achievement_level_4_easy);
				} else {
					this.UnlockAchievement (GPGSIds.achievement_level_4_difficult);
				}
				break;
			case 5:
				if (isEasyLevel) {
					this.UnlockAchievement (GPGSIds.achievement_level_5_easy);
				} else {
					this.UnlockAchievement (GPGSIds.achievement_level_5_difficult);
				}
				break;
			case 6:
				if (isEasyLevel) {
					this.UnlockAchievement (GPGSIds.achievement_level_6_easy);
				} else {
					this.UnlockAchievement (GPGSIds.achievement_level_6_difficult);
				}
				break;
			}
		} else if (PlayerPrefs.GetString (level_prefix + level) != "Completed") {
			PlayerPrefs.SetString (level_prefix + level, "Failed");
		}

		// Leaves the tests paused with play stopped, so a later OnBackToMenuClick cancels leftover
		// invokes and removes the remaining balls.
		PauseInTestsMode = true;
		PlayingTestsMode = false;
	}

	/// <summary>
	/// Runs once per test level, timerMax after its last ball. It compares the save count with the
	/// level's threshold, stores the result and shows the end canvas. Thresholds: level 1 needs 1
	/// of 3 (easy) or 3 of 3; levels 2 to 4 need 3 or 5 of 5; level 5 needs 5 or 6 of its 10 balls;
	/// level 6 needs 5 or 10 of 10.
	/// </summary>
	private void CheckLevelCompleted ()
	{
		Debug.Log ("CheckLevelCompleted");
		bool levelComplete = false;

		if (this.level_actual == 1 && this.difficulty_actual == "easy") {
			if (contador > 0) {
				levelComplete = true;
			}
		} else if (this.level_actual == 1 && this.difficulty_actual == "difficult") {
			if (contador >= 3) {
				levelComplete = true;
			}
		} else if (this.level_actual == 2 && this.difficulty_actual == "easy") {
			if (contador >= 3) {
				levelComplete = true;
			}
		} else if (this.level_actual == 2 && this.difficulty_actual == "difficult") {
			if (contador >= 5) {
				levelComplete = true;
			}
		} else if (this.level_actual == 3 && this.difficulty_actual == "easy") {
			if (contador >= 3) {
				levelComplete = true;
			}
		} else if (this.level_actual == 3 && this.difficulty_actual == "difficult") {
			if (contador >= 5) {
				levelComplete = true;
			}
		} else if (this.level_actual == 4 && this.difficulty_actual == "easy") {
			if (contador >= 3) {
				levelComplete = true;
			}
		} else if (this.level_actual == 4 && this.difficulty_actual == "difficult") {
			if (contador >= 5) {
				levelComplete = true;
			}
		} else if (this.level_actual == 5 && this.difficulty_actual == "easy") {
			if (contador >= 5) {
				levelComplete = true;
			}
		} else if (this.level_actual == 5 && this.difficulty_actual == "difficult") {
			if (contador >= 6) {
				levelComplete = true;
			}
		} else if (this.level_actual == 6 && this.difficulty_actual == "easy") {
			if (contador >= 5) {
				levelComplete = true;
			}
		} else if (this.level_actual == 6 && this.difficulty_actual == "difficult") {
			if (contador >= 10) {
				levelComplete = true;
			}
		}

		this.SetLevelCompleted (this.level_actual, levelComplete);
		if (VRActive) {
			this.HideCanvasTestLevelVR ();
			this.ShowCanvasTestInfoEndVR ();
		} else {
			this.HideCanvasTestLevel ();
			this.ShowCanvasTestInfoEnd ();
		}
		// The text is set after the end canvas is shown because SetTextLevelEnd finds its target
		// by name.
		this.SetTextLevelEnd (levelComplete);
	}

	/// <summary>
	/// The pause, lose and countdown canvases keep no visibility flag, so OnPause cannot branch on
	/// them.
	/// </summary>
	private void ShowCanvasPause ()
	{
		Debug.Log ("show canvas pause");
		this.canvasPause.SetActive (true);
	}

	private void HideCanvasPause ()
	{
		Debug.Log ("hide canvas pause");
		this.canvasPause.SetActive (false);
	}

	private void ShowCanvasPauseVR ()
	{
		Debug.Log ("show canvas pause vr");
		this.canvasPauseVR.SetActive (true);
	}

	private void HideCanvasPauseVR ()
	{
		Debug.Log ("hide canvas pause vr");
		this.canvasPauseVR.SetActive (false);
	}

	private void ShowCanvasCompetitionLose ()
	{
		Debug.Log ("show canvas competition lose");
		this.canvasCompetitionLose.SetActive (true);
	}

	private void HideCanvasCompetitionLose ()
	{
		Debug.Log ("hide canvas competition lose");
		this.canvasCompetitionLose.SetActive (false);
	}

	private void ShowCanvasCompetitionLoseVR ()
	{
		Debug.Log ("show canvas competition lose vr");
		this.canvasCompetitionLoseVR.SetActive (true);
	}

	private void HideCanvasCompetitionLoseVR ()
	{
		Debug.Log ("hide canvas competition lose vr");
		this.canvasCompetitionLoseVR.SetActive (false);
	}

	private void ShowCanvasCountdown ()
	{
		Debug.Log ("show canvas countdown");
		this.canvasCountdown.SetActive (true);
	}

	private void HideCanvasCountdown ()
	{
		Debug.Log ("hide canvas countdown");
		this.canvasCountdown.SetActive (false);
	}

	private void ShowCanvasCountdownVR ()
	{
		Debug.Log ("show canvas countdown vr");
		this.canvasCountdownVR.SetActive (true);
	}

	private void HideCanvasCountdownVR ()
	{
		Debug.Log ("hide canvas countdown vr");
		this.canvasCountdownVR.SetActive (false);
	}

	private void ShowCanvasInfo ()
	{
		Debug.Log ("show canvas info");
		this.canvasInfo.SetActive (true);
		CanvasInfoVisible = true;
	}

	private void HideCanvasInfo ()
	{
		Debug.Log ("hide canvas info");
		this.canvasInfo.SetActive (false);
		CanvasInfoVisible = false;
	}

	private void ShowCanvasInfoVR ()
	{
		Debug.Log ("show canvas info vr");
		this.canvasInfoVR.SetActive (true);
		CanvasInfoVRVisible = true;
	}

	private void HideCanvasInfoVR ()
	{
		Debug.Log ("hide canvas info vr");
		this.canvasInfoVR.SetActive (false);
		CanvasInfoVRVisible = false;
	}

	private void ShowCanvasConfiguration ()
	{
		Debug.Log ("show canvas configuration");
		this.canvasConfiguration.SetActive (true);
		CanvasConfigurationVisible = true;
	}

	private void HideCanvasConfiguration ()
	{
		Debug.Log ("hide canvas configuration");
		this.canvasConfiguration.SetActive (false);
		CanvasConfigurationVisible = false;
	}

	private void ShowCanvasConfigurationVR ()
	{
		Debug.Log ("show canvas configuration vr");
		this.canvasConfigurationVR.SetActive (true);
		CanvasConfigurationVRVisible = true;
	}

	private void HideCanvasConfigurationVR ()
	{
		Debug.Log ("hide canvas configuration vr");
		this.canvasConfigurationVR.SetActive (false);
		CanvasConfigurationVRVisible = false;
	}

	private void ShowEstadio ()
	{
		this.estadio.SetActive (true);
	}

	private void HideEstadio ()
	{
		this.estadio.SetActive (false);
	}

	/// <summary>
	/// Returns to a menu from any screen. Time.timeScale is restored first, since a pause or game
	/// over left it at 0. If a mode was paused, every pending Invoke (launches, countdown, level
	/// check) is cancelled and the remaining balls are removed.
	/// </summary>
	public void OnBackToMenuClick ()
	{
		Debug.Log ("back to menu");

		Time.timeScale = 1;

		if (PauseInTrainingMode || PauseInCompetitionMode || PauseInTestsMode) {
			this.CancelInvoke ();

			this.EliminarPelotas ();
			this.pelotasEnEscena.Clear ();

			PauseInTrainingMode = false;
			// PauseInTestsMode is not cleared here, because the next check uses it to return to
			// the level list instead of the main menu.
			PauseInCompetitionMode = false;
		}

		// Test screens go back to the level list of the current difficulty, with refreshed result
		// sprites. Everything else goes back to the game-mode menu of the current variant.
		if (PauseInTestsMode || CanvasTestInfoVRVisible || CanvasTestInfoVisible) {
			PauseInTestsMode = false;
			if (VRActive) {
				this.HideCanvasTestInfoEndVR ();
				this.HideCanvasTestInfoVR ();
				this.HideCanvasTestLevelVR ();
				this.HideCanvasPauseVR ();
				this.HideCanvasCountdownVR ();
				if (this.difficulty_actual == "easy") {
					this.ShowCanvasTestsEasyVR ();
				} else if (this.difficulty_actual == "difficult") {
					this.ShowCanvasTestsDifficultVR ();
				}
			} else {
				this.HideCanvasTestInfoEnd ();
				this.HideCanvasTestInfo ();
				this.HideCanvasTestLevel ();
				this.HideCanvasPause ();
				this.HideCanvasCountdown ();
				if (this.difficulty_actual == "easy") {
					this.ShowCanvasTestsEasy ();
				} else if (this.difficulty_actual == "difficult") {
					this.ShowCanvasTestsDifficult ();
				}
			}
			this.ConfigureCanvasTestsImage ();
		} else if (VRActive) {
			this.HideCanvasTrainingModeVR ();
			this.HideCanvasCompetitionModeVR ();
			this.HideCanvasCompetitionLoseVR ();
			this.HideCanvasTestsDifficultyVR ();
			this.HideCanvasPauseVR ();
			this.HideCanvasCountdownVR ();
			this.HideCanvasInfoVR ();
			// The VR info screen hides the Estadio object, so it is shown again on the way back.
			this.ShowEstadio ();
			this.HideCanvasConfigurationVR ();
			this.ShowCanvasGamemodeVR ();
		} else {
			this.HideCanvasTrainingMode ();
			this.HideCanvasCompetitionMode ();
			this.HideCanvasCompetitionLose ();
			this.HideCanvasTestsDifficulty ();
			this.HideCanvasPause ();
			this.HideCanvasCountdown ();
			this.HideCanvasInfo ();
			this.HideCanvasConfiguration ();
			this.ShowCanvasGamemode ();
		}
	}

	/// <summary>
	/// Losing focus during play pauses the game, so returning to the app shows the pause menu with
	/// time frozen.
	/// </summary>
	void OnApplicationFocus (bool state)
	{	
		Debug.Log ("OnApplicationFocus" + state);

		if (!state) {
			if (PlayingCompetitionMode || PlayingTrainingMode || PlayingTestsMode) {
				this.OnPause ();
			}
		}
	}

	/// <summary>
	/// Acts as the back action, chosen by which canvas flag is set. During play it pauses the mode;
	/// on info, difficulty or configuration it returns to the main menu; on a level list it returns
	/// to difficulty; on a test info or end screen it returns to the level list; on the main or
	/// choose-VR menu it quits. The checks run in that order, and only the first match acts.
	/// </summary>
	public void OnPause ()
	{
		if (VRActive) {
			// In VR without Vuforia, the reticle is re-enabled on every back action.
			if (PlayerPrefs.GetInt (VUFORIA_ACTIVATED_KEY) != 1) {
				this.gvrReticle.SetActive (true);
			}

			if (CanvasTrainingModeVRVisible) {
				PauseInTrainingMode = true;
				this.StopTrainingGamemode ();
				this.ShowCanvasPauseVR ();
				this.HideCanvasCountdownVR ();

			} else if (CanvasCompetitionModeVRVisible) {
				PauseInCompetitionMode = true;
				this.StopCompetitionGamemode ();
				this.ShowCanvasPauseVR ();
				this.HideCanvasCountdownVR ();

			} else if (CanvasTestLevelVRVisible) {
				PauseInTestsMode = true;
				this.StopTestLevel ();
				this.ShowCanvasPauseVR ();
				this.HideCanvasCountdownVR ();

			} else if (CanvasInfoVRVisible || CanvasTestsDifficultyVRVisible || CanvasConfigurationVRVisible) {
				this.OnBackToMenuClick ();

			} else if (CanvasTestsEasyVRVisible || CanvasTestsDifficultVRVisible) {
				// Both level lists are hidden, so there is no need to check which one was open.
				this.HideCanvasTestsDifficultVR ();
				this.HideCanvasTestsEasyVR ();
				this.ShowCanvasTestsDifficultyVR ();

			} else if (CanvasTestInfoVRVisible || CanvasTestInfoEndVRVisible) {
				PauseInTestsMode = false;
				this.HideCanvasTestInfoEndVR ();
				this.HideCanvasTestInfoVR ();
				if (this.difficulty_actual == "easy") {
					this.ShowCanvasTestsEasyVR ();
				} else if (this.difficulty_actual == "difficult") {
					this.ShowCanvasTestsDifficultVR ();
				}
				this.ConfigureCanvasTestsImage ();

			} else if (CanvasGamemodeVRVisible || CanvasChooseVRVisible) {
				this.Exit ();
			}

		} else {

			if (CanvasTrainingModeVisible) {
				PauseInTrainingMode = true;
				this.StopTrainingGamemode ();
				this.ShowCanvasPause ();
				this.HideCanvasCountdown ();

			} else if (CanvasCompetitionModeVisible) {
				PauseInCompetitionMode = true;
				this.StopCompetitionGamemode ();
				this.ShowCanvasPause ();
				this.HideCanvasCountdown ();

			} else if (CanvasTestLevelVisible) {
				PauseInTestsMode = true;
				this.StopTestLevel ();
				this.ShowCanvasPause ();
				this.HideCanvasCountdown ();

			} else if (CanvasInfoVisible || CanvasTestsDifficultyVisible || CanvasConfigurationVisible) {
				this.OnBackToMenuClick ();

			} else if (CanvasTestsEasyVisible || CanvasTestsDifficultVisible) {
				this.HideCanvasTestsDifficult ();
				this.HideCanvasTestsEasy ();
				this.ShowCanvasTestsDifficulty ();

			} else if (CanvasTestInfoVisible || CanvasTestInfoEndVisible) {
				PauseInTestsMode = false;
				this.HideCanvasTestInfoEnd ();
				this.HideCanvasTestInfo ();
				if (this.difficulty_actual == "easy") {
					this.ShowCanvasTestsEasy ();
				} else if (this.difficulty_actual == "difficult") {
					this.ShowCanvasTestsDifficult ();
				}
				this.ConfigureCanvasTestsImage ();

			} else if (CanvasGamemodeVisible || CanvasChooseVRVisible) {
				this.Exit ();
			}
		}
	}

	/// <summary>
	/// Resumes whichever mode OnPause stopped and clears its pause flag; with no pause flag set, it
	/// does nothing.
	/// </summary>
	public void OnContinue ()
	{
		if (PauseInTrainingMode) {
			this.ContinueTrainingGamemode ();
			PauseInTrainingMode = false;

		} else if (PauseInCompetitionMode) {
			this.ContinueCompetitionGamemode ();
			PauseInCompetitionMode = false;

		} else if (PauseInTestsMode) {
			this.ContinueTestLevel ();
			PauseInTestsMode = false;
		}
	}

	/// <summary>
	/// Restarts a lost competition run from the lose screen. ContinueCompetitionGamemode is reused
	/// to set PlayingCompetitionMode and restore Time.timeScale. Score, lives and icons are then
	/// reset, and primeraPelota makes the next ball come after 1 s.
	/// </summary>
	public void OnRestartCompetition ()
	{
		Debug.Log ("restart competition gamemode");
		if (VRActive) {
			this.HideCanvasCompetitionLoseVR ();
			this.ShowCanvasCompetitionModeVR ();
		} else {
			this.HideCanvasCompetitionLose ();
			this.ShowCanvasCompetitionMode ();
		}

		this.RecenterCamera ();

		this.pelotasEnEscena.Clear ();

		this.ContinueCompetitionGamemode ();
		primeraPelota = true;

		contador = 0;
		SetCountText (0);

		vidas = VIDAS_MAX;

		// activar vidas
		if (VRActive) {
			foreach (GameObject vidaVRGameObject in vidasVRGameObjects) {
				vidaVRGameObject.SetActive (true);
			}
		} else {
			foreach (GameObject vidaGameObject in vidasGameObjects) {
				vidaGameObject.SetActive (true);
			}	
		}

		this.sonidos.clip = this.audioSilbato;
		this.sonidos.Play ();
	}

	/// <summary>
	/// Kick sound, raised by each ball clone.
	/// </summary>
	void OnLanzadaPelota ()
	{
		this.sonidos.clip = this.audioChutar;
		this.sonidos.Play ();
	}

	/// <summary>
	/// Counts one save: drops the oldest tracked ball, increments contador and refreshes the score
	/// text. Achievements fire on the exact counts 10, 50 and 100 for the current mode, so each is
	/// reported once per run. Test levels unlock none here.
	/// </summary>
	void OnParadaPelota ()
	{
		if (pelotasEnEscena.Count > 0) {
			pelotasEnEscena.RemoveAt (0);
		}
		contador++;
		SetCountText (contador);

		if (contador == 10 && PlayingTrainingMode) {
			Debug.Log ("UnlockAchievement " + GPGSIds.achievement_training_mode_10_points);
			this.UnlockAchievement (GPGSIds.achievement_training_mode_10_points);
		}

		if (contador == 50 && PlayingTrainingMode) {
			Debug.Log ("UnlockAchievement " + GPGSIds.achievement_training_mode_50_points);
			this.UnlockAchievement (GPGSIds.achievement_training_mode_50_points);
		}

		if (contador == 100 && PlayingTrainingMode) {
			Debug.Log ("UnlockAchievement " + GPGSIds.achievement_training_mode_100_points);
			this.UnlockAchievement (GPGSIds.achievement_training_mode_100_points);
		}

		if (contador == 10 && PlayingCompetitionMode) {
			Debug.Log ("UnlockAchievement " + GPGSIds.achievement_competition_mode_10_points);
			this.UnlockAchievement (GPGSIds.achievement_competition_mode_10_points);
		}

		if (contador == 50 && PlayingCompetitionMode) {
			Debug.Log ("UnlockAchievement " + GPGSIds.achievement_competition_mode_50_points);
			this.UnlockAchievement (GPGSIds.achievement_competition_mode_50_points);
		}

		if (contador == 100 && PlayingCompetitionMode) {
			Debug.Log ("UnlockAchievement " + GPGSIds.achievement_competition_mode_100_points);
			this.UnlockAchievement (GPGSIds.achievement_competition_mode_100_points);
		}
	}

	/// <summary>
	/// Save sound, raised by the guantes controller and by either hand marker glove.
	/// </summary>
	void OnParadaConGuantes ()
	{
		this.sonidos.clip = this.audioParada;
		this.sonidos.Play ();
	}

	/// <summary>
	/// In competition a goal costs a life: at vidas 3 it hides Vida1, at 2 Vida2, at 1 Vida3, then
	/// decrements. The next goal, found at vidas 0, ends the run: pending invokes are cancelled,
	/// play freezes, balls are removed, the lose screen shows, and a score above the stored record
	/// is saved. In other modes a goal only drops the oldest tracked ball.
	/// </summary>
	void OnGol ()
	{
		if (PlayingCompetitionMode) {
			if (vidas == 0) {
				this.CancelInvoke ();
				StopCompetitionGamemode ();
				this.EliminarPelotas ();
				if (VRActive) {
					this.HideCanvasCountdownVR ();
					this.HideCanvasCompetitionModeVR ();
					this.ShowCanvasCompetitionLoseVR ();
				} else {
					this.HideCanvasCountdown ();
					this.HideCanvasCompetitionMode ();
					this.ShowCanvasCompetitionLose ();
				}

				// GetInt returns 0 when no record exists, so any nonzero first score is saved.
				if (contador > PlayerPrefs.GetInt (COMPETITION_SAVES_KEY)) {
					ConfigurarMarcadores ();
				}
			} else {
				GameObject[] vidasActualGameObjects = null;
				// The icon set follows the current variant. If that tag search found nothing, the
				// array stays null and only the count drops.
				if (!VRActive && vidasGameObjects.Length > 0) {
					vidasActualGameObjects = vidasGameObjects;
				} else if (VRActive && vidasVRGameObjects.Length > 0) {
					vidasActualGameObjects = vidasVRGameObjects;
				}
				if (vidasActualGameObjects != null) {
					foreach (GameObject vida in vidasActualGameObjects) {
						if (vida.name == "Vida1" && vidas == 3) {
							vida.SetActive (false);
						} else if (vida.name == "Vida2" && vidas == 2) {
							vida.SetActive (false);
						} else if (vida.name == "Vida3" && vidas == 1) {
							vida.SetActive (false);
						}
					}
				}
				// vidas reaches 0 after the third goal, so only the fourth goal takes the
				// game-over branch.
				vidas--;
			}
		} else {
			if (pelotasEnEscena.Count > 0) {
				pelotasEnEscena.RemoveAt (0);
			}
		}
	}

	/// <summary>
	/// Plays only the game-over sound; the competition run itself ends in OnGol.
	/// </summary>
	void OnGameOver ()
	{
		this.sonidos.clip = this.audioGameOver;
		this.sonidos.Play ();
	}

	/// <summary>
	/// Makes Play Games the active Social platform and starts sign-in. The result is only logged;
	/// later calls check Social.localUser.authenticated before reporting.
	/// </summary>
	private void IniciarGooglePlayGames ()
	{
		// Acticvar para generar logs para depurar
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate ();

		Debug.Log ("Inicializando");

		Social.localUser.Authenticate ((bool success) => {
			if (success) {
				Debug.Log ("Authenticated in Game Center");
			} else {
				Debug.Log ("Fallo al autentificar Game Center");
			}
		});
	}

	/// <summary>
	/// Reports 100 percent progress, which unlocks the achievement. When not signed in, the call is
	/// skipped and nothing is kept for later.
	/// </summary>
	private void UnlockAchievement (string idLogro)
	{
		if (Social.localUser.authenticated) {
			// The callback result is only logged; a failed unlock is not retried.
			Social.ReportProgress (idLogro, 100.0, (bool result) => {
				if (result) {
					Debug.Log ("Logro desbloqueado con exito");
				} else {
					Debug.Log ("Error al desbloquear logro");
				}
			});
		}
	}

	/// <summary>
	/// Called only when the run beat the stored record. It saves contador locally first, then posts
	/// it to the leaderboard when signed in.
	/// </summary>
	private void ConfigurarMarcadores ()
	{
		// Guardar en las estadísticas locales
		PlayerPrefs.SetInt (COMPETITION_SAVES_KEY, contador);
		Debug.Log (PlayerPrefs.GetInt (COMPETITION_SAVES_KEY));

		// Guardar puntuación en GooglePlay Games
		if (Social.localUser.authenticated) {
			// Posts to the leaderboard whose ID comes from GPGSIds; a failure is only logged.
			Social.ReportScore (contador, GPGSIds.leaderboard_penalties, (bool result) => {
				if (result) {
					Debug.Log ("Puntuación publicada");
				} else {
					Debug.Log ("Error al publicar puntuación");
				}
			});
		}
	}

	public void OnShowAchievements ()
	{
		if (Social.localUser.authenticated) {
			Social.ShowAchievementsUI ();
		}
	}

	public void OnShowLeaderboards ()
	{
		if (Social.localUser.authenticated) {
			Social.ShowLeaderboardUI ();
		}
	}

	/// <summary>
	/// Opens the credits canvas of the current variant. In VR the Estadio object is hidden while it
	/// shows, and OnBackToMenuClick shows it again.
	/// </summary>
	public void OnShowInfo ()
	{
		if (VRActive) {
			this.HideCanvasGamemodeVR ();
			this.ShowCanvasInfoVR ();
			this.HideEstadio ();
		} else {
			this.HideCanvasGamemode ();
			this.ShowCanvasInfo ();
		}
	}

	/// <summary>
	/// Shows the settings for the current variant and syncs its controls from PlayerPrefs. In VR
	/// that is the Vuforia toggle. Outside VR the touch-control toggle is on when the GVR flag is
	/// not 1, with the slider set to the stored speed or 10; otherwise the slider is disabled and
	/// greyed. The toggles are looked up after the canvas is active.
	/// </summary>
	public void OnShowConfiguration ()
	{
		if (VRActive) {
			this.HideCanvasGamemodeVR ();
			this.ShowCanvasConfigurationVR ();
			this.configurationVuforiaToggle = GameObject.Find ("ConfigurationVuforiaToggle").GetComponent<Toggle> ();
			if (PlayerPrefs.GetInt (VUFORIA_ACTIVATED_KEY) == 1) {
				// Only switched on here; the off state is left to the toggle's scene default.
				this.configurationVuforiaToggle.isOn = true;
			}
		} else {
			this.HideCanvasGamemode ();
			this.ShowCanvasConfiguration ();	
			this.configurationGvrToggle = GameObject.Find ("ConfigurationGvrToggle").GetComponent<Toggle> ();
			if (PlayerPrefs.GetInt (GVR_ACTIVATED_KEY) != 1) {
				this.configurationGvrToggle.isOn = true;
				int velocityControl = 10;
				if (PlayerPrefs.GetInt (CONTROL_VELOCITY_KEY) > 0) {
					velocityControl = PlayerPrefs.GetInt (CONTROL_VELOCITY_KEY);
				}
				GameObject.Find ("SliderVelocidad").GetComponent<Slider> ().value = velocityControl;
			} else {
				GameObject.Find ("SliderVelocidad").GetComponent<Slider> ().enabled = false;
				GameObject.Find ("ManualVelocity").GetComponent<Text> ().color = Color.grey;
			}
		}
	}

	/// <summary>
	/// Applies a toggle change immediately. In VR it stores the Vuforia flag and reruns the camera
	/// and glove setup of OnActivateVRClick, resetting the frame rate to 60 when Vuforia is off.
	/// Outside VR the toggle means touch control: on stores 0 and enables the slider, off stores 1
	/// and greys it.
	/// </summary>
	public void OnConfigurationGameControlChanged ()
	{
		Debug.Log ("OnConfigurationGameControlChanged");
		if (VRActive) {
			if (configurationVuforiaToggle.isOn) {
				PlayerPrefs.SetInt (VUFORIA_ACTIVATED_KEY, 1);
			} else {
				PlayerPrefs.SetInt (VUFORIA_ACTIVATED_KEY, 0);
			}

			this.cameraObject.enabled = false;
			this.arCameraObject.enabled = true;
			this.arCamera.SetActive (true);
			this.camera.SetActive (false);

			if (PlayerPrefs.GetInt (VUFORIA_ACTIVATED_KEY) == 1) {
				guantes.SetActive (false);
				rightHandMarker.SetActive (true);
				leftHandMarker.SetActive (true);

				var vrFPS = Vuforia.VuforiaRenderer.Instance.GetRecommendedFps (VuforiaRenderer.FpsHint.NO_VIDEOBACKGROUND | VuforiaRenderer.FpsHint.FAST);
				Debug.Log ("TargetFPS for Vuforia: " + vrFPS);
				Application.targetFrameRate = vrFPS;

				arCamera.GetComponent<VuforiaBehaviour> ().enabled = true;
			} else {
				guantes.SetActive (true);
				rightHandMarker.SetActive (false);
				leftHandMarker.SetActive (false);
				Application.targetFrameRate = 60;

				arCamera.GetComponent<VuforiaBehaviour> ().enabled = false;
			}

			this.RecenterCamera ();
		} else {
			if (configurationGvrToggle.isOn) {
				PlayerPrefs.SetInt (GVR_ACTIVATED_KEY, 0);

				GameObject.Find ("SliderVelocidad").GetComponent<Slider> ().enabled = true;
				GameObject.Find ("ManualVelocity").GetComponent<Text> ().color = Color.black;
			} else {
				PlayerPrefs.SetInt (GVR_ACTIVATED_KEY, 1);

				GameObject.Find ("SliderVelocidad").GetComponent<Slider> ().enabled = false;
				GameObject.Find ("ManualVelocity").GetComponent<Text> ().color = Color.grey;
			}
			// Toggle on means touch control, so head tracking is set to its negation before the
			// view is recentered.
			this.gvrHead.trackRotation = !configurationGvrToggle.isOn;
			this.RecenterCamera ();
		}
	}

	/// <summary>
	/// Stores the slider value truncated to an int. FixedUpdate reads it on every drag step, so the
	/// change applies at once, and a value of 0 behaves as 10.
	/// </summary>
	public void OnConfigurationVelocityControlChanged ()
	{
		Slider sliderControlVelocity = GameObject.Find ("SliderVelocidad").GetComponent<Slider> ();
		Debug.Log ("OnConfigurationVelocityControlChanged" + (int)sliderControlVelocity.value);
		PlayerPrefs.SetInt (CONTROL_VELOCITY_KEY, (int)sliderControlVelocity.value);
	}

	public void Exit ()
	{
		Application.Quit ();
	}

	/// <summary>
	/// Writes the localized score prefix plus the count into the score text of the active mode and
	/// variant; the parameter shadows the contador field. The text object is found by name and
	/// skipped when absent or inactive. With no Playing flag set, nothing is written.
	/// </summary>
	public void SetCountText (int contador)
	{
		// The TextosController is fetched again and GetLanguage called before each text update.
		textosController = this.gameObject.GetComponent<TextosController> ();
		textosController.GetLanguage ();

		if (!VRActive) {
			if (PlayingTrainingMode) {
				GameObject trainingModeScoreTextGameObject = GameObject.Find ("TrainingModeScoreText");
				if (trainingModeScoreTextGameObject != null) {
					trainingModeScoreTextGameObject.gameObject.GetComponent<Text> ().text = textosController.GetTrainingModeScoreText () + contador.ToString ();
				}
			} else if (PlayingCompetitionMode) {
				GameObject competitionModeScoreTextGameObject = GameObject.Find ("CompetitionModeScoreText");
				if (competitionModeScoreTextGameObject != null) {
					competitionModeScoreTextGameObject.gameObject.GetComponent<Text> ().text = textosController.GetCompetitionModeScoreText () + contador.ToString ();
				}
			} else if (PlayingTestsMode) {
				GameObject testLevelScoreTextGameObject = GameObject.Find ("TestLevelScoreText");
				if (testLevelScoreTextGameObject != null) {
					testLevelScoreTextGameObject.gameObject.GetComponent<Text> ().text = textosController.GetTestLevelScoreText () + contador.ToString ();
				}
			}
		} else {
			if (PlayingTrainingMode) {
				GameObject trainingModeScoreTextVRGameObject = GameObject.Find ("TrainingModeScoreTextVR");
				if (trainingModeScoreTextVRGameObject != null) {
					trainingModeScoreTextVRGameObject.gameObject.GetComponent<Text> ().text = textosController.GetTrainingModeScoreText () + contador.ToString ();
				}
			} else if (PlayingCompetitionMode) {
				GameObject competitionModeScoreTextVRGameObject = GameObject.Find ("CompetitionModeScoreTextVR");
				if (competitionModeScoreTextVRGameObject != null) {
					competitionModeScoreTextVRGameObject.gameObject.GetComponent<Text> ().text = textosController.GetCompetitionModeScoreText () + contador.ToString ();
				}
			} else if (PlayingTestsMode) {
				GameObject testLevelScoreTextVRGameObject = GameObject.Find ("TestLevelScoreTextVR");
				if (testLevelScoreTextVRGameObject != null) {
					testLevelScoreTextVRGameObject.gameObject.GetComponent<Text> ().text = textosController.GetTestLevelScoreText () + contador.ToString ();
				}
			}
		}
	}

	/// <summary>
	/// Writes the localized record prefix plus the given score into RecordText or RecordTextVR,
	/// skipping it when the object is not found.
	/// </summary>
	public void SetRecordText (int record)
	{
		textosController = this.gameObject.GetComponent<TextosController> ();
		textosController.GetLanguage ();

		if (!VRActive) {
			GameObject recordTextGameObject = GameObject.Find ("RecordText");
			if (recordTextGameObject != null) {
				recordTextGameObject.gameObject.GetComponent<Text> ().text = textosController.GetRecordText () + record.ToString ();
			}
		} else {
			GameObject recordTextVRGameObject = GameObject.Find ("RecordTextVR");
			if (recordTextVRGameObject != null) {
				recordTextVRGameObject.gameObject.GetComponent<Text> ().text = textosController.GetRecordText () + record.ToString ();
			}
		}
	}

	/// <summary>
	/// Fills the test info canvas with the description for the current level and difficulty. It
	/// relies on textosController already being assigned by SetTexts.
	/// </summary>
	private void SetTextLevel ()
	{
		string name = "TestInfoText";
		if (VRActive) {
			name = name + "VR";
		}

		// Find runs before the branch, so the matching info canvas must already be active.
		Text textInfoObject = GameObject.Find (name).gameObject.GetComponent<Text> ();
		if (this.level_actual == 1 && this.difficulty_actual == "easy") {
			textInfoObject.text = textosController.GetTestInfoLevel1EasyText ();
		} else if (this.level_actual == 1 && this.difficulty_actual == "difficult") {
			textInfoObject.text = textosController.GetTestInfoLevel1DifficultText ();
		} else if (this.level_actual == 2 && this.difficulty_actual == "easy") {
			textInfoObject.text = textosController.GetTestInfoLevel2EasyText ();
		} else if (this.level_actual == 2 && this.difficulty_actual == "difficult") {
			textInfoObject.text = textosController.GetTestInfoLevel2DifficultText ();
		} else if (this.level_actual == 3 && this.difficulty_actual == "easy") {
			textInfoObject.text = textosController.GetTestInfoLevel3EasyText ();
		} else if (this.level_actual == 3 && this.difficulty_actual == "difficult") {
			textInfoObject.text = textosController.GetTestInfoLevel3DifficultText ();
		} else if (this.level_actual == 4 && this.difficulty_actual == "easy") {
			textInfoObject.text = textosController.GetTestInfoLevel4EasyText ();
		} else if (this.level_actual == 4 && this.difficulty_actual == "difficult") {
			textInfoObject.text = textosController.GetTestInfoLevel4DifficultText ();
		} else if (this.level_actual == 5 && this.difficulty_actual == "easy") {
			textInfoObject.text = textosController.GetTestInfoLevel5EasyText ();
		} else if (this.level_actual == 5 && this.difficulty_actual == "difficult") {
			textInfoObject.text = textosController.GetTestInfoLevel5DifficultText ();
		} else if (this.level_actual == 6 && this.difficulty_actual == "easy") {
			textInfoObject.text = textosController.GetTestInfoLevel6EasyText ();
		} else if (this.level_actual == 6 && this.difficulty_actual == "difficult") {
			textInfoObject.text = textosController.GetTestInfoLevel6DifficultText ();
		}
	}

	/// <summary>
	/// Fills the target line on the level canvas for the current level and difficulty; the canvas
	/// is activated before this call so the Find succeeds.
	/// </summary>
	private void SetTextLevelPurpose ()
	{
		string name = "TestLevelScorePurposeText";
		if (VRActive) {
			name = name + "VR";
		}

		Text textInfoObject = GameObject.Find (name).gameObject.GetComponent<Text> ();
		if (this.level_actual == 1 && this.difficulty_actual == "easy") {
			textInfoObject.text = textosController.GetTestInfoLevel1EasyPurposeText ();
		} else if (this.level_actual == 1 && this.difficulty_actual == "difficult") {
			textInfoObject.text = textosController.GetTestInfoLevel1DifficultPurposeText ();
		} else if (this.level_actual == 2 && this.difficulty_actual == "easy") {
			textInfoObject.text = textosController.GetTestInfoLevel2EasyPurposeText ();
		} else if (this.level_actual == 2 && this.difficulty_actual == "difficult") {
			textInfoObject.text = textosController.GetTestInfoLevel2DifficultPurposeText ();
		} else if (this.level_actual == 3 && this.difficulty_actual == "easy") {
			textInfoObject.text = textosController.GetTestInfoLevel3EasyPurposeText ();
		} else if (this.level_actual == 3 && this.difficulty_actual == "difficult") {
			textInfoObject.text = textosController.GetTestInfoLevel3DifficultPurposeText ();
		} else if (this.level_actual == 4 && this.difficulty_actual == "easy") {
			textInfoObject.text = textosController.GetTestInfoLevel4EasyPurposeText ();
		} else if (this.level_actual == 4 && this.difficulty_actual == "difficult") {
			textInfoObject.text = textosController.GetTestInfoLevel4DifficultPurposeText ();
		} else if (this.level_actual == 5 && this.difficulty_actual == "easy") {
			textInfoObject.text = textosController.GetTestInfoLevel5EasyPurposeText ();
		} else if (this.level_actual == 5 && this.difficulty_actual == "difficult") {
			textInfoObject.text = textosController.GetTestInfoLevel5DifficultPurposeText ();
		} else if (this.level_actual == 6 && this.difficulty_actual == "easy") {
			textInfoObject.text = textosController.GetTestInfoLevel6EasyPurposeText ();
		} else if (this.level_actual == 6 && this.difficulty_actual == "difficult") {
			textInfoObject.text = textosController.GetTestInfoLevel6DifficultPurposeText ();
		}
	}

	/// <summary>
	/// Sets the pass or fail message on the end canvas of the current variant.
	/// </summary>
	private void SetTextLevelEnd (bool completed)
	{
		string name = "TestInfoEndText";
		if (VRActive) {
			name = name + "VR";
		}

		Text textInfoEndObject = GameObject.Find (name).gameObject.GetComponent<Text> ();
		if (completed == true) {
			textInfoEndObject.text = textosController.GetTestInfoEndCompletedText ();
			// Green (0, 0.8, 0) marks a pass and pure red a fail.
			textInfoEndObject.color = new Color (0f, 0.8f, 0f);
		} else {
			textInfoEndObject.text = textosController.GetTestInfoEndFailedText ();
			textInfoEndObject.color = new Color (1f, 0f, 0f);
		}
	}

	/// <summary>
	/// Fills every static label of both variants from TextosController once. Start calls it before
	/// hiding any canvas, because GameObject.Find would not reach labels on inactive canvases.
	/// </summary>
	private void SetTexts ()
	{
		textosController = this.gameObject.GetComponent<TextosController> ();
		textosController.GetLanguage ();

		GameObject.Find ("AppNameText").gameObject.GetComponent<Text> ().text = textosController.GetAppNameText ();
		GameObject.Find ("AppNameTextVR").gameObject.GetComponent<Text> ().text = textosController.GetAppNameText ();
		GameObject.Find ("AppNameTextInfo").gameObject.GetComponent<Text> ().text = textosController.GetAppNameText ();
		GameObject.Find ("AppNameTextInfoVR").gameObject.GetComponent<Text> ().text = textosController.GetAppNameText ();
		GameObject.Find ("AuthorNameTextInfo").gameObject.GetComponent<Text> ().text = textosController.GetAuthorNameInfoText ();
		GameObject.Find ("AuthorNameTextInfoVR").gameObject.GetComponent<Text> ().text = textosController.GetAuthorNameInfoText ();
		GameObject.Find ("MadeWithTextInfo").gameObject.GetComponent<Text> ().text = textosController.GetMadeWithInfoText ();
		GameObject.Find ("MadeWithTextInfoVR").gameObject.GetComponent<Text> ().text = textosController.GetMadeWithInfoText ();
		GameObject.Find ("ModelsTextInfo").gameObject.GetComponent<Text> ().text = textosController.GetModelsInfoText ();
		GameObject.Find ("ModelsTextInfoVR").gameObject.GetComponent<Text> ().text = textosController.GetModelsInfoText ();
		GameObject.Find ("SoundsTextInfo").gameObject.GetComponent<Text> ().text = textosController.GetSoundsInfoText ();
		GameObject.Find ("SoundsTextInfoVR").gameObject.GetComponent<Text> ().text = textosController.GetSoundsInfoText ();
		GameObject.Find ("FontTextInfo").gameObject.GetComponent<Text> ().text = textosController.GetFontInfoText ();
		GameObject.Find ("FontTextInfoVR").gameObject.GetComponent<Text> ().text = textosController.GetFontInfoText ();
		GameObject.Find ("VRQuestionText").gameObject.GetComponent<Text> ().text = textosController.GetVRQuestionText ();
		GameObject.Find ("VRPositiveAnswerText").gameObject.GetComponent<Text> ().text = textosController.GetVRPositiveAnswerText ();
		GameObject.Find ("VRNegativeAnswerText").gameObject.GetComponent<Text> ().text = textosController.GetVRNegativeAnswerText ();

		GameObject.Find ("TrainingModeText").gameObject.GetComponent<Text> ().text = textosController.GetTrainingModeText ();
		GameObject.Find ("TrainingModeTextVR").gameObject.GetComponent<Text> ().text = textosController.GetTrainingModeText ();
		GameObject.Find ("TrainingModeScoreText").gameObject.GetComponent<Text> ().text = textosController.GetTrainingModeScoreText ();
		GameObject.Find ("TrainingModeScoreTextVR").gameObject.GetComponent<Text> ().text = textosController.GetTrainingModeScoreText ();

		GameObject.Find ("CompetitionModeText").gameObject.GetComponent<Text> ().text = textosController.GetCompetitionModeText ();
		GameObject.Find ("CompetitionModeTextVR").gameObject.GetComponent<Text> ().text = textosController.GetCompetitionModeText ();
		GameObject.Find ("CompetitionModeScoreText").gameObject.GetComponent<Text> ().text = textosController.GetCompetitionModeScoreText ();
		GameObject.Find ("CompetitionModeScoreTextVR").gameObject.GetComponent<Text> ().text = textosController.GetCompetitionModeScoreText ();
		GameObject.Find ("LoseText").gameObject.GetComponent<Text> ().text = textosController.GetCompetitionLoseText ();
		GameObject.Find ("LoseTextVR").gameObject.GetComponent<Text> ().text = textosController.GetCompetitionLoseText ();
		GameObject.Find ("LoseRestartText").gameObject.GetComponent<Text> ().text = textosController.GetCompetitionLoseRestartText ();
		GameObject.Find ("LoseRestartTextVR").gameObject.GetComponent<Text> ().text = textosController.GetCompetitionLoseRestartText ();
		GameObject.Find ("LoseBackText").gameObject.GetComponent<Text> ().text = textosController.GetCompetitionLoseBackText ();
		GameObject.Find ("LoseBackTextVR").gameObject.GetComponent<Text> ().text = textosController.GetCompetitionLoseBackText ();

		GameObject.Find ("TestsModeText").gameObject.GetComponent<Text> ().text = textosController.GetTestsModeText ();
		GameObject.Find ("TestsModeTextVR").gameObject.GetComponent<Text> ().text = textosController.GetTestsModeText ();
		GameObject.Find ("TestsModeDifficultyText").gameObject.GetComponent<Text> ().text = textosController.GetTestsModeDifficultyText ();
		GameObject.Find ("TestsModeDifficultyTextVR").gameObject.GetComponent<Text> ().text = textosController.GetTestsModeDifficultyText ();

		GameObject.Find ("EasyText").gameObject.GetComponent<Text> ().text = textosController.GetTestsEasyText ();
		GameObject.Find ("EasyTextVR").gameObject.GetComponent<Text> ().text = textosController.GetTestsEasyText ();

		GameObject.Find ("DifficultText").gameObject.GetComponent<Text> ().text = textosController.GetTestsDifficultText ();
		GameObject.Find ("DifficultTextVR").gameObject.GetComponent<Text> ().text = textosController.GetTestsDifficultText ();

		GameObject.Find ("TestsEasyLevelsText").gameObject.GetComponent<Text> ().text = textosController.GetTestsEasyLevelsText ();
		GameObject.Find ("TestsEasyLevelsTextVR").gameObject.GetComponent<Text> ().text = textosController.GetTestsEasyLevelsText ();
		GameObject.Find ("TestsDifficultLevelsText").gameObject.GetComponent<Text> ().text = textosController.GetTestsDifficultLevelsText ();
		GameObject.Find ("TestsDifficultLevelsTextVR").gameObject.GetComponent<Text> ().text = textosController.GetTestsDifficultLevelsText ();

		GameObject.Find ("TestInfoOkText").gameObject.GetComponent<Text> ().text = textosController.GetTestInfoOkText ();
		GameObject.Find ("TestInfoOkTextVR").gameObject.GetComponent<Text> ().text = textosController.GetTestInfoOkText ();

		GameObject.Find ("TestInfoEndBackText").gameObject.GetComponent<Text> ().text = textosController.GetTestInfoEndBackText ();
		GameObject.Find ("TestInfoEndBackTextVR").gameObject.GetComponent<Text> ().text = textosController.GetTestInfoEndBackText ();

		GameObject.Find ("TestInfoEndBackText").gameObject.GetComponent<Text> ().text = textosController.GetTestInfoEndBackText ();
		GameObject.Find ("TestInfoEndBackTextVR").gameObject.GetComponent<Text> ().text = textosController.GetTestInfoEndBackText ();
		GameObject.Find ("TestInfoEndRetryText").gameObject.GetComponent<Text> ().text = textosController.GetTestInfoEndRetryText ();
		GameObject.Find ("TestInfoEndRetryTextVR").gameObject.GetComponent<Text> ().text = textosController.GetTestInfoEndRetryText ();

		GameObject.Find ("PauseText").gameObject.GetComponent<Text> ().text = textosController.GetPauseText ();
		GameObject.Find ("PauseTextVR").gameObject.GetComponent<Text> ().text = textosController.GetPauseText ();
		GameObject.Find ("ContinueText").gameObject.GetComponent<Text> ().text = textosController.GetContinueText ();
		GameObject.Find ("ContinueTextVR").gameObject.GetComponent<Text> ().text = textosController.GetContinueText ();
		GameObject.Find ("BackText").gameObject.GetComponent<Text> ().text = textosController.GetBackText ();
		GameObject.Find ("BackTextVR").gameObject.GetComponent<Text> ().text = textosController.GetBackText ();
		GameObject.Find ("RecenterText").gameObject.GetComponent<Text> ().text = textosController.GetRecenterText ();
		GameObject.Find ("RecenterTextVR").gameObject.GetComponent<Text> ().text = textosController.GetRecenterText ();

		GameObject.Find ("ConfigurationText").gameObject.GetComponent<Text> ().text = textosController.GetConfigurationText ();
		GameObject.Find ("GvrActivateText").gameObject.GetComponent<Text> ().text = textosController.GetConfigurationGvrActivateText ();
		GameObject.Find ("ConfigurationGvrToggleText").gameObject.GetComponent<Text> ().text = textosController.GetConfigurationGvrToggleText ();
		GameObject.Find ("ManualVelocity").gameObject.GetComponent<Text> ().text = textosController.GetConfigurationManualVelocityText ();
		GameObject.Find ("ConfigurationTextVR").gameObject.GetComponent<Text> ().text = textosController.GetConfigurationText ();
		GameObject.Find ("VuforiaActivateTextVR").gameObject.GetComponent<Text> ().text = textosController.GetConfigurationVuforiaActivateText ();
	}
}
