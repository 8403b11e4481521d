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
	public readonly string prefs;
	public Host host;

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
		host = new Host ();
	}

	public GameController game => host.game;

	public void Run (params string[] comandos)
	{
		foreach (string c in comandos) {
			Assert.DoesNotContain ("unknown", host.Run (c));
		}
	}

	public string Show () => host.Show ();

	/// <summary>The text of a shown Text, or null when it is not shown.</summary>
	public string Texto (string nombre) => GameObject.Find (nombre)?.GetComponent<Text> ().text;

	public bool Visible (string nombre) => GameObject.Find (nombre) != null;

	public T Campo<T> (string nombre) => (T)typeof (GameController).GetField (nombre, BindingFlags.Instance | BindingFlags.NonPublic).GetValue (game);

	public GameObject[] Pelotas () => GameObject.FindGameObjectsWithTag ("pelota");

	public void Dispose ()
	{
		for (int i = 0; i < Variables.Length; i++) {
			Environment.SetEnvironmentVariable (Variables [i], antes [i]);
		}
		Time.timeScale = 1;
	}
}
