using System.Globalization;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// GameScene, the runner: what a player does in it and the rules that play rests on.
/// </summary>
public class RunnerTests : Play
{
	[Fact]
	public void StartButtonHandsOverFromTheShuttle()
	{
		Load("GameScene");
		Do("step 10");
		Assert.Equal("0km", Text("DistanceText"));
		Assert.Equal("0km/h", Text("SpeedText"));
		Do("start");
		Assert.True(TouchAndMouse.flg_start && TouchAndMouse.flg_space);
		Assert.False(Find("Player").rigidbody.useGravity);
		Assert.Null(Find("Shuttle"));
		Do("step 20");
		Assert.NotEqual("0km", Text("DistanceText"));
	}

	[Fact]
	public void DistanceAndSpeedFollowThePlayer()
	{
		Load("GameScene");
		Do("start");
		Do("step 30");
		Player player = Get<Player>();
		// After 30 steps distance_max lies at most 0.3 behind the player's x, and the label shows
		// it truncated to whole km.
		Assert.InRange(player.distance_max, player.transform.position.x - 0.3f, player.transform.position.x);
		Assert.Equal((int)player.distance_max + "km", Text("DistanceText"));
		Assert.Matches("^(39|40)km/h$", Text("SpeedText"));
		Assert.InRange(player.max_speed, 39, 40);
		Assert.Equal(4, player.GetComponent<tk2dAnimatedSprite>().anim.clips[0].fps);
	}

	[Fact]
	public void SpeedUpItemAcceleratesUnlessInvincible()
	{
		Load("GameScene");
		Do("start");
		Do("step 200");
		// By step 200 the speed-up item has lifted x velocity to 40. An invincible player keeps
		// 10.
		Assert.Equal(40, Get<Player>().rigidbody.velocity.x, 2);
		Load("GameScene");
		Do("start");
		Get<Player>().Invincible(10);
		Do("step 200");
		Assert.Equal(10, Get<Player>().rigidbody.velocity.x, 2);
	}

	[Fact]
	public void TapOnTheCheckBoxBoostsUpToTheCap()
	{
		Load("GameScene");
		Do("start");
		Player player = Get<Player>();
		Do("tap 480 320");
		// One tap gives 25.5, and one step later it has dropped to 25. Two more taps would make 25
		// + 25.5 + 25.5 = 76, so the cap of 60 applies.
		Assert.Equal(25.5f, player.addspeed);
		Assert.Contains("SE_CANNON_SHOT", Engine.sounds);
		Do("step");
		Assert.Equal(25f, player.addspeed);
		Assert.True(player.dashsmoke.particleSystem.isPlaying);
		Assert.True(player.transform.rotation.z < 0);
		Do("tap 480 320");
		Do("tap 480 320");
		Assert.Equal(60f, player.addspeed);
	}

	[Fact]
	public void NoBoostForATapBegunInPauseOrAReleaseEndingADrawing()
	{
		Load("GameScene");
		Do("start");
		Do("escape");
		// The press begins while paused and the release comes after resuming. Neither that tap nor
		// the release ending the drag may boost.
		Input.SetMouse(new Vector3(480, 320, 0), true, true, false);
		Engine.Step();
		Do("escape");
		Input.SetMouse(new Vector3(480, 320, 0), false, false, true);
		Engine.Step();
		Do("drag 100 100 300 100");
		Assert.Equal(0f, Get<Player>().addspeed);
		Assert.DoesNotContain("SE_CANNON_SHOT", Engine.sounds);
	}

	[Fact]
	public void DraggingDrawsChalkAndTheEraserRemovesIt()
	{
		Load("GameScene");
		Do("drag 100 100 300 100");
		Assert.True(ChalkLineManager.flg_drawline);
		// 200 pixels are 18.75 units at this camera, with a piece every 0.5.
		Assert.Equal(37, Count("Chalk(Clone)"));
		// A tap leaves drawing mode; only the eraser removes the chalk.
		Do("tap 480 320");
		Assert.False(ChalkLineManager.flg_drawline);
		Do("eraser");
		Assert.Equal(0, Count("Chalk(Clone)"));
	}

