/*
 * Plays training and competition in both modes through Juego. A ball appears about a second after
 * the start, a countdown runs before each kick, and Tiro sends each kicked ball at the gloves for
 * a save or beside them for a goal. The tests check score texts, sounds, glove glow, lives, game
 * over, the stored record and Play Games reports, which ball paths count as goals, and how pausing
 * freezes balls and the countdown.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>Training and competition, with pause and navigation.</summary>
public class PartidaTests
{
	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void TrainingThrowsBallsWithCountdownAndCountsSaves (bool vr)
	{
		using var j = new Juego ();
		j.ElegirVR (vr);
		// Clears earlier output so the whistle is checked for the training start alone.
		j.Salida ();
		j.Run (j.N ("OnActivateTrainingGamemodeClick"));
		Assert.Contains ("♪ silbato", j.Salida ());
		Assert.Equal ("Saves: 0", j.Texto (j.N ("TrainingModeScoreText")));
		// The first ball appears between 0.95 and 1.05 seconds after the start.
		j.Esperar (0.95f);
		Assert.Empty (j.Pelotas ());
		j.Esperar (0.1f);
		Assert.Single (j.Pelotas ());
		// The countdown shows 3, then steps down every 0.75 seconds.
		Assert.Equal ("3", j.Texto (j.N ("CountdownText")));
		j.Esperar (0.75f);
		Assert.Equal ("2", j.Texto (j.N ("CountdownText")));
		j.Esperar (0.75f);
		Assert.Equal ("1", j.Texto (j.N ("CountdownText")));
		j.Tiro (true);
		// Tiro returns once the ball is kicked, and by then the countdown is gone.
		Assert.Null (j.Texto (j.N ("CountdownText")));
		Assert.Contains ("♪ chutar", j.Salida ());
		j.Esperar (0.5f);
		// The gloves glow half a second after the shot and are back to Standard two seconds after
		// it.
		Assert.Equal ("Custom/GlowShader", j.host.guantes.GetComponent<Renderer> ().material.shader.name);
		j.Esperar (1.5f);
		Assert.Equal ("Standard", j.host.guantes.GetComponent<Renderer> ().material.shader.name);
		j.Esperar (1.5f);
		Assert.Equal ("Saves: 1", j.Texto (j.N ("TrainingModeScoreText")));
		Assert.Single (j.Salida ().Split ('\n'), l => l == "♪ parada");

		// A goal leaves the count at 1 and plays the game-over sound, yet training keeps throwing
		// balls.
		j.Tiro (false);
		j.Esperar (4);
		Assert.Equal ("Saves: 1", j.Texto (j.N ("TrainingModeScoreText")));
		Assert.Contains ("♪ gameover", j.Salida ());

		// Nine more saves bring the total to 10, and the achievement must be absent before each of
		// them, so it comes only with the tenth save.
		for (int i = 2; i <= 10; i++) {
			Assert.Empty (PlayGamesPlatform.Instance.logros);
			j.Tiro (true);
			j.Esperar (4);
		}
		Assert.Equal ("Saves: 10", j.Texto (j.N ("TrainingModeScoreText")));
		Assert.Equal (new[] { "achievement_training_mode_10_points" }, PlayGamesPlatform.Instance.logros.Keys);
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void CompetitionTakesALifePerGoalAndStoresABeatenRecord (bool vr)
	{
		string prefs;
		using (var j = new Juego ()) {
			prefs = j.prefs;
			PlayerPrefs.SetInt ("COMPETITION_SAVES", 1);
			j.ElegirVR (vr);
			j.Run (j.N ("OnActivateCompetitionGamemodeClick"));
			Assert.Equal ("Record: 1", j.Texto (j.N ("RecordText")));
			// Three lives are shown, tagged vidavr in VR and vida otherwise.
			Assert.Equal (3, GameObject.FindGameObjectsWithTag (vr ? "vidavr" : "vida").Length);
			// Tiro waits for the next kick itself, so consecutive shots need no wait between them.
			j.Tiro (true);
			j.Tiro (true);
			for (int gol = 1; gol <= 3; gol++) {
				j.Tiro (false);
				j.Esperar (4);
				// Each goal removes the lowest-numbered life remaining: after the first goal,
				// Vida2 and Vida3 are left.
				Assert.Equal (new[] { "Vida1", "Vida2", "Vida3" }.Skip (gol), GameObject.FindGameObjectsWithTag (vr ? "vidavr" : "vida").Select (v => v.name));
				Assert.Equal ("Saves: 2", j.Texto (j.N ("CompetitionModeScoreText")));
			}
			Assert.Null (j.Texto (j.N ("LoseText")));
			// With the three lives gone, the fourth goal ends the game. The 2 saves beat the
			// stored 1, so 2 is stored and reported.
			j.Tiro (false);
			j.Esperar (4);
			Assert.Equal ("Game over", j.Texto (j.N ("LoseText")));
			Assert.Null (j.Texto (j.N ("CompetitionModeScoreText")));
			Assert.Empty (j.Pelotas ());
			Assert.Equal (2, PlayerPrefs.GetInt ("COMPETITION_SAVES"));
			Assert.Equal (2, PlayGamesPlatform.Instance.marcadores ["leaderboard_penalties"]);

			j.Run ("OnRestartCompetition");
			Assert.Equal ("Saves: 0", j.Texto (j.N ("CompetitionModeScoreText")));
			Assert.Equal ("Record: 2", j.Texto (j.N ("RecordText")));
			Assert.Equal (3, GameObject.FindGameObjectsWithTag (vr ? "vidavr" : "vida").Length);
			j.Esperar (2);
			Assert.Single (j.Pelotas ());
			j.Run ("OnPause", "OnBackToMenuClick");
			// Going back to the menu removes the ball in play, and none is thrown during the
			// following ten seconds.
			Assert.Empty (j.Pelotas ());
			Assert.Equal ("Competition", j.Texto (j.N ("CompetitionModeText")));
			j.Esperar (10);
			Assert.Empty (j.Pelotas ());
		}
		using (var j = new Juego (prefs: prefs)) {
			j.ElegirVR (false);
			j.Run ("OnActivateCompetitionGamemodeClick");
			Assert.Equal ("Record: 2", j.Texto ("RecordText"));
		}
	}

	[Fact]
	public void ARecordIsReplacedOnlyWhenBeaten ()
	{
		using var j = new Juego ();
		PlayerPrefs.SetInt ("COMPETITION_SAVES", 1);
		j.ElegirVR (false);
		j.Run ("OnActivateCompetitionGamemodeClick");
		j.Tiro (true);
		// Four goals end the game after one save. 1 does not beat the stored record of 1, so
		// nothing is stored or reported.
		for (int gol = 1; gol <= 4; gol++) {
			j.Tiro (false);
		}
		j.Esperar (4);
		Assert.Equal ("Game over", j.Texto ("LoseText"));
		Assert.Equal (1, PlayerPrefs.GetInt ("COMPETITION_SAVES"));
		Assert.Empty (PlayGamesPlatform.Instance.marcadores);
	}

	[Theory]
	[InlineData (45, 3, 20, true)]
	[InlineData (50, 3, -20, false)]
	[InlineData (45, 6, 20, false)]
	[InlineData (50, 3, 0, false)]
	public void OnlyLeavingAreaGolOnItsGreaterXSideIsAGoal (float x, float z, float vx, bool gol)
	{
		using var j = new Juego ();
		j.ElegirVR (false);
		j.Run ("OnActivateTrainingGamemodeClick");
		GameObject p = j.Tiro (true);
		// The ball is moved after the kick. Moving +x from x 45 at z 3 is a goal; moving -x or
		// resting at x 50 is not, and neither is moving +x at z 6. Any case that is not a goal is
		// expected to count as a save.
		p.transform.position = new Vector3 (x, 1.5f, z);
		p.GetComponent<Rigidbody> ().velocity = new Vector3 (vx, 0, 0);
		j.Esperar (4);
		Assert.Equal (gol ? "Saves: 0" : "Saves: 1", j.Texto ("TrainingModeScoreText"));
	}

	[Theory]
	[InlineData ("OnPause")]
	[InlineData ("key escape")]
	[InlineData ("focus off")]
	public void PauseFreezesBallsAndCountdownUntilContinue (string pausa)
	{
		using var j = new Juego ();
		j.ElegirVR (false);
		j.Run ("OnActivateTrainingGamemodeClick");
		// At 1.1 seconds the ball is in place and the countdown shows 3.
		j.Esperar (1.1f);
		GameObject p = j.Pelotas ().Single ();
		j.Run (pausa);
		Assert.Equal ("Pause", j.Texto ("PauseText"));
		Assert.Null (j.Texto ("CountdownText"));
		j.Esperar (10);
		Assert.Equal (new[] { p }, j.Pelotas ());
		// While paused, the ball stays in place with gravity off and the countdown stays hidden,
		// for as long as ten seconds.
		Assert.False (p.GetComponent<Rigidbody> ().useGravity);
		Assert.Null (j.Texto ("CountdownText"));
		j.Run ("OnContinue");
		Assert.Null (j.Texto ("PauseText"));
		j.Esperar (0.75f);
		// The countdown resumes where it stopped: 0.75 seconds after Continue it reads 2, and the
		// kick turns gravity on by 1.5 seconds later.
		Assert.Equal ("2", j.Texto ("CountdownText"));
		j.Esperar (1.5f);
		Assert.True (p.GetComponent<Rigidbody> ().useGravity);
	}
}
