using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// One start of the game in the host, in a given language and with its own PlayerPrefs file.
/// </summary>
public sealed class Juego : IDisposable
{
	static readonly string[] Variables = { "LC_ALL", "LC_MESSAGES", "LANG" };
	readonly string[] antes = Variables.Select (Environment.GetEnvironmentVariable).ToArray ();
	readonly TextWriter consola = Console.Out;
	readonly StringWriter salida = new StringWriter ();
	public readonly string prefs;
	public Host host;
	public bool vr;

	public Juego (string lang = "en_US.UTF-8", string prefs = null)
	{
		this.prefs = prefs ?? Path.GetTempFileName ();
		if (prefs == null) {
			File.Delete (this.prefs);
		}
		foreach (string v in Variables) {
			Environment.SetEnvironmentVariable (v, v == "LANG" ? lang : null);
		}
		PlayerPrefs.path = this.prefs;
		Console.SetOut (salida);
		host = new Host ();
	}

	/// <summary>Everything printed since the last call: the game's log and its sounds.</summary>
	public string Salida ()
	{
		string s = salida.ToString ();
		salida.GetStringBuilder ().Clear ();
		return s;
	}

	/// <summary>Answers the choose-VR question; later names and buttons take the VR form.</summary>
	public void ElegirVR (bool vr)
	{
		this.vr = vr;
		Run (vr ? "OnActivateVRClick" : "OnDesactivateVRClick");
	}

	/// <summary>A screen object's name, or a button's, in the form of the chosen mode.</summary>
	public string N (string nombre) => vr ? (nombre.EndsWith ("Click") ? nombre.Replace ("Click", "VRClick") : nombre + "VR") : nombre;

	public GameController game => host.game;

	public void Run (params string[] comandos)
	{
		foreach (string c in comandos) {
			Assert.DoesNotContain ("unknown", host.Run (c));
		}
	}

	public void Esperar (float segundos) => host.Frames (segundos);

	/// <summary>
	/// Waits for the next kick and sends that ball straight along x: at the given glove (the on-screen
	/// gloves by default) for a save, or 3 to its side for a goal. Returns the ball.
	/// </summary>
	public GameObject Tiro (bool parada, GameObject guante = null)
	{
		GameObject p = null;
		for (int i = 0; i < 600 && p == null; i++) {
			Esperar (Time.FrameTime);
			p = Pelotas ().FirstOrDefault (b => b.GetComponent<Rigidbody> ().useGravity && b.GetComponent<Rigidbody> ().velocity.x > 0);
		}
		Vector3 g = (guante ?? host.guantes).transform.position;
		p.GetComponent<Rigidbody> ().useGravity = false;
		p.transform.position = new Vector3 (45, g.y, parada ? g.z : g.z + 3);
		p.GetComponent<Rigidbody> ().velocity = new Vector3 (20, 0, 0);
		return p;
	}

	/// <summary>The text of a shown Text, or null when it is not shown.</summary>
	public string Texto (string nombre) => GameObject.Find (nombre)?.GetComponent<Text> ().text;

	public bool Visible (string nombre) => GameObject.Find (nombre) != null;

	/// <summary>Sets private fields of GameController, then calls its private methods, in order.</summary>
	public void Fijar ((string campo, object valor)[] campos, params string[] metodos)
	{
		foreach (var (campo, valor) in campos) {
			typeof (GameController).GetField (campo, BindingFlags.Instance | BindingFlags.NonPublic).SetValue (game, valor);
		}
		foreach (string m in metodos) {
			typeof (GameController).GetMethod (m, BindingFlags.Instance | BindingFlags.NonPublic).Invoke (game, null);
		}
	}

	public GameObject[] Pelotas () => GameObject.FindGameObjectsWithTag ("pelota");

	public void Dispose ()
	{
		for (int i = 0; i < Variables.Length; i++) {
			Environment.SetEnvironmentVariable (Variables [i], antes [i]);
		}
		Console.SetOut (consola);
	}
}