	[Fact]
	public void CannonTakesThePlayerIn()
	{
		Load("GameScene");
		Do("step 50");
		Do("start");
		Do("step 140");
		Player player = Get<Player>();
		Assert.True(Player.CannonFlg);
		Assert.False(player.GetComponent<MeshRenderer>().enabled);
		Assert.Equal(LayerMask.NameToLayer("NoHit"), player.gameObject.layer);
		Assert.False(player.collider.enabled);
		Assert.False(player.rigidbody.useGravity);
		Assert.Equal(Vector3.zero, player.rigidbody.velocity);
		// The cannon holds the player within 0.8 of (30, -4.5), hidden, on NoHit and with physics
		// off.
		Assert.InRange(player.transform.position.x, 29.2f, 30.8f);
		Assert.InRange(player.transform.position.y, -5.3f, -3.7f);
		Assert.True(Shown("CannonInfo"));
		Assert.Contains("SE_CANNON_RIDE", Engine.sounds);
	}

	[Fact]
	public void CannonSwingsWhileSetAndRefusesRidersForItsReuseTime()
	{
		Load("GameScene");
		Do("step 10");
		Cannon cannon = Get<Cannon>();
		Assert.Equal(0f, cannon.GetRot());
		cannon.rot_flg = true;
		Do("step 10");
		// A swinging cannon turns 0.01 per step: 10 steps give 0.1.
		Assert.Equal(0.1f, cannon.GetRot(), 3);
		cannon.SetReuseTime();
		// The reuse time runs out between steps 39 and 41.
		Do("step 39");
		Assert.False(cannon.CheckUse());
		Do("step 2");
		Assert.True(cannon.CheckUse());
	}

	[Fact]
	public void StarsFlyToThePlayerAndAreCounted()
	{
		Load("GameScene");
		Do("start");
		Do("step 30");
		Assert.NotEqual(new Vector3(7, 23, 0), Find("Star").transform.position);
		Do("step 60");
		Assert.Equal(0, Count("Star"));
		Assert.Equal(0, Count("BigStar"));
		Assert.Equal("2pt", Text("StarText"));
		Assert.Equal("1pt", Text("BigStarText"));
	}

	[Fact]
	public void StarStopsWhereItIsWhenTheMagnetAreaLeaves()
	{
		Load("GameScene");
		Do("start");
		Do("step 20");
		Transform star = Find("Star").transform;
		// Moving the player far off takes the magnet area away. The star must stay put, not keep
		// flying or go back.
		Get<Player>().transform.position = new Vector3(-50, 20, 0);
		Do("step 2");
		Vector3 stopped = star.position;
		Do("step 10");
		Assert.Equal(stopped, star.position);
	}

	[Fact]
	public void ScoreCountsOnlyItsNamesUpToTheCapInTheDevicesLanguage()
	{
		CultureInfo ui = CultureInfo.CurrentUICulture;
		// ja-JP gives the "個" unit. The finally restores the culture so later tests keep their
		// own.
		CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
		try {
			Load("GameScene");
			Score score = Get<Score>();
			// An unknown name adds nothing, and the star count holds at 99999999.
			score.AddScore("Needle");
			score.star = 99999999;
			score.AddScore("Star");
			score.AddScore("BigStar");
			Do("step 2");
			Assert.Equal(99999999, score.star);
			Assert.Equal(0, score.score);
			Assert.Equal("1個", Text("BigStarText"));
		} finally {
			CultureInfo.CurrentUICulture = ui;
		}
	}

