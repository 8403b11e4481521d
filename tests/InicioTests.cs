/*
 * Checks the first screen under an English and a Spanish LANG, which Juego sets while clearing
 * LC_ALL and LC_MESSAGES. The VR question and its answers must be in that language, the only
 * canvases in the scene must be the root Canvas and the choose-VR one, and Play Games must already
 * be authenticated.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class InicioTests
{
	[Theory]
	[InlineData ("en_US.UTF-8", "Do you have VR glasses?", "Yes")]
	[InlineData ("es_ES.UTF-8", "¿Tienes gafas de realidad virtual?", "Sí")]
	public void StartAsksForVRInTheDeviceLanguageWithOnlyThatScreenShown (string lang, string pregunta, string si)
	{
		using var j = new Juego (lang);
		Assert.Equal (pregunta, j.Texto ("VRQuestionText"));
		Assert.Equal (si, j.Texto ("VRPositiveAnswerText"));
		Assert.Equal ("No", j.Texto ("VRNegativeAnswerText"));
		var pantallas = Engine.Scene ().Select (g => g.name).Where (n => n.StartsWith ("Canvas"));
		Assert.Equal (new[] { "Canvas", "CanvasChooseVR" }, pantallas);
		Assert.True (PlayGamesPlatform.Instance.authenticated);
	}
}
