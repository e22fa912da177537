/*
 * Checks the menu scene 0 and the bike-select scene 2: art, high score, music and the sound
 * toggle, the delayed start of the ride, the store link, the quit dialog, backdrop scrolling with
 * wrap-around, and touch steering of the shown bike. Each test starts its scene fresh and reads
 * results from drawn items, audio sources and transforms.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	/// <summary>
	/// Music plays from MainUi's objsound_ object, while clicks play from the AudioSource on MainUi
	/// itself.
	/// </summary>
	static AudioSource Music => Find<MainUi>().objsound_.GetComponent<AudioSource>();

	[Fact]
	public void MenuShowsArtAndHighScoreTwiceAndPlaysMusic()
	{
		Start(0);
		// Set after the first frame; after the next draw, 12.6 appears rounded to "13" in exactly
		// two labels.
		PlayerPrefs.SetFloat("HighScore", 12.6f);
		Do("wait 0.1");
		Assert.True(Drawn("texture Bg_") && Drawn("texture Moto") && Drawn("texture Title"));
		Assert.True(Drawn("label high_score") && Drawn("label score_"));
		Assert.Equal(2, Engine.drawn.FindAll(d => d.StartsWith("label") && d.EndsWith("\"13\"")).Count);
		Assert.True(Music.isPlaying);

		// A Sound pref of 1 means sound off, so a fresh load of the menu leaves the music stopped.
		PlayerPrefs.SetInt("Sound", 1);
		Engine.Load(0);
		Engine.Frame();
		Assert.False(Music.isPlaying);
	}

	[Fact]
	public void SoundButtonTurnsSoundOffAndOn()
	{
		Start(0);
		Do("tap 1215 58");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound", 0));
		Assert.False(Music.isPlaying);
		Do("tap 1215 58");
		// Back at 0 the music resumes and the click clip plays.
		Assert.Equal(0, PlayerPrefs.GetInt("Sound", 0));
		var click = Find<MainUi>().GetComponent<AudioSource>();
		Assert.True(click.isPlaying && click.clip == Find<MainUi>().sound_clip && Music.isPlaying);
	}

	[Fact]
	public void PlayClicksAndLoadsTheRideHalfASecondLater()
	{
		Start(0);
		Do("tap 1096 436");
		Assert.True(Find<MainUi>().GetComponent<AudioSource>().isPlaying);
		// The level is still 0 at 0.4 s and 1 by 0.6 s, which brackets the half-second delay.
		Do("wait 0.4");
		Assert.Equal(0, Engine.level);
		Do("wait 0.2");
		Assert.Equal(1, Engine.level);
		Assert.NotNull(Player);
	}

	[Fact]
	public void MoreOpensTheStore()
	{
		Start(0);
		var output = new StringWriter();
		TextWriter before = Console.Out;
		Console.SetOut(output);
		Do("tap 1096 550");
		Console.SetOut(before);
		Assert.Contains("open URL: https://play.google.com/store/", output.ToString());
	}

	[Fact]
	public void BackKeyOpensAndClosesTheQuitDialog()
	{
		Start(0);
		Do("key escape", "wait 0.1");
		Assert.True(Drawn("texture quit_"));
		Assert.False(Drawn("button play_"));
		Do("tap 760 543", "wait 0.1");
		Assert.False(Drawn("texture quit_"));
		Assert.True(Drawn("button play_"));
		// Two presses open and close the dialog again; with it open, the other button sets the
		// quit flag.
		Do("key escape", "key escape", "wait 0.1");
		Assert.False(Drawn("texture quit_"));
		Do("key escape", "tap 520 543");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void BikeSelectBackdropsScrollLeftAndWrapTo124()
	{
		Start(2);
		GameObject[] roads = Find<RoadScript_BikeSelect>().road_, backdrops = Find<BgScript_BikeSelect1>().road_;
		Do("wait 1");
		// After one second the first road segment sits near -20, and after seven it has wrapped to
		// between 100 and 124.
		Assert.InRange(roads[0].transform.position.x, -21f, -19f);
		Assert.InRange(backdrops[1].transform.position.x, 113f, 115f);
		Do("wait 6");
		Assert.InRange(roads[0].transform.position.x, 100f, 124f);
		Assert.True(roads[1].transform.position.x < 0.02f);
	}

	[Fact]
	public void BackdropsMoveUntilSegmentIReaches002ThenTheNextResetsTo124()
	{
		foreach (bool road in new[] { true, false })
		{
			Start(2);
			GameObject[] segments = road ? Find<RoadScript_BikeSelect>().road_ : Find<BgScript_BikeSelect1>().road_;
			segments[1].transform.position = new Vector3(0.021f, 0, 0);
			Engine.Frame();
			// At 0.021 the segment still moves; at 0.02 it holds and its neighbour is reset to
			// 124, for both the road and the backdrop scripts.
			Assert.True(segments[1].transform.position.x < 0.021f);
			segments[1].transform.position = new Vector3(0.02f, 0, 0);
			segments[0].transform.position = new Vector3(-50, 0, 0);
			Engine.Frame();
			Assert.Equal(124f, segments[0].transform.position.x);
			Assert.Equal(0.02f, segments[1].transform.position.x);
		}
	}

	[Fact]
	public void KeepInCenterPinsLocalXAndControlFollowsTouchesOnEitherHalf()
	{
		Start(2);
		GameObject bike = Find<control>().gameObject;
		Transform rider = Find<KeepInCenter>().transform;
		rider.localPosition = new Vector3(2, 1, 0);
		Engine.Frame();
		// One frame is enough for KeepInCenter to pin the rider's local x back to 0.
		Assert.Equal(0f, rider.localPosition.x);
		// A hold on the right half moves the bike to about +4 and rolls it 20 degrees; a hold on
		// the left half moves it to about -4.
		Do("hold 1000 400 1");
		Assert.InRange(bike.transform.position.x, 3f, 5f);
		Assert.Equal(20f, bike.transform.eulerAngles.z, 0.01f);
		Do("hold 200 400 2");
		Assert.InRange(bike.transform.position.x, -5f, -3f);
	}
}
