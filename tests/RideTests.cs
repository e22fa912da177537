/*
 * Rides scene 1 and checks the bike through play: engine sounds and cruising speed, HUD text,
 * steering limits, nitro, stunts and their pay, punches and kicks, bullets, pickups, near misses,
 * crashes, pause and the return to the menu. Commands set animator states, fire animation events
 * and stage triggers and collisions. Program.Finger begins and ends a touch in separate steps, so
 * state can be read while it is held. Cash and HighScore come back from PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RideTests : Play
{
	[Fact]
	public void RideStartsTheEngineHoldsNormSpeedSteersAndShowsTheHud()
	{
		Start(1);
		AudioSource engine = Player.GetComponent<AudioSource>();
		Assert.True(Bike.cheer.isPlaying);
		Do("wait 1.5");
		// The start clip lasts past 4 seconds, and the drive clip has taken over by 5.
		Assert.Same(Bike.eng_start, engine.clip);
		Do("wait 2.5");
		Assert.Same(Bike.eng_start, engine.clip);
		Do("wait 1");
		Assert.Same(Bike.eng_drive, engine.clip);
		Assert.True(engine.isPlaying);
		// 147 to 153 km/h is about 41 to 42.5 m/s before Speed's factor of 3.6.
		Assert.InRange(Speed(Player), 147f, 153f);
		Assert.True(Drawn("\"50%\"") && Drawn("\"0/12\"") && Drawn("km/h") && Drawn(" km\""));
		Do("tilt 0.2", "wait 0.5");
		Assert.InRange(Player.transform.position.x, 4f, 10.9f);
		Do("wait 2");
		// HighScore is the distance ridden divided by 200 and may trail the current z by up to
		// 0.1.
		Assert.InRange(PlayerPrefs.GetFloat("HighScore", 0), Player.transform.position.z / 200 - 0.1f, Player.transform.position.z / 200);
	}

	[Fact]
	public void SteeringIsKeptWithinMinus6And11()
	{
		Start(1);
		Do("wait 3", "tilt 1", "wait 3");
		// Full tilt lands exactly on the limits, 11 to the right and -6 to the left.
		Assert.Equal(11f, Player.transform.position.x);
		Do("tilt -1", "wait 4");
		Assert.Equal(-6f, Player.transform.position.x);
	}

	[Fact]
	public void HoldingBoostInTheNitroStateGivesMaxSpeedFlamesAndDrains10ASecond()
	{
		Start(1);
		Do("wait 5", "state Nitro");
		Program.Finger(boostX, boostY, TouchPhase.Began);
		Do("wait 1");
		Assert.Equal(Bike.max_speed, Bike.speed_);
		// Boost starts at 50, shown as "50%", and one second at 10 a second leaves about 40.
		Assert.InRange(Bike.boost_amoutn, 39f, 41f);
		Assert.InRange(Speed(Player), 170f, 201f);
		Assert.True(Bike.nos_[0].active && Bike.nos_[1].active && Bike.nitros_.isPlaying);
		// The camera pulls back to 4.7 while boosting and returns to 4 on release.
		Assert.Equal(4.7f, Bike.maincam.distance_set);
		Program.Finger(boostX, boostY, TouchPhase.Ended);
		Assert.Equal(Bike.norm_speed, Bike.speed_);
		Assert.False(Bike.nos_[0].active || Bike.nitros_.isPlaying);
		Assert.Equal(4f, Bike.maincam.distance_set);
	}

	[Fact]
	public void StuntZoneStartsTheNextActionAndTheActionStatePays10Once()
	{
		Start(1);
		Program.Finger(stuntX, stuntY, TouchPhase.Began);
		Assert.Equal(1, Bike.anim.GetInteger("special"));
		Program.Finger(stuntX, stuntY, TouchPhase.Ended);
		Do("state Action", "wait 0.5");
		Assert.Equal(10, Cash);
		Assert.True(Bike.showcash_anim10.GetComponent<Animation>().isPlaying);
		Program.Finger(stuntX, stuntY, TouchPhase.Began);
		Assert.Equal(2, Bike.anim.GetInteger("special"));
		// Each stunt touch raises the special counter, but Cash stays 10 until another Action
		// state.
		Assert.Equal(10, Cash);
	}

	[Fact]
	public void PunchAndKickSetHitAndTheEventsKnockDownTheEnemyOnThatSide()
	{
		Start(1);
		// The two hold points set Hit 1 with special 5 on the bike, then Hit 2 on the rider.
		Do("hold 1053 680 0.2");
		Assert.Equal(1, Bike.anim.GetInteger("Hit"));
		Assert.Equal(5, Bike.anim_biker.GetInteger("special"));
		Do("hold 1191 572 0.2");
		Assert.Equal(2, Bike.anim_biker.GetInteger("Hit"));

		EnemyBikerAI enemy = EnemyBiker(2, 0).GetComponent<EnemyBikerAI>();
		// A left hit leaves an enemy 2 to the right standing; moved 4 left, it survives a right
		// hit and falls to a left hit for 100 cash.
		Do("event HitEnemyLeft", "stay Enemy", "event HitEnemyLeftFalse");
		Assert.False(enemy.game_over);
		enemy.transform.position += new Vector3(-4, 0, 0);
		Do("event HitEnemyRight", "stay Enemy");
		Assert.False(enemy.game_over);
		Do("event HitEnemyLeft", "stay Enemy");
		Assert.True(enemy.game_over && enemy.rg_doll.active);
		Assert.Equal(100, Cash);
		Assert.True(Bike.showcash_anim.GetComponent<Animation>().isPlaying);
	}

	[Fact]
	public void ShootFiresABulletThatFliesOnWrecksAnEnemyAndIsRemovedInTime()
	{
		Start(1);
		Do("tap 1211 731");
		Assert.Null(GameObject.FindWithTag("Bullet"));
		// Without ammo the tap fires nothing; after the pickup one shot leaves 11.
		Do("wait 3.5", "trigger Ammo", "tap 1211 731");
		Assert.Equal(11, Bike.biker_.ammo_count);
		GameObject bullet = GameObject.FindWithTag("Bullet");
		// The bullet starts 4 to 5.1 ahead of the rider and covers about 30 units in the next
		// second.
		Assert.InRange(bullet.transform.position.z - Player.transform.position.z, 4f, 5.1f);
		float z = bullet.transform.position.z;
		Do("wait 1");
		Assert.InRange(bullet.transform.position.z - z, 29f, 31f);

		GameObject enemy = EnemyBiker(0, 5);
		Engine.Contact(bullet, enemy, "OnTriggerEnter");
		Assert.True(enemy.GetComponent<EnemyBikerAI>().game_over);
		Assert.Equal(100, Cash);
		Do("wait 4");
		Assert.False(bullet);

		GameObject car = Spawn(Find<EnemySpawn>().cars[0], 5, 50);
		// A car spawned 50 ahead is still there at 19.5 seconds and gone by 20.5.
		Do("wait 19.5");
		Assert.True(car);
		Do("wait 1");
		Assert.False(car);
	}

	[Fact]
	public void AmmoPickupRefillsTo12AndBoostAdds35UpTo100()
	{
		Start(1);
		Do("wait 3.5", "trigger Ammo");
		Assert.Equal(12, Bike.biker_.ammo_count);
		// The HUD keeps showing 0/12 until another frame is drawn.
		Assert.True(Drawn("\"0/12\""));
		Do("wait 0.1");
		Assert.True(Drawn("\"12/12\""));
		Do("trigger Boost");
		// 50 plus 35 gives 85; another 35 would give 120 and is capped at 100.
		Assert.Equal(85f, Bike.boost_amoutn);
		Do("trigger Boost");
		Assert.Equal(100f, Bike.boost_amoutn);
	}

	[Fact]
	public void NearMissPays15Or100InAStuntOnceIn2Seconds()
	{
		Start(1);
		Spawn(Find<EnemySpawn>().cars[0], 1.5f, 0);
		Do("stay Enemy");
		Assert.Equal(15, Cash);
		Assert.True(Bike.showcash_anim15.GetComponent<Animation>().isPlaying);
		// Within 2 seconds the same near miss pays nothing; after 2.1 seconds, in a wheelie stunt,
		// it pays 100.
		Do("wait 1.9", "stay Enemy");
		Assert.Equal(15, Cash);
		Do("wait 0.2", "state Wheelie Stunt", "stay Enemy");
		Assert.Equal(115, Cash);
	}

	[Fact]
	public void CrashThrowsTheRiderKeepsTheScoreAndEndsTheGame4SecondsLater()
	{
		Start(1);
		Do("wait 3");
		PlayerPrefs.SetFloat("HighScore", 0);
		Do("collide SideHurdle");
		Assert.True(Bike.game_over && Bike.rg_doll.active && !Bike.cur_body_hide.active);
		Assert.Same(Bike.rg_doll_rigid.transform, Bike.maincam.target);
		// The crash slows time to 0.4, and the main camera follows the ragdoll.
		Assert.Equal(0.4f, Time.timeScale);
		Assert.Equal(Player.transform.position.z / 200, PlayerPrefs.GetFloat("HighScore", 0));
		Do("wait 2.4");
		Assert.False(Bike.ohNo.isPlaying);
		Do("wait 0.2");
		Assert.True(Bike.ohNo.isPlaying);
		// Game over comes between 9.8 and 10.1 seconds of waiting, about 4 game seconds at a time
		// scale of 0.4.
		Do("wait 7.2");
		Assert.False(Bike.game_control.gameOver);
		Do("wait 0.3");
		Assert.True(Bike.game_control.gameOver);
		Assert.Equal(1f, Time.timeScale);
	}

	[Theory]
	[InlineData("collide Ammo")]
	[InlineData("collide Enemy")]
	[InlineData("kick")]
	[InlineData("collide Hurdle")]
	public void EachHazardThrowsTheRiderAndAHurdleEndsTheGameAtOnce(string hazard)
	{
		Start(1);
		// For the kick, the enemy 1.3 to the right gets HitEnemyLeft on its hit_bike object and
		// then touches the player.
		if (hazard == "kick")
		{
			GameObject enemy = EnemyBiker(1.3f, 0);
			enemy.GetComponent<EnemyBikerAI>().hit_bike.gameObject.SendMessage("HitEnemyLeft");
			Engine.Contact(enemy, Player, "OnTriggerStay");
		}
		else
			Do(hazard == "collide Enemy" ? "wait 5" : "wait 3.5", hazard);
		Assert.True(Bike.game_over);
		// Every hazard throws the rider, but only a hurdle sets game over at once.
		Assert.Equal(hazard == "collide Hurdle", Bike.game_control.gameOver);
	}

	[Fact]
	public void BackKeyPausesAndResumesTheRide()
	{
		Start(1);
		Do("wait 3", "key escape");
		Assert.True(Bike.game_control.pause_);
		// Pausing stops time, the engine sound and the boost button, and the bike stays put
		// through a second of waiting.
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Player.GetComponent<AudioSource>().isPlaying);
		Assert.False(Drawn("boost_btn"));
		float z = Player.transform.position.z;
		Do("wait 1");
		Assert.Equal(z, Player.transform.position.z);
		Do("key escape", "wait 0.5");
		Assert.False(Bike.game_control.pause_);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Player.GetComponent<AudioSource>().isPlaying && Drawn("boost_btn"));
		Assert.True(Player.transform.position.z > z + 10);
	}

	[Fact]
	public void BackKeyAfterGameOverGoesBackToTheMenuWithTheNewHighScore()
	{
		Start(1);
		// After game over the back key loads the menu, which draws the saved score rounded to a
		// whole number.
		Do("wait 8", "collide Hurdle", "key escape", "wait 0.1");
		Assert.Equal(0, Engine.level);
		string score = PlayerPrefs.GetFloat("HighScore", 0).ToString("F0");
		Assert.NotEqual("0", score);
		Assert.True(Drawn("label high_score") && Drawn("\"" + score + "\""));
	}
}