	[Fact]
	public void NeedleEndsTheRun()
	{
		Load("GameScene");
		Do("start");
		Do("step 350");
		Player player = Get<Player>();
		Assert.True(Shown("GameOverMessage"));
		Assert.False(player.gameObject.activeSelf);
		Assert.False(Shown("PlayerMagnetArea"));
		Assert.False(TouchAndMouse.flg_start);
		Assert.Equal(player.transform.position.x, PlayerPrefs.GetFloat("LongestRecord", -100));
		ParticleSystem particle = Get<PlayerDeadParticle>().particle;
		Assert.True(particle.isPlaying);
		Assert.Equal(player.transform.position, particle.transform.position);
	}

	[Fact]
	public void SpaceAlienKillsUnlessInvincibleAndOnlyABetterRecordIsSaved()
	{
		PlayerPrefs.SetFloat("LongestRecord", 500);
		Load("GameScene");
		Do("step 150");
		Assert.True(Shown("GameOverMessage"));
		// Dying before x 500 leaves the saved 500 alone.
		Assert.Equal(500, PlayerPrefs.GetFloat("LongestRecord", -100));
		Load("GameScene");
		Do("step");
		Get<Player>().Invincible(10);
		Do("step 150");
		Assert.False(Shown("GameOverMessage"));
		Assert.Null(Find("SpaceAlien"));
	}

	[Fact]
	public void InvincibleShowsTheGuardAndInitHidesIt()
	{
		Load("GameScene");
		Do("step");
		Player player = Get<Player>();
		Assert.False(Shown("GuardBlock"));
		player.Invincible(3);
		Assert.True(Shown("GuardBlock"));
		Assert.True(player.InvincibleEffect.isPlaying);
		player.InitInvincible();
		Assert.False(Shown("GuardBlock"));
	}

	[Fact]
	public void RecordMarksByMode()
	{
		// DeadAnime saves its x of 5 unless in mode 2; the flag shows the record but in modes 2 and 3.
		foreach (int mode in new[] { 2, 3, 0, 1, 4 }) {
			Define.GAME_MODE = mode;
			Load("GameScene");
			Do("step");
			Assert.Equal(mode == 2 ? -100 : 5, PlayerPrefs.GetFloat("LongestRecord", -100));
			bool shown = mode != 2 && mode != 3;
			Assert.Equal(shown, Shown("LongestFlag"));
			Assert.Equal(shown ? 5 : -100, Find("LongestFlag").transform.position.x);
		}
		// A saved record of 50 moves the flag to 50.
		PlayerPrefs.SetFloat("LongestRecord", 50);
		Load("GameScene");
		Do("step");
		Assert.Equal(50, Find("LongestFlag").transform.position.x);
	}

	[Fact]
	public void DeadAnimeLooksByFlagsAndStopsItsBody()
	{
		foreach ((bool white, bool droid, string sprite) in new[] { (false, false, "player_dash1"), (false, true, "droid_dash1"), (true, false, "player_dash1_white"), (true, true, "droid_dash1_white") }) {
			Define.DEFINE_WHITE_MODE_FLG = white;
			Define.DEFINE_DROID_MODE_FLG = droid;
			Load("GameScene");
			Do("step");
			Assert.Equal(sprite, SpriteOf("DeadAnime"));
		}
		// This body is from the last pass, white and droid both set.
		Rigidbody body = Find("DeadAnime").rigidbody;
		Assert.False(body.useGravity);
		Assert.Equal(Vector3.zero, body.velocity);
	}

