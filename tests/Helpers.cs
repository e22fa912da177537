/*
 * Gives every test class one base that resets the engine and loads a scene, plays it through
 * Program.Do command lines, and looks up the player, its BikeControl and saved prefs. Spawn places
 * a prefab next to the player and runs a frame before handing it back.
 */
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// The tests play the example's scenes through its commands, as a player would.
public abstract class Play
{
	protected const float boostX = 80, boostY = 720, stuntX = 80, stuntY = 570;

	/// <summary>
	/// Prefs, time scale, tilt and the quit flag are reset before loading so no test sees another's
	/// leftovers.
	/// </summary>
	protected static void Start(int scene)
	{
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Input.acceleration = Vector3.zero;
		Engine.quit = false;
		Engine.Load(scene);
		Engine.Frame();
	}

	protected static string Do(params string[] lines) => string.Concat(lines.Select(Program.Do));

	protected static T Find<T>() where T : Component => Engine.objects.Select(g => g.GetComponent<T>()).First(c => c != null);
	protected static bool Drawn(string text) => Engine.drawn.Any(d => d.Contains(text));
	protected static GameObject Player => GameObject.FindWithTag("Player");
	protected static BikeControl Bike => Player.GetComponent<BikeControl>();
	/// <summary>
	/// Metres a second times 3.6 gives km/h: 41.7 m/s reads as about 150.
	/// </summary>
	protected static float Speed(GameObject go) => go.GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
	protected static int Cash => PlayerPrefs.GetInt("Cash", 0);

	protected static GameObject Spawn(GameObject prefab, float dx, float dz)
	{
		Vector3 p = Player.transform.position;
		var go = (GameObject)Object.Instantiate(prefab, new Vector3(p.x + dx, p.y, p.z + dz), Quaternion.Euler(0, -90, 0));
		// Appending the object count keeps each clone's name distinct.
		go.name += Engine.objects.Count;
		Engine.Frame();
		return go;
	}

	protected static GameObject EnemyBiker(float dx, float dz) => Spawn(Find<EnemySpawn>().enemyBikes[0], dx, dz);
}
