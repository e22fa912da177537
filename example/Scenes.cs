/*
 * Builds the game's three scenes in code and registers each builder with Engine under its number,
 * so Engine.Load can run it. While a builder runs, Make collects every parentless object in the
 * shared roots list and nests the rest under their parents. Build then adds each root to the
 * engine, so scripts get Awake only after every object and field of the scene is set. Prefabs are
 * taken back out of roots and stay outside the scene until the game instantiates copies. Blanks
 * fills the art and sound fields a builder left null.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does Unity's part: builds the game's scenes from its scripts, as the scene files would.
/// 0 is the menu, 1 the ride, 2 the bike-select backdrops. Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The height of the ride's road; the bike, road pieces, trees and obstacles sit on it, and the
	/// cameras and mountains are offset above it.
	/// </summary>
	public const float road = 96.7f;
	/// <summary>
	/// Shared by Make and Build, so objects must be made while a builder runs inside Build, or they
	/// are never added.
	/// </summary>
	static List<GameObject> roots = new List<GameObject>();

	public static void Register()
	{
		Engine.scenes[0] = () => Build(Menu);
		Engine.scenes[1] = () => Build(Ride);
		Engine.scenes[2] = () => Build(BikeSelect);
	}

	static void Build(System.Action scene)
	{
		// Without this, the roots of the previous scene would be added to the new one a second
		// time.
		roots.Clear();
		scene();
		// Adding only after the builder has finished matters: AddComponent wakes a script at once
		// when its object is already in the scene, before its fields are assigned.
		foreach (GameObject go in roots)
			Engine.Add(go);
	}

	// A root object enters the scene once the scene is built; a prefab (an asset) does not.
	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged", GameObject parent = null)
	{
		var go = new GameObject(name) { tag = tag };
		if (parent == null)
			roots.Add(go);
		else
			go.transform.parent = parent.transform;
		// Set after parenting, so the numbers are relative to the parent; for a root they are the
		// world position.
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Prefab(string name, string tag)
	{
		GameObject go = Make(name, tag: tag);
		// Taken out of roots, so its scripts get no Awake until Instantiate makes a copy. The
		// Collider lets Program's trigger and collide commands find copies by tag.
		roots.Remove(go);
		go.AddComponent<Collider>();
		return go;
	}

	static GameObject Hidden(string name, GameObject parent)
	{
		GameObject go = Make(name, parent: parent);
		// Set before the scene is added, so nothing wakes here; the object and its children stay
		// out of reach of Awake and tag searches until it is made active.
		go.active = false;
		return go;
	}

	static AudioSource Sound(string name, GameObject parent) => Make(name, parent: parent).AddComponent<AudioSource>();

	// Every style, texture and clip a script leaves empty gets a blank one named after its field.
	static void Blanks(MonoBehaviour script)
	{
		// GetFields with no flags returns only public fields, so private fields stay null. A field
		// already set is left alone.
		foreach (FieldInfo f in script.GetType().GetFields())
			if (f.GetValue(script) == null)
			{
				if (f.FieldType == typeof(GUIStyle))
					f.SetValue(script, new GUIStyle { name = f.Name });
				else if (f.FieldType == typeof(Texture))
					f.SetValue(script, new Texture { name = f.Name, width = 512, height = 512 });
				else if (f.FieldType == typeof(AudioClip))
					f.SetValue(script, new AudioClip { name = f.Name });
			}
	}

	static void Menu()
	{
		GameObject menu = Make("Menu");
		menu.AddComponent<AudioSource>();
		var ui = menu.AddComponent<MainUi>();
		// The same size as the stub's Screen width and height.
		ui.Swidth = 1280;
		ui.Sheight = 800;
		ui.objsound_ = Make("Music");
		ui.objsound_.AddComponent<AudioSource>().loop = true;
		// Runs last, so only the fields still null after the setup above get blanks.
		Blanks(ui);
	}

	static void Ride()
	{
		GameObject control = Make("GameControl", tag: "GameController");
		var game = control.AddComponent<GameControl>();

		// Tagged Player, which Program finds with FindWithTag; it sits 3 to the side, on the road
		// height, at the start of the road.
		GameObject bike = Make("Bike", 3, road, 0, "Player");
		bike.AddComponent<Rigidbody>().mass = 200;
		bike.AddComponent<AudioSource>().loop = true;
		bike.AddComponent<Collider>();
		var anim = bike.AddComponent<Animator>();
		// The starting state; Program's state command replaces this name.
		anim.stateName = "Base Layer.drivestart";
		GameObject rider = Make("Rider", parent: bike);
		var biker = rider.AddComponent<BikerControl>();
		var riderAnim = rider.AddComponent<Animator>();
		riderAnim.stateName = "Base Layer.Blend Tree";
		var bc = bike.AddComponent<BikeControl>();
		bc.anim = anim;
		bc.anim_biker = riderAnim;
		bc.biker_ = biker;
		bc.game_control = game;
		bc.norm_speed = 150;
		bc.max_speed = 200;
		bc.boost_amoutn = 50;
		// The wheels are children 0.7 ahead of and behind the bike's centre, so they move with it.
		bc.wheel_front = Make("WheelFront", 0, 0, 0.7f, parent: bike).AddComponent<WheelCollider>();
		bc.wheel_back = Make("WheelBack", 0, 0, -0.7f, parent: bike).AddComponent<WheelCollider>();
		bc.cur_body_hide = Make("Body", parent: rider);
		bc.rg_doll = Hidden("Ragdoll", bike);
		// A child of the hidden ragdoll, so it stays inactive until the ragdoll is shown.
		bc.rg_doll_rigid = Make("RagdollHips", parent: bc.rg_doll);
		bc.rg_doll_rigid.AddComponent<Rigidbody>().mass = 70;
		bc.nos_ = new[] { Hidden("NitroFlameLeft", bike), Hidden("NitroFlameRight", bike) };
		bc.cheer = Sound("Cheer", bike);
		bc.ohNo = Sound("OhNo", bike);
		bc.ammo_collect = Sound("AmmoCollect", bike);
		bc.nitros_ = Sound("Nitros", bike);
		bc.showcash_anim = Popup("Cash100", bike);
		bc.showcash_anim10 = Popup("Cash10", bike);
		bc.showcash_anim15 = Popup("Cash15", bike);
		bc.fire = Prefab("Bullet", "Bullet");
		bc.fire.AddComponent<BikeControlMain>();
		bc.fire.AddComponent<destroyThisTimed>();
		Blanks(bc);
		// The only bike in the list.
		game.bikes_ = new[] { bike };

		// Two above and 4 behind the bike (z 0), matching the height 2 and distance 4 set below.
		bc.maincam = Make("MainCamera", 3, road + 2, -4, "MainCamera").AddComponent<SmoothFollow>();
		bc.maincam.target = bike.transform;
		bc.maincam.distance = bc.maincam.distance_set = 4;
		bc.maincam.distanceDamping = 2;
		bc.maincam.height = 2;
		// Three above and 6 ahead of the bike, matching the height 3 and distance 6 set below.
		var cam2 = Make("Camera2", 3, road + 3, 6).AddComponent<SmoothFollow_Cam2>();
		cam2.game_control = game;
		cam2.distance = cam2.distance_set = 6;
		cam2.distanceDamping = 2;
		cam2.height = 3;

		// Two road pieces 1996 apart along z.
		Make("Road").AddComponent<RoadInfinite>().road_ = new[] { Make("Road0", 2.5f, road, 0), Make("Road1", 2.5f, road, 1996) };
		Make("Trees0", 14, road, 100).AddComponent<path>().game_control = game;
		Make("Trees1", -9, road, 4300).AddComponent<path>().game_control = game;
		var mountains = Make("Mountains", 2.5f, road + 60, 900).AddComponent<Mountains_Distance>();
		mountains.gameControl = game;
		mountains.distance = 900;
		// Both obstacles have Colliders and tags, so Program's contact commands can find them by
		// tag.
		Make("Barrier", 12.5f, road, 0, "SideHurdle").AddComponent<Collider>();
		Make("Roadblock", 3, road, 6000, "Hurdle").AddComponent<Collider>();

		var spawn = Make("Spawner", 12, road, 150).AddComponent<EnemySpawn>();
		spawn.game_control = game;
		spawn.distance = 150;
		spawn.time = 3;
		GameObject car = Prefab("Car", "Enemy");
		// Copies of the car live for 20 seconds.
		car.AddComponent<TimedObjectDestructor>().timeOut = 20;
		spawn.cars = new[] { car };
		spawn.bost_nos = new[] { Prefab("Boost", "Boost"), Prefab("Ammo", "Ammo") };
		spawn.enemyBikes = new[] { EnemyBiker() };
	}

	/// <summary>
	/// A cash popup; the Animation is what ShowCash's PlayAnimation plays.
	/// </summary>
	static GameObject Popup(string name, GameObject parent)
	{
		GameObject go = Make(name, parent: parent);
		go.AddComponent<Animation>();
		go.AddComponent<ShowCash>();
		return go;
	}

	/// <summary>
	/// Built as one tree so that Instantiate copies the wheels, rider and ragdoll together and
	/// points the AI's fields at the copies.
	/// </summary>
	static GameObject EnemyBiker()
	{
		GameObject enemy = Prefab("EnemyBiker", "Enemy");
		enemy.AddComponent<Rigidbody>().mass = 150;
		enemy.AddComponent<AudioSource>();
		enemy.AddComponent<TimedObjectDestructor>().timeOut = 30;
		var ai = enemy.AddComponent<EnemyBikerAI>();
		ai.wheel_front = Make("WheelFront", 0, 0, 0.7f, parent: enemy).AddComponent<WheelCollider>();
		ai.wheel_back = Make("WheelBack", 0, 0, -0.7f, parent: enemy).AddComponent<WheelCollider>();
		// Only the rider carries the EnemyBike tag; the prefab root is tagged Enemy.
		GameObject rider = Make("EnemyRider", tag: "EnemyBike", parent: enemy);
		ai.anim = rider.AddComponent<Animator>();
		ai.hit_bike = rider.AddComponent<EnemyBikerHitAI>();
		ai.cur_body_hide = Make("EnemyBody", parent: rider);
		ai.rg_doll = Hidden("EnemyRagdoll", enemy);
		ai.rg_doll_rigid = Make("EnemyRagdollHips", parent: ai.rg_doll);
		ai.rg_doll_rigid.AddComponent<Rigidbody>().mass = 70;
		Blanks(ai);
		return enemy;
	}

	static void BikeSelect()
	{
		var roads = Make("Roads").AddComponent<RoadScript_BikeSelect>();
		roads.speed = 20;
		// The second piece starts 124 along x from the first; the backdrop pieces below use the
		// same spacing at height 10 and depth 40.
		roads.road_ = new[] { Make("Road0"), Make("Road1", 124) };
		var backdrop = Make("Backdrop").AddComponent<BgScript_BikeSelect1>();
		backdrop.speed = 10;
		backdrop.road_ = new[] { Make("Backdrop0", 0, 10, 40), Make("Backdrop1", 124, 10, 40) };
		GameObject bike = Make("Bike", 0, 0.5f, 0);
		bike.AddComponent<control>();
		// Local (0, 1, 0) under the bike at height 0.5 puts the rider at world height 1.5.
		Make("Rider", 0, 1, 0, parent: bike).AddComponent<KeepInCenter>();
		Make("Shadow").AddComponent<shadow>().target = bike.transform;
	}
}