	[Fact]
	public void EscapePausesAndResumes()
	{
		Load("GameScene");
		Do("start");
		Do("escape");
		Assert.True(Shown("Pause"));
		Assert.Equal(0, Time.timeScale);
		// Pausing shows the banner at the top. Resuming hides it and leaves its position at
		// bottom.
		Assert.Equal("banner shown top", AdManager.instance.ToString());
		Vector3 at = Find("Player").transform.position;
		Do("step 10");
		Assert.Equal(at, Find("Player").transform.position);
		Do("escape");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("Pause"));
		Assert.Equal("banner hidden", AdManager.instance.ToString());
		Assert.Equal("bottom", AdManager.instance.position);
	}

	[Fact]
	public void NoPauseWhileTheResultShows()
	{
		Load("GameScene");
		Do("step");
		Get<Result>().StartResult();
		Do("escape");
		// Once the result has started, escape neither pauses nor stops time.
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("Pause"));
	}

	[Fact]
	public void RestartReloadsGameScene()
	{
		Load("GameScene");
		Do("start");
		Do("step 30");
		Player before = Get<Player>();
		Do("escape");
		Do("restart");
		// Restart came from pause, so the reload must set timeScale back to 1 for this shot to
		// fly.
		Do("fire");
		Do("step");
		Assert.NotSame(before, Get<Player>());
		Assert.NotNull(Find("Shuttle"));
		Assert.False(TouchAndMouse.flg_start);
		Assert.Equal("0km", Text("DistanceText"));
		Assert.Equal(1, Time.timeScale);
		Assert.NotEqual(Vector3.zero, Find("Shot").rigidbody.velocity);
	}

	[Fact]
	public void WhiteModeAndDroidLooks()
	{
		Define.GAME_MODE = 4;
		Define.DEFINE_DROID_MODE_FLG = true;
		Load("GameScene");
		Do("drag 100 100 200 100");
		foreach ((string name, string sprite) in new[] { ("Cannon", "cannon_white"), ("Star", "star_white"), ("BigStar", "star3_white"),
			("Magnet", "magnet_white"), ("SpeedUp", "speed_up_white"), ("Shot", "meteorite_white"), ("ShotManager", "meteorite_white"),
			("Chalk(Clone)", "chalk_white"), ("Block", "chalk_base_white"), ("BlockCut", "cannon_white"), ("Slope3", "slope3_white") }) {
			Assert.Equal(sprite, SpriteOf(name));
		}
		tk2dAnimatedSprite dash = Get<Player>().GetComponent<tk2dAnimatedSprite>();
		// Droid mode swaps frames 1 and 2 of the first dash clip to droid sprites.
		Assert.Equal(dash.GetSpriteIdByName("droid_dash1"), dash.anim.clips[0].frames[1].spriteId);
		Assert.Equal(dash.GetSpriteIdByName("droid_dash2"), dash.anim.clips[0].frames[2].spriteId);
		Load("TankScene");
		Do("step");
		Assert.Equal("cannon_white", SpriteOf("Tank"));
	}

	[Fact]
	public void HumanWalksAndTurnsAtTheEnds()
	{
		Load("GameScene");
		Do("step 10");
		Transform human = Find("Human").transform;
		Assert.Equal(13, human.position.x, 3);
		Do("step 40");
		Assert.Equal(180, human.eulerAngles.y, 1);
		float x = human.position.x;
		Do("step");
		// After turning the Human walks 0.7 per step toward +x.
		Assert.Equal(x + 0.7f, human.position.x, 3);

		// A Human that came later keeps its own way when the first one turns.
		Load("GameScene");
		Do("step 20");
		human = Find("Human").transform;
		// A clone at x 10 starts walking toward -x.
		Transform other = ((GameObject)Object.Instantiate(human.gameObject, new Vector3(10, -28, 0), Quaternion.identity)).transform;
		Do("step 25");
		Assert.Equal(180, human.eulerAngles.y, 1);
		x = other.position.x;
		Do("step");
		Assert.Equal(0, other.eulerAngles.y, 1);
		Assert.Equal(x - 0.7f, other.position.x, 3);
	}

	[Fact]
	public void BrokenBlockFadesWithSmokeAndGoes()
	{
		Load("GameScene");
		Do("start");
		Do("step 220");
		BrokenBlock block = Get<BrokenBlock>();
		Assert.True(block.smoke.isPlaying);
		// Alpha below 0.99 shows the fade has begun.
		Assert.InRange(block.sprite.color.a, 0, 0.99f);
		Do("step 20");
		Assert.False(Shown("BrokenBlock"));
	}

	[Fact]
	public void ShotLaunchesAtItsCannonsAngle()
	{
		Load("GameScene");
		Do("step");
		Cannon cannon = Get<Cannon>();
		cannon.rot_flg = true;
		Do("step 20");
		// The launch angle is 0.7 minus the cannon's rot, in radians, at speed 50. With rot 0.2 it
		// is 0.5, so v is about (23.97, 43.88).
		float rot = 0.7f - cannon.GetRot();
		Do("fire");
		Vector3 v = Find("Shot").rigidbody.velocity;
		Assert.Equal(50 * Mathf.Sin(rot), v.x, 3);
		Assert.Equal(50 * Mathf.Cos(rot), v.y, 3);
	}

	[Fact]
	public void LineGaugeBarsFollowThePointsAndPlusPointClamps()
	{
		Load("GameScene");
		Do("step");
		LineGauge gauge = Get<LineGauge>();
		gauge.SetCostPoint(0.25f);
		// Starting from a full Point of 1, taking 0.5 leaves 0.5 with no shortfall. Taking 0.8
		// later stops at 0 and returns the -0.3 short. Adding 5 stops at 1.
		Assert.Equal(0f, gauge.PlusPoint(-0.5f));
		Assert.Equal(0.2f, gauge.CheckPoint(0.3f), 3);
		Assert.Equal(0.1f, gauge.CheckGauge(0.4f), 3);
		Do("step");
		// The main bar scales with Point and the sub bar with the cost.
		Assert.Equal(0.5f, gauge.gauge.transform.localScale.x);
		Assert.Equal(0.25f, gauge.gauge_sub.transform.localScale.x);
		Assert.Equal(-0.3f, gauge.PlusPoint(-0.8f), 3);
		Assert.Equal(0f, gauge.Point);
		gauge.PlusPoint(5);
		Assert.Equal(1f, gauge.Point);
	}

	[Fact]
	public void ChangeBackgroundCyclesFourWithAFade()
	{
		Load("GameScene");
		Do("step");
		BackGround2 back = Get<BackGround2>();
		back.ChangeBackground();
		Do("step 50");
		Assert.Equal(1f, back.BackGround02.color.a);
		// Halfway through the fade, 50 steps in, the old image is at alpha 0.5.
		Assert.Equal(0.5f, back.BackGround01.color.a, 2);
		back.ChangeBackground();
		back.ChangeBackground();
		back.ChangeBackground();
		// Four changes wrap now round to 1.
		Assert.Equal(1, back.now);
		Do("step");
		Assert.Equal(1f, back.BackGround01.color.a);
	}

	[Fact]
	public void TextMeshObjectSetsAndCommits()
	{
		GameObject label = new GameObject("Label");
		label.AddComponent<tk2dTextMesh>();
		label.AddComponent<TextMeshObject>().text = "12";
		// Setting text commits it to the tk2dTextMesh at once.
		Assert.Equal("12", label.GetComponent<tk2dTextMesh>().shownText);
	}

	[Fact]
	public void UiButtonStatesResetOnRelease()
	{
		Load("TankScene");
		Do("step");
		// These private fields are read by name, so renaming them breaks this test.
		FieldInfo left = typeof(UI).GetField("StateLeftBt", BindingFlags.Instance | BindingFlags.NonPublic);
		FieldInfo right = typeof(UI).GetField("StateRightBt", BindingFlags.Instance | BindingFlags.NonPublic);
		UI ui = Get<UI>();
		Do("left");
		Do("right");
		Assert.Equal(1, left.GetValue(ui));
		Assert.Equal(1, right.GetValue(ui));
		// Any release resets both buttons to 0.
		Do("tap 10 10");
		Assert.Equal(0, left.GetValue(ui));
		Assert.Equal(0, right.GetValue(ui));
	}
}
