/*
 * Checks, through Juego, what the VR and flat modes render: the camera, whether the on-screen
 * gloves or the Vuforia hand markers are shown and stop balls, and the frame rate. It also checks
 * how the settings screens store drag speed, head tracking and Vuforia in PlayerPrefs and read
 * them back on a later start, how drags, head looks and recentering turn the camera, and the info,
 * Play Games and exit screens. Each test builds its own Juego; the persistence tests keep its
 * prefs file and start a second Juego on it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Vuforia;
using Xunit;

/// <summary>VR and Vuforia modes, settings, camera control, info, Play Games screens and exit.</summary>
public class AjustesTests
{
	/// <summary>The yaw and pitch in degrees of a rotation, by default the rendering camera's.</summary>
	static (double yaw, double pitch) Mirada (Quaternion? rotacion = null) => Host.Mirada (rotacion ?? UnityEngine.Camera.main.transform.rotation);

	/// <summary>
	/// The first child of a hand marker, which these tests aim shots at as that marker's glove.
	/// </summary>
	static GameObject Guante (GameObject marcador) => marcador.transform.GetChild (0).gameObject;

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void VRRendersTheARCameraWithGlovesOrHandMarkers (bool vuforia)
	{
		using var j = new Juego ();
		// Stored before the VR answer, so the value is already in PlayerPrefs when that answer is
		// handled.
		PlayerPrefs.SetInt ("VUFORIA_ACTIVATED", vuforia ? 1 : 0);
		j.ElegirVR (true);
		Assert.Equal ("ARCamera", UnityEngine.Camera.main.name);
		Assert.Equal ("Training Mode", j.Texto ("TrainingModeTextVR"));
		Assert.Contains ("♪ ambiente", j.Salida ());
		// Without Vuforia the on-screen gloves are shown; with it, both hand markers are shown
		// instead.
		Assert.Equal (!vuforia, j.host.guantes.activeInHierarchy);
		Assert.Equal (vuforia, j.host.leftHandMarker.activeInHierarchy && j.host.rightHandMarker.activeInHierarchy);
		// In the stub renderer, NO_VIDEOBACKGROUND with FAST gives 60 + 60 / 4 = 75, so with
		// Vuforia the target rate is 75 rather than the plain 60.
		int fps = VuforiaRenderer.Instance.GetRecommendedFps (VuforiaRenderer.FpsHint.NO_VIDEOBACKGROUND | VuforiaRenderer.FpsHint.FAST);
		Assert.Equal (vuforia ? fps : 60, Application.targetFrameRate);

		j.Run ("OnActivateTrainingGamemodeVRClick");
		// The first training ball appears about one second after the start, as PartidaTests times
		// it, so 1.1 seconds waits past it.
		j.Esperar (1.1f);
		j.Run ("look 30 10");
		j.Esperar (Time.FrameTime);
		// A head look of 30 degrees of yaw and 10 of pitch, added to the starting yaw of -90,
		// gives (-60, 10).
		Assert.Equal ((-60.0, 10.0), Mirada ());
		Assert.Equal (!vuforia, j.host.guantes.transform.position.z > 0.5f);
		// Places both markers at x 49.5, height 1.5, one 2.5 to each side in z, so each marker's
		// glove can be targeted.
		j.Run ("marker left 49.5 1.5 -2.5", "marker right 49.5 1.5 2.5");

		// A shot at the on-screen gloves counts as a save only when they are shown, that is,
		// without Vuforia.
		j.Tiro (true, j.host.guantes);
		j.Esperar (4);
		Assert.Equal (vuforia ? "Saves: 0" : "Saves: 1", j.Texto ("TrainingModeScoreTextVR"));
		// A shot at the left marker's glove makes it glow and counts as a save only with Vuforia.
		// Without Vuforia, the earlier save is the one that keeps the score at 1.
		j.Tiro (true, Guante (j.host.leftHandMarker));
		j.Esperar (0.5f);
		Assert.Equal (vuforia ? "Custom/GlowShader" : "Standard", Guante (j.host.leftHandMarker).GetComponent<Renderer> ().material.shader.name);
		j.Esperar (3.5f);
		Assert.Equal ("Saves: 1", j.Texto ("TrainingModeScoreTextVR"));
	}

	[Fact]
	public void NoVRRendersTheMainCameraWithGlovesInFront ()
	{
		using var j = new Juego ();
		j.ElegirVR (false);
		Assert.Equal ("Camera", UnityEngine.Camera.main.name);
		// The hand markers are compared with ==, which in the stub also holds for destroyed
		// objects, so either absent or destroyed markers pass.
		Assert.Null (GameObject.Find ("ARCamera"));
		Assert.True (j.host.leftHandMarker == null && j.host.rightHandMarker == null);
		j.Run ("OnActivateTrainingGamemodeClick");
		Transform camara = UnityEngine.Camera.main.transform;
		// The gloves must sit 1.3 units ahead of the camera along its rotated forward. Comparing
		// the ToString forms, rounded to two decimals, absorbs float rounding.
		Assert.Equal ((camara.position + camara.rotation * new Vector3 (0, 0, 1.3f)).ToString (), j.host.guantes.transform.position.ToString ());
	}

	[Fact]
	public void FlatSettingsStoreDragOrHeadTrackingAndTheDragSpeed ()
	{
		string prefs;
		using (var j = new Juego ()) {
			// The prefs file path is kept so the second Juego reads what this one stored.
			prefs = j.prefs;
			j.ElegirVR (false);
			j.Run ("OnShowConfiguration");
			Assert.True (GameObject.Find ("ConfigurationGvrToggle").GetComponent<Toggle> ().isOn);
			Slider slider = GameObject.Find ("SliderVelocidad").GetComponent<Slider> ();
			Assert.Equal ((10f, true), (slider.value, slider.enabled));
			// 25.7 is stored as the whole number 25.
			j.Run ("slider SliderVelocidad 25.7");
			Assert.Equal (25, PlayerPrefs.GetInt ("CONTROL_VELOCITY"));
			// Turning the toggle off stores GVR_ACTIVATED as 1, the opposite of its state,
			// disables the speed slider and greys its label.
			j.Run ("toggle ConfigurationGvrToggle off");
			Assert.Equal (1, PlayerPrefs.GetInt ("GVR_ACTIVATED"));
			Assert.False (slider.enabled);
			Assert.Equal (Color.grey, GameObject.Find ("ManualVelocity").GetComponent<Text> ().color);
			// The host refuses to move a disabled slider and reports it, rather than changing the
			// stored speed.
			Assert.Equal ("SliderVelocidad is disabled\n", j.host.Run ("slider SliderVelocidad 40"));
			j.Run ("toggle ConfigurationGvrToggle on");
			Assert.Equal ((0, true), (PlayerPrefs.GetInt ("GVR_ACTIVATED"), slider.enabled));
			// Leaving the toggle off before going back is what the second start is expected to
			// restore.
			j.Run ("toggle ConfigurationGvrToggle off", "key escape");
			Assert.Equal ("Training Mode", j.Texto ("TrainingModeText"));
		}
		using (var j = new Juego (prefs: prefs)) {
			j.ElegirVR (false);
			j.Run ("OnShowConfiguration");
			Assert.False (GameObject.Find ("ConfigurationGvrToggle").GetComponent<Toggle> ().isOn);
			Assert.False (GameObject.Find ("SliderVelocidad").GetComponent<Slider> ().enabled);
		}
	}

	[Fact]
	public void VRSettingSwitchesGlovesAndMarkersAtOnce ()
	{
		using var j = new Juego ();
		j.ElegirVR (true);
		j.Run ("OnShowConfiguration");
		Assert.False (GameObject.Find ("ConfigurationVuforiaToggle").GetComponent<Toggle> ().isOn);
		// Switching Vuforia swaps gloves for markers, and changes the frame rate, at once, without
		// leaving the settings screen.
		j.Run ("toggle ConfigurationVuforiaToggle on");
		Assert.Equal (1, PlayerPrefs.GetInt ("VUFORIA_ACTIVATED"));
		Assert.False (j.host.guantes.activeInHierarchy);
		Assert.True (j.host.leftHandMarker.activeInHierarchy && j.host.rightHandMarker.activeInHierarchy);
		Assert.NotEqual (60, Application.targetFrameRate);
		j.Run ("toggle ConfigurationVuforiaToggle off");
		Assert.Equal (0, PlayerPrefs.GetInt ("VUFORIA_ACTIVATED"));
		Assert.True (j.host.guantes.activeInHierarchy);
		Assert.False (j.host.leftHandMarker.activeInHierarchy || j.host.rightHandMarker.activeInHierarchy);
		j.Run ("key escape");
		Assert.Equal ("Training Mode", j.Texto ("TrainingModeTextVR"));
	}

	/// <summary>Starts training on the flat screen with a stored speed (0: none) and waits for the first ball.</summary>
	static Juego Entrenando (int velocidad, int gvr = 0)
	{
		// The prefs are written after the Juego is built, because its constructor points
		// PlayerPrefs at a fresh file.
		var j = new Juego ();
		if (velocidad > 0) {
			PlayerPrefs.SetInt ("CONTROL_VELOCITY", velocidad);
		}
		PlayerPrefs.SetInt ("GVR_ACTIVATED", gvr);
		j.ElegirVR (false);
		j.Run ("OnActivateTrainingGamemodeClick");
		j.Esperar (1.1f);
		return j;
	}

	[Fact]
	public void DragTurnsTheCameraByTheScreenRuleAndRecenterBringsItBack ()
	{
		using (var j = Entrenando (60)) {
			j.Run ("drag 540 960 810 960");
			// At speed 60, this 270-pixel drag to the right takes yaw from the recentered -90 to
			// -45. The later 960-pixel drag down takes pitch from 0 to -45.
			Assert.Equal ((-45.0, 0.0), Mirada ());
			j.Run ("drag 540 960 540 1920");
			Assert.Equal ((-45.0, -45.0), Mirada ());
			j.Run ("RecenterCamera");
			Assert.Equal ((-90.0, 0.0), Mirada ());
			// Past 90 degrees of pitch the view is upside down and a drag to the right turns left.
			j.Run ("drag 540 1920 540 192", "drag 540 1920 540 1536", "drag 540 960 810 960");
			// At the same rates, the two upward drags of 1728 and 384 pixels add 81 and 18
			// degrees, for a pitch of 99. The rightward drag then turns yaw from -90 to -135,
			// which is the 225 of the expected rotation.
			Assert.Equal (Mirada (Quaternion.Euler (99, 225, 0)), Mirada ());
		}
	}

	[Fact]
	public void AnUnsetDragSpeedIsTen ()
	{
		// A speed of 0 leaves CONTROL_VELOCITY unset, so the first look must match the stored 10
		// and differ from 60.
		var miradas = new[] { 0, 10, 60 }.Select (v => {
			using var j = Entrenando (v);
			j.Run ("drag 540 960 810 960");
			return Mirada ();
		}).ToArray ();
		Assert.Equal (miradas [1], miradas [0]);
		Assert.NotEqual (miradas [2], miradas [0]);
	}

	[Fact]
	public void HeadTrackingTurnsTheCameraWithTheHeadAndRecentersIt ()
	{
		using var j = Entrenando (60, gvr: 1);
		j.Run ("look 30 10", "drag 540 960 810 960");
		// With head tracking the drag has no effect: yaw -60 comes from the look alone, -90 + 30.
		Assert.Equal ((-60.0, 10.0), Mirada ());
		j.Run ("RecenterCamera");
		// Recentering restores only the yaw; the head's pitch of 10 stays.
		Assert.Equal ((-90.0, 10.0), Mirada ());
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void InfoShowsTheCreditsAndBackReturnsToTheMenu (bool vr)
	{
		using var j = new Juego ();
		j.ElegirVR (vr);
		j.Run ("OnShowInfo");
		Assert.Equal ("Made with Unity and Vuforia", j.Texto (j.N ("MadeWithTextInfo")));
		Assert.Equal (j.Texto (j.N ("AppNameTextInfo")), new TextosController ().GetAppNameText ());
		Assert.All (new[] { "AuthorNameTextInfo", "ModelsTextInfo", "SoundsTextInfo", "FontTextInfo" }, n => Assert.NotEmpty (j.Texto (j.N (n))));
		// In VR the stadium is hidden while the info screen shows; in flat mode it stays.
		Assert.Equal (!vr, j.Visible ("Estadio"));
		j.Run ("key escape");
		Assert.Equal ("Training Mode", j.Texto (j.N ("TrainingModeText")));
		Assert.True (j.Visible ("Estadio"));
	}

	[Fact]
	public void PlayGamesScreensShowWhatWasReported ()
	{
		using var j = new Juego ();
		j.ElegirVR (false);
		j.Run ("OnShowAchievements", "OnShowLeaderboards");
		Assert.Contains ("player: none", j.Salida ());
		j.Fijar (new (string, object)[] { ("level_actual", 2), ("difficulty_actual", "difficult"), ("contador", 5) }, "CheckLevelCompleted", "ConfigurarMarcadores");
		// Discards what the two private calls printed, so only the screens' output is checked
		// below.
		j.Salida ();
		j.Run ("OnShowAchievements", "OnShowLeaderboards");
		string pantallas = j.Salida ();
		Assert.Contains ("achievement_level_2_difficult 100%", pantallas);
		Assert.Contains ("leaderboard_penalties 5", pantallas);
	}

	[Theory]
	[InlineData (null)]
	[InlineData (false)]
	[InlineData (true)]
	public void TheBackKeyOnTheTopMenuExits (bool? vr)
	{
		using var j = new Juego ();
		// A null row presses back before the VR question is answered.
		if (vr != null) {
			j.ElegirVR (vr.Value);
		}
		Assert.False (j.host.ended);
		j.Run ("key escape");
		Assert.True (j.host.ended);
	}
}
