/*
 * Drives the main menu and the pause screen by clicking GUI points, then checks the screen lines
 * and output the game writes. It covers the intro pages leading to level 1, the difficulty toggles
 * and what hell changes, the music button, quitting, and the monster pages.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void StartRunsTheIntroCopiesTheDifficultyAndLoadsTheGame() {
		Host.Start();
		Host.Play("wait 1");
		Host.Click(511, 331);
		// The intro's first page stays for 450 frames. The second page follows, and holding the
		// mouse for two frames brings the third.
		Host.Play("wait 450");
		Assert.Contains("\"begin1\"", Host.Screen);
		Host.Play("wait 1");
		Assert.Contains("\"begin2\"", Host.Screen);
		Host.Play("press mouse0\nwait 2");
		Assert.Contains("\"begin3\"", Host.Screen);
		Assert.Equal(0, Application.loadedLevel);
		Host.Play("wait 1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Game.is_hard_.easy);
		Host.Play("wait 1");
		Assert.Equal(100000, Host.Get<white_blood>("white").max_blood);
	}

	[Fact]
	public void HellTurnsEasyOffAndMakesTheGameHarder() {
		Host.Start();
		Host.Play("wait 1");
		Host.Click(511, 456);
		Host.Click(480, 384);
		Host.Play("wait 1");
		Assert.Contains("Toggle 477,334,100,20 \"\" off", Host.Screen);
		Assert.Contains("Toggle 477,374,100,20 \"\" on", Host.Screen);
		Assert.Contains("\"地狱\" toggleTexture2", Host.Screen);
		Host.Click(500, 430);
		Host.Play("wait 1");
		Assert.Contains("\"开始游戏\"", Host.Screen);
		Host.StartGame();
		Assert.False(Game.is_hard_.easy);
		Assert.Equal(10000, Host.Get<white_blood>("white").max_blood);
		Assert.Equal(80000, Host.Get<skeleton_blood>("skeleton_tornado(Clone)").max_blood);
		dragon_blood dragon = Host.Dragon();
		// Hell values: hero 10000, tornado skeleton 80000, dragon 1000000.
		Assert.Equal(1000000, dragon.max_blood);
		// A blast on the dragon on a wide screen: its bar is drawn nearly full, half the screen wide.
		Screen.width = 2400;
		Host.Calm();
		Host.Play("press u\nwait 11");
		dragon.transform.position = Host.Get<ExplosionController>("white").magic_plot_light.transform.position;
		Host.Play("release u\nwait 1");
		Assert.Contains("/ 1000000\"", Host.Screen);
		string bar = Engine.screen.Single(line => line.StartsWith("DrawTexture 20,20,"));
		// Half of 2400 is 1200, so a width from 1190 to 1200 is a bar just below full.
		Assert.InRange(float.Parse(bar.Split(',')[2]), 1190f, 1200f);
	}

	[Fact]
	public void MusicButtonPausesAndResumesInTheMenuAndThePauseScreen() {
		Host.Start();
		Host.Play("wait 1");
		Host.Click(969, 55);
		Host.Click(969, 55);
		Host.StartGame();
		Host.Play("press escape\nwait 1\nrelease escape");
		Host.Click(969, 55);
		Host.Click(969, 55);
		// Each double click pauses and then resumes the music, once in the menu and once on level
		// 1's pause screen.
		Assert.Equal("level 0\naudio bgm pause\naudio bgm play\nlevel 1\naudio bgm pause\naudio bgm play\n",
			Host.output.ToString().Replace("\r", ""));
	}

	[Fact]
	public void QuitEndsTheRun() {
		Host.Start();
		// After quit, the later objects command is expected to print nothing.
		Host.Play("wait 1\nclick 511 581\nwait 5\nobjects");
		Assert.EndsWith("quit\n", Host.output.ToString().Replace("\r", ""));
		Assert.DoesNotContain("objects:", Host.output.ToString());
	}

	[Fact]
	public void PauseTurnsMonsterPagesWithinZeroToFiveAndLeadsBackOrToTheMenu() {
		Host.Start();
		Host.Play("wait 1");
		Host.StartGame();
		Host.Play("press escape\nwait 1\nrelease escape");
		Host.Click(380, 230);
		Assert.Contains("Skeleton_Tornado", Host.Screen);
		for (int i = 0; i < 6; i++)
			Host.Click(630, 230);
		Assert.Contains("Skeleton_Blood", Host.Screen);
		Host.Click(380, 230);
		Assert.Contains("Skeleton_IceWall", Host.Screen);
		Host.Click(500, 615);
		Host.Play("wait 1");
		Assert.DoesNotContain("window", Host.Screen);
		Host.Play("press escape\nwait 1\nrelease escape");
		Host.Click(500, 645);
		Assert.Equal(0, Application.loadedLevel);
	}
}
