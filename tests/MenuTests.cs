/*
 * Tests for the main menu flow. They cover screen changes and their Show/Hide events, the Back
 * history and the back key, the camera easing and the tutorial pages. They also cover the summary
 * crowd sounds, the menu music and the loading screen's timing into the race.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MenuOpensOnScreenZeroChangesAndGoesBackWhileTheCameraEasesToEachAnchor()
	{
		Host.Start();
		List<string> events = new List<string>();
		// These handlers record events in order, so the test can check that the old screen hides
		// before the new one shows.
		EventDispatcherMainMenu.Show += id => events.Add("show " + id);
		EventDispatcherMainMenu.Hide += id => events.Add("hide " + id);
		MainMenuManager menu = MainMenuManager.instance;
		Assert.Equal(0, menu.currentId);
		Assert.NotNull(GameObject.Find("MoreGames"));

		menu.ChangeMenu(1);
		Assert.Equal(new[] { "hide 0", "show 1" }, events);
		// The More Games button is only active on screen 0, so Find no longer sees it on screen 1.
		Assert.Null(GameObject.Find("MoreGames"));
		// Screen 1's anchor has speed 0.75, so a frame closes 0.75 * 8 / 60 of the gap.
		Transform camera = CameraManager.instance.transform;
		Vector3 anchor = GameObject.Find("Screen1").transform.position;
		// 0.75 * 8 / 60 = 0.1, so one frame should leave 90% of this gap.
		float gap = Vector3.Distance(camera.position, anchor);
		Host.Frames(1);
		Assert.Equal(gap * (1 - 0.75f * 8 / 60), Vector3.Distance(camera.position, anchor), 3);

		menu.ChangeMenu(2);
		// Back walks the history from 2 to 1 to 0. On screen 0 it does nothing and raises no
		// events.
		menu.Back();
		Assert.Equal(1, menu.currentId);
		menu.Back();
		Assert.Equal(0, menu.currentId);
		Assert.NotNull(GameObject.Find("MoreGames"));
		events.Clear();
		menu.Back();
		Assert.Equal(0, menu.currentId);
		Assert.Empty(events);
	}

	[Fact]
	public void BackPutsTheSavedPartsBackAndTheTutorialBackShowsPageTwoFirst()
	{
		Host.Start();
		CarAddons bus = Host.Find<CarAddons>("Bus");
		MainMenuManager.instance.ChangeMenu(2);
		Host.Tap("SPOILER+");
		Assert.Equal(1, bus.currentSpoiler);
		// Back drops the unsaved spoiler preview: part 0 shows again, part 1 hides, the price
		// clears and the menu returns to screen 0.
		Host.Tap("Back");
		Assert.Equal(0, bus.currentSpoiler);
		Assert.True(bus.spoilers[0].activeSelf);
		Assert.False(bus.spoilers[1].activeSelf);
		Assert.Equal("", Host.Find<TextMesh>("SPOILERPrice").text);
		Assert.Equal(0, MainMenuManager.instance.currentId);

		MainMenuManager.instance.ChangeMenu(2);
		// On screen 2, the first TutorialBack turns to page 2 and stays there; the second leaves
		// for screen 0.
		Host.Tap("TutorialBack");
		Assert.Null(GameObject.Find("TutorialPage1"));
		Assert.NotNull(GameObject.Find("TutorialPage2"));
		Assert.Equal(2, MainMenuManager.instance.currentId);
		Host.Tap("TutorialBack");
		Assert.Null(GameObject.Find("TutorialPage2"));
		Assert.Equal(0, MainMenuManager.instance.currentId);
	}

	[Fact]
	public void BackKeyQuitsOnScreenZeroOrWhileCheckForMainIsOnAndElseGoesBack()
	{
		Host.Start();
		MainMenuManager.instance.ChangeMenu(2);
		// On screen 2 the back key only goes back to screen 0; pressed again on screen 0 it asks
		// to quit.
		Host.BackKey();
		Assert.Equal(0, MainMenuManager.instance.currentId);
		Assert.False(Application.quitRequested);
		Host.BackKey();
		Assert.True(Application.quitRequested);

		Application.quitRequested = false;
		MainMenuManager.instance.ChangeMenu(2);
		// While checkForMain is active, the back key quits even from screen 2 and leaves the
		// screen unchanged.
		CameraManager.instance.checkForMain.SetActive(true);
		Host.BackKey();
		Assert.True(Application.quitRequested);
		Assert.Equal(2, MainMenuManager.instance.currentId);
	}

	[Fact]
	public void SummaryScreenCheersATopScoreAndBoosAnyOtherWhileTheCrowdFadesBackIn()
	{
		Host.Start();
		Host.Finish(500);
		Assert.Equal(Scenes.summaryScreenId, MainMenuManager.instance.currentId);
		Assert.True(BusBeatManager.instance.cheer.isPlaying);
		Assert.False(BusBeatManager.instance.boo.isPlaying);
		AudioSource crowd = Host.Find<AudioSource>("Crowd");
		Assert.Equal(0, crowd.volume);
		// At 60 frames a second, the crowd is still silent after about 2.8 s. Within 4 s it has
		// started back up but is still below 0.7.
		Host.Frames(170);
		Assert.Equal(0, crowd.volume);
		Host.Frames(70);
		Assert.InRange(crowd.volume, 0.001f, 0.7f);

		// 300 after a 500 boos instead of cheering.
		Host.Finish(300);
		Assert.True(BusBeatManager.instance.boo.isPlaying);
		Assert.False(BusBeatManager.instance.cheer.isPlaying);
	}

	[Fact]
	public void MenuMusicPlaysAnotherAnthemWhenOneEnds()
	{
		Host.Start();
		AudioSource music = Host.Find<AudioSource>("Music");
		AudioClip first = music.clip;
		Assert.True(music.isPlaying);
		// The clip's length in seconds times 60 gives its frame count; one more frame steps past
		// its end.
		Host.Frames((int)(first.length * 60) + 1);
		Assert.NotSame(first, music.clip);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void LoadingScreenFadesTheCrowdOutAndLoadsTheRaceAfterOneSecond()
	{
		Host.Start();
		MainMenuManager.instance.ChangeMenu(2);
		// Ninety frames on screen 2 start no load; only screen 4 leads to the race.
		Host.Frames(90);
		Assert.Equal("menju", Application.loadedLevelName);

		MainMenuManager.instance.ChangeMenu(4);
		AudioSource crowd = Host.Find<AudioSource>("Crowd");
		// Half a second in, the crowd has faded to 0.2. At 58 frames the menu is still loaded, and
		// by 61 frames, about one second, the race is.
		Host.Frames(30);
		Assert.Equal(0.2f, crowd.volume, 3);
		Host.Frames(28);
		Assert.Equal("menju", Application.loadedLevelName);
		Host.Frames(3);
		Assert.Equal("scigalka lm", Application.loadedLevelName);
	}
}
