/*
 * Returns the interface strings for the game: menus, modes, test descriptions and goals, pause and
 * settings labels, and credits. Each getter reads the device language again on every call and
 * returns the Spanish text when the language is Spanish, or the English text for every other
 * language. No string is cached, so a language change shows up on the next call. Callers join the
 * score and record labels with a number themselves, which is why those labels end in a space.
 */
using UnityEngine;

public class TextosController : MonoBehaviour {

    /// <summary>
    /// This is the only language check in the class; every getter below compares its result with
    /// Spanish alone.
    /// </summary>
    public SystemLanguage GetLanguage()
    {
        return Application.systemLanguage;
    }

    public string GetAppNameText()
    {
        // Both branches return the same title, so the language does not change it.
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Footer 3D";
        }
        else
        {
            return "Footer 3D";
        }
    }

    /// <summary>
    /// The credit names the same author in both languages; only the name of the institution
    /// changes.
    /// </summary>
    public string GetAuthorNameInfoText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Nombre Ejemplo (Universidad de Ejemplo)";
        }
        else
        {
            return "Nombre Ejemplo (University of Ejemplo)";
        }
    }

    /// <summary>
    /// Credit text for the engine and the AR library, translated word for word.
    /// </summary>
    public string GetMadeWithInfoText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Desarrollado con Unity y Vuforia";
        }
        else
        {
            return "Made with Unity and Vuforia";
        }
    }

    public string GetModelsInfoText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Modelos de fútbol creados por Estudio Ejemplo";
        }
        else
        {
            return "Football models created by Estudio Ejemplo";
        }
    }

    /// <summary>
    /// Only the sentence around the site and the creator's name is translated.
    /// </summary>
    public string GetSoundsInfoText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Sonidos de freesound.org creados por usuarioejemplo";
        }
        else
        {
            return "Sounds from freesound.org created by usuarioejemplo";
        }
    }

    public string GetFontInfoText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Fuente Curse Casual de dafont.com creada por Autor Tipografia";
        }
        else
        {
            return "Font Curse Casual from dafont.com created by Autor Tipografia";
        }
    }

    /// <summary>
    /// Asked before play; the Yes/No labels below supply the two answers.
    /// </summary>
    public string GetVRQuestionText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "¿Tienes gafas de realidad virtual?";
        }
        else
        {
            return "Do you have VR glasses?";
        }
    }

    /// <summary>
    /// Positive answer label; the accented Spanish form needs a font that has that glyph.
    /// </summary>
    public string GetVRPositiveAnswerText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Sí";
        }
        else
        {
            return "Yes";
        }
    }

    /// <summary>
    /// Both languages share the same negative label.
    /// </summary>
    public string GetVRNegativeAnswerText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "No";
        }
        else
        {
            return "No";
        }
    }

    /// <summary>
    /// Mode title for training; its score label follows below.
    /// </summary>
    public string GetTrainingModeText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Entrenamiento";
        }
        else
        {
            return "Training Mode";
        }
    }

    /// <summary>
    /// Ends in a space so the caller can append the count directly, for example "Saves: " plus 4
    /// gives "Saves: 4".
    /// </summary>
    public string GetTrainingModeScoreText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Paradas: ";
        }
        else
        {
            return "Saves: ";
        }
    }

    /// <summary>
    /// Mode title for competition.
    /// </summary>
    public string GetCompetitionModeText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Competición";
        }
        else
        {
            return "Competition";
        }
    }

    /// <summary>
    /// Same label as the training and test score labels, kept as a separate getter per mode.
    /// </summary>
    public string GetCompetitionModeScoreText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Paradas: ";
        }
        else
        {
            return "Saves: ";
        }
    }

    /// <summary>
    /// Both languages show the same English text.
    /// </summary>
    public string GetCompetitionLoseText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Game over";
        }
        else
        {
            return "Game over";
        }
    }

    /// <summary>
    /// Button label offered after losing in competition.
    /// </summary>
    public string GetCompetitionLoseRestartText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Reiniciar";
        }
        else
        {
            return "Restart";
        }
    }

    /// <summary>
    /// Same wording as GetBackText, returned by a separate getter.
    /// </summary>
    public string GetCompetitionLoseBackText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Volver al menú";
        }
        else
        {
            return "Back to menu";
        }
    }

    /// <summary>
    /// Title of the tests mode, whose levels and goals are described further down.
    /// </summary>
    public string GetTestsModeText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Pruebas";
        }
        else
        {
            return "Tests";
        }
    }

    /// <summary>
    /// Heading above the easy and difficult choices that follow.
    /// </summary>
    public string GetTestsModeDifficultyText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Dificultad tests";
        }
        else
        {
            return "Tests difficulty";
        }
    }

    /// <summary>
    /// Easy and difficult labels come in pairs: this short form and a plural form for level lists.
    /// </summary>
    public string GetTestsEasyText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Fácil";
        }
        else
        {
            return "Easy";
        }
    }

    public string GetTestsDifficultText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Difícil";
        }
        else
        {
            return "Difficult";
        }
    }

    /// <summary>
    /// Plural form used for a group of levels.
    /// </summary>
    public string GetTestsEasyLevelsText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Niveles fáciles";
        }
        else
        {
            return "Easy levels";
        }
    }

    public string GetTestsDifficultLevelsText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Niveles difíciles";
        }
        else
        {
            return "Difficult levels";
        }
    }

    /// <summary>
    /// Same trailing space as the other score labels, so a number can be appended.
    /// </summary>
    public string GetTestLevelScoreText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Paradas: ";
        }
        else
        {
            return "Saves: ";
        }
    }

    /// <summary>
    /// Label for closing a test's description.
    /// </summary>
    public string GetTestInfoOkText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Vale";
        }
        else
        {
            return "Ok";
        }
    }

    /// <summary>
    /// Result line when a test goal is reached; the failed variant follows.
    /// </summary>
    public string GetTestInfoEndCompletedText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "¡Prueba completada!";
        }
        else
        {
            return "Test completed!";
        }
    }

    /// <summary>
    /// Result line when a test goal is missed.
    /// </summary>
    public string GetTestInfoEndFailedText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Prueba fallida...";
        }
        else
        {
            return "Test failed...";
        }
    }

    /// <summary>
    /// End-of-test button that leaves the test.
    /// </summary>
    public string GetTestInfoEndBackText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Volver";
        }
        else
        {
            return "Back";
        }
    }

    /// <summary>
    /// The Spanish verb is shown as "Replay" in English.
    /// </summary>
    public string GetTestInfoEndRetryText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Repetir";
        }
        else
        {
            return "Replay";
        }
    }

    /// <summary>
    /// Long test descriptions put the title, a blank line ("\n\n"), then the goal, so they take up
    /// three lines when shown.
    /// </summary>
    public string GetTestInfoLevel1EasyText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Prueba 1 fácil\n\nObjetivo: Parar 1 de 3 balones";
        }
        else
        {
            return "Test 1 easy\n\nPurpose: Save 1 of 3 balls";
        }
    }

    /// <summary>
    /// The short "Purpose" strings repeat the numbers from the matching long text without the
    /// title, for example "1 of 3" from "Save 1 of 3 balls".
    /// </summary>
    public string GetTestInfoLevel1EasyPurposeText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Objetivo: 1 de 3";
        }
        else
        {
            return "Purpose: 1 of 3";
        }
    }

    /// <summary>
    /// The difficult variant raises the goal to every ball of the test: 3 of 3 instead of 1 of 3.
    /// </summary>
    public string GetTestInfoLevel1DifficultText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Prueba 1 difícil\n\nObjetivo: Parar 3 de 3 balones";
        }
        else
        {
            return "Test 1 difficult\n\nPurpose: Save 3 of 3 balls";
        }
    }

    public string GetTestInfoLevel1DifficultPurposeText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Objetivo: 3 de 3";
        }
        else
        {
            return "Purpose: 3 of 3";
        }
    }

    /// <summary>
    /// Test 2 uses five balls; easy needs 3 and difficult needs all 5.
    /// </summary>
    public string GetTestInfoLevel2EasyText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Prueba 2 fácil\n\nObjetivo: Parar 3 de 5 balones";
        }
        else
        {
            return "Test 2 easy\n\nPurpose: Save 3 of 5 balls";
        }
    }

    public string GetTestInfoLevel2EasyPurposeText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Objetivo: 3 de 5";
        }
        else
        {
            return "Purpose: 3 of 5";
        }
    }

    public string GetTestInfoLevel2DifficultText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Prueba 2 difícil\n\nObjetivo: Parar 5 de 5 balones";
        }
        else
        {
            return "Test 2 difficult\n\nPurpose: Save 5 of 5 balls";
        }
    }

    public string GetTestInfoLevel2DifficultPurposeText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Objetivo: 5 de 5";
        }
        else
        {
            return "Purpose: 5 of 5";
        }
    }

    /// <summary>
    /// Level 3 texts describe low balls, the level where PelotaController fixes the spawn height at
    /// 1.
    /// </summary>
    public string GetTestInfoLevel3EasyText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Prueba 3 fácil\n\nObjetivo: Parar 3 de 5 balones rasos";
        }
        else
        {
            return "Test 3 easy\n\nPurpose: Save 3 of 5 low balls";
        }
    }

    public string GetTestInfoLevel3EasyPurposeText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Objetivo: 3 de 5";
        }
        else
        {
            return "Purpose: 3 of 5";
        }
    }

    public string GetTestInfoLevel3DifficultText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Prueba 3 difícil\n\nObjetivo: Parar 5 de 5 balones rasos";
        }
        else
        {
            return "Test 3 difficult\n\nPurpose: Save 5 of 5 low balls";
        }
    }

    public string GetTestInfoLevel3DifficultPurposeText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Objetivo: 5 de 5";
        }
        else
        {
            return "Purpose: 5 of 5";
        }
    }

    /// <summary>
    /// Level 4 texts describe high balls, the level where PelotaController fixes the spawn height
    /// at 3.
    /// </summary>
    public string GetTestInfoLevel4EasyText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Prueba 4 fácil\n\nObjetivo: Parar 3 de 5 balones elevados";
        }
        else
        {
            return "Test 4 easy\n\nPurpose: Save 3 of 5 high balls";
        }
    }

    public string GetTestInfoLevel4EasyPurposeText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Objetivo: 3 de 5";
        }
        else
        {
            return "Purpose: 3 of 5";
        }
    }

    public string GetTestInfoLevel4DifficultText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Prueba 4 difícil\n\nObjetivo: Parar 5 de 5 balones elevados";
        }
        else
        {
            return "Test 4 difficult\n\nPurpose: Save 5 of 5 high balls";
        }
    }

    public string GetTestInfoLevel4DifficultPurposeText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Objetivo: 5 de 5";
        }
        else
        {
            return "Purpose: 5 of 5";
        }
    }

    /// <summary>
    /// Level 5 texts describe shots in pairs, the level where PelotaController alternates the ball
    /// between z = -3 and z = 3 by index.
    /// </summary>
    public string GetTestInfoLevel5EasyText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Prueba 5 fácil\n\nObjetivo: Parar 5 de 10 balones de 2 en 2";
        }
        else
        {
            return "Test 5 easy\n\nPurpose: Save 5 of 10 balls in pairs";
        }
    }

    public string GetTestInfoLevel5EasyPurposeText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Objetivo: 5 de 10";
        }
        else
        {
            return "Purpose: 5 of 10";
        }
    }

    /// <summary>
    /// Difficult level 5 raises the goal by one, to 6 of 10.
    /// </summary>
    public string GetTestInfoLevel5DifficultText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Prueba 5 difícil\n\nObjetivo: Parar 6 de 10 balones de 2 en 2";
        }
        else
        {
            return "Test 5 difficult\n\nPurpose: Save 6 of 10 balls in pairs";
        }
    }

    public string GetTestInfoLevel5DifficultPurposeText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Objetivo: 6 de 10";
        }
        else
        {
            return "Purpose: 6 of 10";
        }
    }

    /// <summary>
    /// Level 6 uses ten balls; easy needs 5 and difficult needs all 10.
    /// </summary>
    public string GetTestInfoLevel6EasyText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Prueba 6 fácil\n\nObjetivo: Parar 5 de 10 balones rápidos";
        }
        else
        {
            return "Test 6 easy\n\nPurpose: Save 5 of 10 fast balls";
        }
    }

    public string GetTestInfoLevel6EasyPurposeText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Objetivo: 5 de 10";
        }
        else
        {
            return "Purpose: 5 of 10";
        }
    }

    public string GetTestInfoLevel6DifficultText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Prueba 6 difícil\n\nObjetivo: Parar 10 de 10 balones rápidos";
        }
        else
        {
            return "Test 6 difficult\n\nPurpose: Save 10 of 10 fast balls";
        }
    }

    public string GetTestInfoLevel6DifficultPurposeText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Objetivo: 10 de 10";
        }
        else
        {
            return "Purpose: 10 of 10";
        }
    }

    /// <summary>
    /// General labels for leaving, pausing and resuming follow, separate from the test texts.
    /// </summary>
    public string GetExitText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Salir";
        }
        else
        {
            return "Exit";
        }
    }

    public string GetPauseText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Pausa";
        }
        else
        {
            return "Pause";
        }
    }

    public string GetContinueText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Continuar";
        }
        else
        {
            return "Continue";
        }
    }

    /// <summary>
    /// Returns the same strings as GetCompetitionLoseBackText.
    /// </summary>
    public string GetBackText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Volver al menú";
        }
        else
        {
            return "Back to menu";
        }
    }

    /// <summary>
    /// Label for the recenter option.
    /// </summary>
    public string GetRecenterText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Centrar";
        }
        else
        {
            return "Center";
        }
    }

    /// <summary>
    /// Like the score labels, this ends with ": " so the best score can be appended.
    /// </summary>
    public string GetRecordText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Récord: ";
        }
        else
        {
            return "Record: ";
        }
    }

    /// <summary>
    /// Settings labels follow: the section title, the camera control option, the manual toggle,
    /// camera and markers use, and manual speed.
    /// </summary>
    public string GetConfigurationText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Ajustes";
        }
        else
        {
            return "Settings";
        }
    }

    public string GetConfigurationGvrActivateText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Control de la cámara";
        }
        else
        {
            return "Camera control";
        }
    }

    /// <summary>
    /// Both languages share the same label.
    /// </summary>
    public string GetConfigurationGvrToggleText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Manual";
        }
        else
        {
            return "Manual";
        }
    }

    public string GetConfigurationVuforiaActivateText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Utilizar cámara y marcadores";
        }
        else
        {
            return "Use camera and markers";
        }
    }

    /// <summary>
    /// Label for the speed setting of manual camera control.
    /// </summary>
    public string GetConfigurationManualVelocityText()
    {
        if (GetLanguage() == SystemLanguage.Spanish)
        {
            return "Velocidad control manual";
        }
        else
        {
            return "Manual control velocity";
        }
    }
}
