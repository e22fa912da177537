/*
 * Checks the world around the ride in scene 1: enemy bikers and their lanes, the spawner, endless
 * road pieces, the two follow cameras, and the replies to malformed commands. Objects are placed
 * next to the player with Spawn and checked by position, speed, tags and names over waits.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : Play
{
	[Fact]
	public void EnemyBikerRidesAtItsSpeedComesAlongsideKicksAndStopsAtGameOver()
	{
		Start(1);
		EnemyBikerAI side = EnemyBiker(1.2f, 1).GetComponent<EnemyBikerAI>();
		// An enemy alongside kicks at once and registers its name in game_control.en_, and a
		// second enemy further ahead does not replace it.
		Assert.Equal(1, side.anim.GetInteger("Hit"));
		Assert.Equal(side.gameObject.name, side.game_control.en_);
		EnemyBikerAI ahead = EnemyBiker(-7, 60).GetComponent<EnemyBikerAI>();
		Assert.Equal(side.gameObject.name, side.game_control.en_);
		Do("wait 8");
		// Enemies hold their norm_speed within 3 km/h.
		Assert.InRange(Speed(ahead.gameObject), ahead.norm_speed - 3, ahead.norm_speed + 3);
		Bike.game_control.gameOver = true;
		Do("wait 0.1");
		// At game over the enemy stops fully, and its back wheel brakes with 3000.
		Assert.Equal(0f, Speed(ahead.gameObject));
		Assert.Equal(3000f, ahead.wheel_back.brakeTorque);
	}

	[Fact]
	public void EnemyBikerPicksALaneByItsRays()
	{
		Start(1);
		GameObject car = Find<EnemySpawn>().cars[0];
		// Cars stand 0.12 higher than bikes, as the spawner puts them.
		foreach (GameObject c in new[] { Spawn(car, -7, 20), Spawn(car, -10, 0) })
			c.transform.position += new Vector3(0, 0.12f, 0);
		EnemyBikerAI enemy = EnemyBiker(-7, 0).GetComponent<EnemyBikerAI>();
		// With cars ahead in lane -7 and alongside at -10, the enemy at -7 turns on its AI and
		// aims for x -4.
		Assert.True(enemy.Ai_);
		Assert.Equal(-4f, enemy.des_x);
		Assert.Equal(enemy.transform.position.x, enemy.cur_x);
	}

	[Fact]
	public void SpawnerKeepsAheadSwaysAndSpawnsCarsBoostPairsAndAtMostFourBikers()
	{
		Start(1);
		EnemySpawn spawn = Find<EnemySpawn>();
		for (int second = 0; second < 25; second++)
		{
			Do("wait 1");
			// Checked each second for 25 seconds: the spawner sways between 9.8 and 14.4 in x, and
			// never more than 4 bikers exist.
			Assert.InRange(spawn.transform.position.x, 9.8f, 14.4f);
			Assert.True(GameObject.FindGameObjectsWithTag("EnemyBike").Length <= 4);
		}
		Assert.Equal(Player.transform.position.z + spawn.distance, spawn.transform.position.z, 1);
		string[] cars = Cars();
		Assert.True(cars.Length >= 5);
		Assert.True(GameObject.FindGameObjectsWithTag("Boost").Length >= 2);
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("EnemyBike").Length);

		Do("collide Hurdle");
		float z = spawn.transform.position.z;
		Do("wait 5");
		// After a crash every earlier car remains and the spawner stops moving.
		Assert.Subset(cars.ToHashSet(), Cars().ToHashSet());
		Assert.Equal(z, spawn.transform.position.z);
	}

	static string[] Cars() => GameObject.FindGameObjectsWithTag("Enemy").Select(g => g.name).Where(n => n.StartsWith("Car(Clone)")).ToArray();

	[Fact]
	public void RoadSegmentsAndRoadsidePiecesJumpAheadMountainsKeepTheirDistance()
	{
		Start(1);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		GameObject[] road = Find<RoadInfinite>().road_;
		Transform trees = Find<path>().transform;
		// With the player moved to z 2300, the segments land one and two road lengths out, 1996
		// and 3992, and the trees at 100 plus 8373.
		Player.transform.position = new Vector3(3, Scenes.road, 2300);
		Do("wait 0.1");
		Assert.Equal(3992f, road[0].transform.position.z);
		Assert.Equal(1996f, road[1].transform.position.z);
		Assert.Equal(100f + 8373, trees.position.z);
		Assert.Equal(Player.transform.position.z + 900, Find<Mountains_Distance>().transform.position.z, 1);
	}

	[Fact]
	public void CamerasFollowInFrontAndBehindAndEaseTheirDistance()
	{
		Start(1);
		SmoothFollow front = Bike.maincam;
		SmoothFollow_Cam2 back = Find<SmoothFollow_Cam2>();
		Assert.Same(Player.transform, back.target);
		back.distance_set = 8;
		Do("wait 0.5");
		// Eased toward a set distance of 8, the back camera is only part way there after half a
		// second.
		Assert.InRange(back.distance, 6.5f, 7.9f);
		Do("wait 4");
		Vector3 p = Player.transform.position;
		Assert.InRange(p.z - front.transform.position.z, 3f, 5f);
		Assert.InRange(back.transform.position.z - p.z, 7f, 9f);
		Assert.InRange(front.transform.position.y - p.y, 1.5f, 2.5f);
		Assert.Equal(p.x, back.transform.position.x, 1);
	}

	[Fact]
	public void TheStartAnswersWrongCommands()
	{
		Start(0);
		// Each bad command is answered with error text in its reply.
		Assert.StartsWith("unknown command", Do("jump"));
		Assert.Contains("missing", Do("tap 5"));
		Assert.Contains("no player", Do("trigger Ammo"));
		Start(1);
		Assert.Contains("nothing tagged", Do("collide Tree"));
	}
}
