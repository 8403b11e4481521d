/*
 * Plays the tests game mode through a fresh Juego per run, in both VR and non-VR setups, checking
 * the difficulty screen, the level lists marked from PlayerPrefs results, level info, scoring, the
 * end verdict and where each level launches its balls. Results pass between game and test through
 * PlayerPrefs keys such as "EasyLevel1", and achievements are read back from
 * PlayGamesPlatform.Instance.logros. Every Juego lives in a using block, so it is disposed when
 * its run ends.
 */
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Tests mode: difficulty, level lists, level info, play, verdict and end screen.</summary>
public class PruebasTests
{
	/// <summary>
	/// Returns the sprite name of the Image on the object found for j.N(nombre), or null through ?.
	/// when that Image has no sprite, which is how an unplayed level shows.
	/// </summary>
	static string Imagen (Juego j, string nombre) => GameObject.Find (j.N (nombre)).GetComponent<Image> ().sprite?.name;

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void LevelListsAreMarkedWithTheStoredResults (bool vr)
	{
		using var j = new Juego ();
		// Results are stored before the mode opens, so the lists must read them: easy 1 shows
		// successLevel, easy 2 failLevel, difficult 6 failLevel, and every unset level has no
		// sprite.
		PlayerPrefs.SetString ("EasyLevel1", "Completed");
		PlayerPrefs.SetString ("EasyLevel2", "Failed");
		PlayerPrefs.SetString ("DifficultLevel6", "Failed");
		j.ElegirVR (vr);
		j.Run (j.N ("OnActivateTestsGamemodeClick"));
		Assert.Equal ("Easy", j.Texto (j.N ("EasyText")));
		j.Run (j.N ("OnActivateTestsEasyClick"));
		Assert.Equal (new[] { "successLevel", "failLevel", null, null, null, null }, Enumerable.Range (1, 6).Select (i => Imagen (j, "EasyLevel" + i + "Image")));
		j.Run ("key escape", j.N ("OnActivateTestsDifficultClick"));
		Assert.Equal (new[] { null, null, null, null, null, "failLevel" }, Enumerable.Range (1, 6).Select (i => Imagen (j, "DifficultLevel" + i + "Image")));
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void ALevelIsPlayedJudgedStoredAndReplayed (bool vr)
	{
		using var j = new Juego ();
		j.ElegirVR (vr);
		j.Run (j.N ("OnActivateTestsGamemodeClick"), j.N ("OnActivateTestsEasyClick"), "OnActivateTestEasyLevel1Click");
		Assert.Equal ("Test 1 easy\n\nPurpose: Save 1 of 3 balls", j.Texto (j.N ("TestInfoText")));
		j.Run ("OnActivatePlayTestLevel");
		Assert.Equal ("Saves: 0", j.Texto (j.N ("TestLevelScoreText")));
		Assert.Equal ("Purpose: 1 of 3", j.Texto (j.N ("TestLevelScorePurposeText")));
		// One true shot among three gives "Saves: 1", meeting the 1-of-3 purpose.
		j.Tiro (true);
		j.Tiro (false);
		j.Tiro (false);
		j.Esperar (4);
		Assert.Equal ("Saves: 1", j.Texto (j.N ("TestLevelScoreText")));
		// At 4 seconds the score is final but no verdict is shown yet; it appears only after 5
		// more seconds.
		Assert.Null (j.Texto (j.N ("TestInfoEndText")));
		j.Esperar (5);
		Text fin = GameObject.Find (j.N ("TestInfoEndText")).GetComponent<Text> ();
		Assert.Equal ("Test completed!", fin.text);
		Assert.Equal (new Color (0, 0.8f, 0), fin.color);
		Assert.Equal ("Completed", PlayerPrefs.GetString ("EasyLevel1"));
		Assert.Equal (new[] { "achievement_level_1_easy" }, PlayGamesPlatform.Instance.logros.Keys);

		// Replaying and failing a level already completed must leave its stored "Completed" in
		// place.
		j.Run ("OnActivatePlayTestLevel");
		Assert.Null (j.Texto (j.N ("TestInfoEndText")));
		for (int i = 0; i < 3; i++) {
			j.Tiro (false);
		}
		j.Esperar (9);
		Assert.Equal ("Test failed...", fin.text);
		Assert.Equal (new Color (1, 0, 0), fin.color);
		Assert.Equal ("Completed", PlayerPrefs.GetString ("EasyLevel1"));

		j.Run ("key escape");
		Assert.Equal ("Easy levels", j.Texto (j.N ("TestsEasyLevelsText")));
		Assert.Equal ("successLevel", Imagen (j, "EasyLevel1Image"));
		j.Run ("OnActivateTestEasyLevel2Click", "OnActivatePlayTestLevel");
		j.Esperar (2);
		j.Run ("OnPause");
		// The result is written while paused, and the list reached through OnBackToMenuClick must
		// show it; no balls may remain after leaving.
		PlayerPrefs.SetString ("EasyLevel2", "Failed");
		j.Run ("OnBackToMenuClick");
		Assert.Equal ("Easy levels", j.Texto (j.N ("TestsEasyLevelsText")));
		Assert.Equal ("failLevel", Imagen (j, "EasyLevel2Image"));
		Assert.Empty (j.Pelotas ());
	}

	[Theory]
	[InlineData (1, "easy", 1)]
	[InlineData (1, "difficult", 3)]
	[InlineData (2, "easy", 3)]
	[InlineData (2, "difficult", 5)]
	[InlineData (3, "easy", 3)]
	[InlineData (3, "difficult", 5)]
	[InlineData (4, "easy", 3)]
	[InlineData (4, "difficult", 5)]
	[InlineData (5, "easy", 5)]
	[InlineData (5, "difficult", 6)]
	[InlineData (6, "easy", 5)]
	[InlineData (6, "difficult", 10)]
	public void ALevelIsPassedAtItsMarkAndFailedOneBelow (int level, string difficulty, int marca)
	{
		// Each case runs at its mark and one below it, e.g. difficult level 6 with mark 10: 10
		// stores "Completed", 9 stores "Failed".
		foreach (int paradas in new[] { marca, marca - 1 }) {
			using var j = new Juego ();
			j.ElegirVR (false);
			// The level is judged from preset level, difficulty and contador values, without
			// playing any shots.
			j.Fijar (new (string, object)[] { ("level_actual", level), ("difficulty_actual", difficulty), ("contador", paradas) }, "CheckLevelCompleted");
			string clave = (difficulty == "easy" ? "EasyLevel" : "DifficultLevel") + level;
			Assert.Equal (paradas == marca ? "Completed" : "Failed", PlayerPrefs.GetString (clave));
		}
	}

	/// <summary>Plays an easy level and returns each ball's spawn time and position, in launch order.</summary>
	static List<(float t, Vector3 p)> Salidas (int level)
	{
		using var j = new Juego ();
		j.ElegirVR (false);
		j.Run ("OnActivateTestsGamemodeClick", "OnActivateTestsEasyClick", "OnActivateTestEasyLevel" + level + "Click", "OnActivatePlayTestLevel");
		float inicio = Time.time;
		var vistas = new HashSet<GameObject> ();
		var salidas = new List<(float, Vector3)> ();
		// Polls one frame at a time until the verdict text appears; HashSet.Add is true only the
		// first time, so each ball is recorded once, at the frame it is first seen.
		while (j.Texto ("TestInfoEndText") == null) {
			foreach (GameObject p in j.Pelotas ().Where (vistas.Add)) {
				salidas.Add ((Time.time - inicio, p.transform.position));
			}
			j.Esperar (Time.FrameTime);
		}
		return salidas;
	}

	[Fact]
	public void EachLevelPlacesItsBallsByItsPattern ()
	{
		// Level 3 launches five balls, all at x 40 and height 1 with z within ±5; level 4 launches
		// every ball at height 3.
		var bajos = Salidas (3);
		Assert.Equal (5, bajos.Count);
		Assert.All (bajos, s => Assert.Equal ((40, 1), (s.p.x, s.p.y)));
		Assert.All (bajos, s => Assert.InRange (s.p.z, -5, 5));
		Assert.All (Salidas (4), s => Assert.Equal (3, s.p.y));

		var pares = Salidas (5);
		Assert.Equal (10, pares.Count);
		// Level 5 launches balls in pairs at z -3 and 3, a pair every 7 seconds starting at second
		// 1.
		Assert.Equal (Enumerable.Repeat (new[] { -3f, 3f }, 5).SelectMany (z => z), pares.Select (s => s.p.z));
		Assert.Equal (new[] { 1f, 1, 8, 8, 15, 15, 22, 22, 29, 29 }, pares.Select (s => (float)System.Math.Round (s.t)));

		var lados = Salidas (6);
		Assert.Equal (10, lados.Count);
		for (int i = 0; i < 10; i++) {
			// Level 6 alternates sides, even balls at z -5 to -2 and odd balls at 2 to 5, one
			// every 3 seconds: ball 3 comes at second 10.
			Assert.InRange (lados [i].p.z * (i % 2 == 0 ? -1 : 1), 2, 5);
			Assert.Equal (1 + 3 * i, System.Math.Round (lados [i].t));
		}
		// Level 1 launches three balls at heights from 1 to 3.
		var libres = Salidas (1);
		Assert.Equal (3, libres.Count);
		Assert.All (libres, s => Assert.InRange (s.p.y, 1, 3));
	}
}
