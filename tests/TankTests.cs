/*
 * Tests of TankScene that load the scene through the Play harness, advance it with "step N" and
 * "fire" commands, set component fields directly, and then check texts, material names, positions,
 * played sounds and live objects. The two static helpers are shared by many tests: Spawn drops an
 * enemy prefab at a chosen point, and Enemies counts live enemies by name. Tests that need another
 * mode set the static Define.GAME_MODE before Load. Tests that read frame counts assume each step
 * advances physics by 0.02 seconds, as the bullet and jet traces below show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// TankScene, the tank shooter: what a player does in it and the rules that play rests on.
/// </summary>
public class TankTests : Play
{
	/// <summary>
	/// The "(Clone)" suffix is what Instantiate gives copies, so only spawned enemies match these
	/// names, never the prefabs themselves.
	/// </summary>
	static readonly string[] enemy_names = { "Heri_closs(Clone)", "Heri_meisai(Clone)", "Jet_blue(Clone)", "Jet_glay(Clone)", "Jet_stels(Clone)" };

	/// <summary>
	/// Places the copy on the z = 0 plane with no rotation and returns its GameObject, so tests can
	/// move it or look up its renderer and rigidbody.
	/// </summary>
	static GameObject Spawn(Rigidbody prefab, float x, float y)
	{
		return ((Rigidbody)UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity)).gameObject;
	}

	/// <summary>
	/// Counts by exact name over Engine.objects, so a destroyed enemy stops counting as soon as it
	/// leaves that list.
	/// </summary>
	static int Enemies() { return Engine.objects.Count(o => enemy_names.Contains(o.name)); }

	/// <summary>
	/// The countdown digit drops every 50 steps. The bullet is still locked when the digit reads 0,
	/// and both start objects are gone 25 steps later, when turret and fire button are freed.
	/// </summary>
	[Fact]
	public void CountdownFreesTurretAndFireButton()
	{
		Load("TankScene");
		Do("step");
		Assert.Equal("3", Text("StartNumber"));
		Assert.Contains("BGM_TANK (loop)", Engine.sounds);
		Do("step 50");
		Assert.Equal("2", Text("StartNumber"));
		Do("step 50");
		Assert.Equal("1", Text("StartNumber"));
		Do("step 50");
		Assert.Equal("0", Text("StartNumber"));
		Bullet bullet = Get<Bullet>();
		Houtou houtou = Get<Houtou>();
		Assert.False(bullet.Shootable);
		Do("step 10");
		Assert.True(Find("StartSignal").transform.localScale.x > 1.3f);
		Assert.True(Find("StartNumber").renderer.material.color.a < 0.7f);
		Do("step 15");
		Assert.Null(Find("StartSignal"));
		Assert.Null(Find("StartNumber"));
		Assert.True(houtou.rot_strt && bullet.Shootable);
	}

	[Fact]
	public void FireLaunchesTheBulletAndLocksTheTurret()
	{
		Load("TankScene");
		Do("step 200");
		Houtou houtou = Get<Houtou>();
		Bullet bullet = Get<Bullet>();
		// After 200 steps the turret has swung to an angle between 1 and 70, so the velocity check
		// below uses a nonzero angle.
		float deg = houtou.GetRot();
		Assert.InRange(deg, 1, 70);
		Get<Numbers>().combo = 2;
		Do("fire");
		Assert.Contains("SE_TANK_SHOT", Engine.sounds);
		Assert.True(bullet.shotsmoke0.particle.isPlaying);
		Assert.Equal(0, Get<Numbers>().combo);
		Vector3 v = bullet.rigidbody.velocity;
		// Velocity comes from the angle divided by 100. With deg 50, x is -sin(0.5)*85*1.9 ≈ -77.4
		// and y is cos(0.5)*85 ≈ 74.6.
		Assert.Equal(-Mathf.Sin(deg / 100) * 85 * 1.9f, v.x, 3);
		Assert.Equal(Mathf.Cos(deg / 100) * 85, v.y, 3);
		// The bullet starts at (0, -125, 0) and has already moved by one 0.02 s physics step of
		// its velocity. With deg 50 that puts it near (-1.55, -123.51, 0).
		Assert.Equal(new Vector3(0, -125, 0) + v * 0.02f, bullet.transform.position);
		Assert.Equal("button_down", Find("ButtonL").renderer.material.name);
		Engine.sounds.Clear();
		Do("step 15");
		Assert.Equal("button_up", Find("ButtonL").renderer.material.name);
		// A second fire while the first bullet is still flying plays no shot sound.
		Do("fire");
		Assert.DoesNotContain("SE_TANK_SHOT", Engine.sounds);
		Do("step 17");
		Assert.False(houtou.rot_flg);
		// The turret stays locked for 32 steps after the shot and turns again on the 33rd.
		Do("step");
		Assert.True(houtou.rot_flg);
		Do("step 45");
		// By 78 steps after the shot, the bullet has shrunk to a horizontal scale of about zero.
		Assert.Equal(0, bullet.transform.localScale.x, 2);
	}

	/// <summary>
	/// Fire is ignored twice: during the countdown, when the button is not even pressed, and once
	/// Game_Over.Over is set.
	/// </summary>
	[Fact]
	public void NoShotBeforeTheCountdownEndsOrAfterGameOver()
	{
		Load("TankScene");
		Do("step 10");
		Do("fire");
		Assert.DoesNotContain("SE_TANK_SHOT", Engine.sounds);
		Assert.Equal("button_up", Find("ButtonL").renderer.material.name);
		Do("step 200");
		Get<Game_Over>().Over = true;
		Do("fire");
		Assert.DoesNotContain("SE_TANK_SHOT", Engine.sounds);
	}

	[Fact]
	public void EnemiesSpawnOnTheTimerFromAWalkingPoint()
	{
		Load("TankScene");
		List<float> ys = new List<float>();
		// 249 steps give no enemy, and the 250th step spawns the first one, which matches the mode
		// 0 timer for score 0. The spawn point's y is sampled on each step.
		for (int i = 0; i < 249; i++) {
			Do("step");
			ys.Add(Find("EnemyManager").transform.position.y);
		}
		Assert.Equal(0, Enemies());
		Do("step");
		Assert.Equal(1, Enemies());
		// The spawn point stays inside [-95, -62.5] and covers more than 10 units of it, so it
		// moves rather than sitting still.
		Assert.All(ys, y => Assert.InRange(y, -95, -62.5f));
		Assert.True(ys.Max() - ys.Min() > 10);
	}

	[Fact]
	public void SpawnTimerFollowsModeAndScore()
	{
		// Each row is mode, score and expected timer. In mode 0, for example, score 4000 gives 150
		// and score 15000 gives 70. The score is set after the first step, and one more step lets
		// the manager recompute spawn_timer.
		foreach ((int mode, int score, int timer) in new[] { (0, 0, 250), (0, 1000, 200), (0, 2000, 180), (0, 4000, 150), (0, 6000, 120),
			(0, 8000, 90), (0, 10000, 80), (0, 15000, 70), (1, 0, 100), (1, 2000, 90), (1, 4000, 80), (1, 6000, 70),
			(2, 0, 140), (2, 2000, 130), (2, 4000, 120), (2, 6000, 110), (2, 8000, 100) }) {
			Define.GAME_MODE = mode;
			Load("TankScene");
			Do("step");
			Get<Numbers>().score = score;
			Do("step");
			Assert.Equal(timer, Get<EnemyManager>().spawn_timer);
		}
	}

	[Fact]
	public void SpawnsKeepTheirStreakLimits()
	{
		// H is the rotor helicopter and M the one that takes its place when a limit is reached.
		foreach ((int mode, string pattern) in new[] { (0, "HHHHHMMMMMH"), (2, "HHHMMMMMMH") }) {
			Define.GAME_MODE = mode;
			Load("TankScene");
			Do("step");
			EnemyManager manager = Get<EnemyManager>();
			// Turning random off makes the spawn sequence deterministic. Mode 0 allows five H in a
			// row and mode 2 allows three, followed by five or six M before H returns.
			manager.random = false;
			for (int i = 0; i < pattern.Length; i++) manager.SendMessage("Spawn");
			string spawned = string.Concat(Engine.objects.Where(o => enemy_names.Contains(o.name)).Select(o => o.name == "Heri_closs(Clone)" ? 'H' : 'M'));
			Assert.Equal(pattern, spawned);
		}
	}

	[Fact]
	public void NoSpawnWhileTimeIsScaledOrTheGameIsOver()
	{
		Load("TankScene");
		Do("step");
		// Ten steps at half time scale and ten more after game over must spawn nothing. Once Over
		// is cleared, two enemies appear within ten steps.
		Get<EnemyManager>().spawn_timer = 5;
		Time.timeScale = 0.5f;
		Do("step 10");
		Time.timeScale = 1;
		Get<Game_Over>().Over = true;
		Do("step 10");
		Assert.Equal(0, Enemies());
		Get<Game_Over>().Over = false;
		Do("step 10");
		Assert.Equal(2, Enemies());
	}

	[Fact]
	public void SpecialModeSendsEnemiesRight()
	{
		// In mode 2 the enemy present by step 211 sits near the left edge, between -82 and -70,
		// and moves right by more than 1 unit in 10 steps.
		Define.GAME_MODE = 2;
		Load("TankScene");
		Do("step 211");
		GameObject enemy = Engine.objects.Last(o => enemy_names.Contains(o.name));
		Assert.InRange(enemy.transform.position.x, -82, -70);
		float x = enemy.transform.position.x;
		Do("step 10");
		Assert.True(enemy.transform.position.x > x + 1);
	}

	[Fact]
	public void EnemiesFlyAndChangeFrames()
	{
		Load("TankScene");
		Do("step");
		EnemyManager manager = Get<EnemyManager>();
		GameObject glay = Spawn(manager.jet_glay, 0, -80);
		GameObject blue = Spawn(manager.jet_blue, 0, -90);
		GameObject stels = Spawn(manager.jet_stels, 0, -70);
		blue.rigidbody.velocity = new Vector3(-15, 0, 0);
		Do("step 5");
		// The grey jet moves itself by -0.2 per step and climbs. The blue jet moves only by the
		// velocity set above: -15 * 0.02 * 5 = -1.5, with y unchanged. Both switch to their second
		// frame.
		Assert.Equal(-1f, glay.transform.position.x, 3);
		Assert.True(glay.transform.position.y > -80);
		Assert.Equal("jet_glay2", glay.renderer.material.name);
		Assert.Equal(-1.5f, blue.transform.position.x, 3);
		Assert.Equal(-90, blue.transform.position.y);
		Assert.Equal("jet_blue2", blue.renderer.material.name);
		// The stealth jet starts at alpha 0.25 and fades by 0.0075 per step, so after 5 steps
		// alpha is 0.2125.
		Assert.Equal(0.25f - 5 * 0.0075f, stels.renderer.material.color.a, 3);
	}

	[Fact]
	public void BulletHitsScoreByCombo()
	{
		// Points per hit rise with the combo. heri_meisai scores 300 at the third hit, where the
		// jets score 250. Its running total is therefore 200, 450, 750, 1000.
		foreach ((Func<EnemyManager, Rigidbody> prefab, int[] points) in new (Func<EnemyManager, Rigidbody>, int[])[] {
			(m => m.heri_meisai, new[] { 200, 250, 300, 250 }), (m => m.jet_glay, new[] { 200, 250, 250, 250 }),
			(m => m.jet_blue, new[] { 200, 250, 250, 250 }), (m => m.jet_stels, new[] { 200, 250, 250, 250 }) }) {
			Load("TankScene");
			Do("step");
			Numbers numbers = Get<Numbers>();
			Rigidbody bullet = Get<Bullet>().rigidbody;
			string[] popups = { "Hit(Clone)", "Nice(Clone)", "Great(Clone)", "Excellent(Clone)" };
			int score = 0;
			for (int combo = 0; combo < 4; combo++) {
				GameObject enemy = Spawn(prefab(Get<EnemyManager>()), 0, -80);
				Do("step");
				// Moving the bullet onto the enemy and stepping once makes the hit happen. Each
				// hit raises the combo by one, shows that combo's popup and removes the enemy.
				bullet.position = enemy.transform.position;
				Do("step");
				score += points[combo];
				Assert.Equal(score, numbers.score);
				Assert.Equal(combo + 1, numbers.combo);
				Assert.Equal(1, Count(popups[combo]));
				Assert.DoesNotContain(enemy, Engine.objects);
				Assert.Contains("SE_TANK_HIT", Engine.sounds);
			}
		}
	}

	[Fact]
	public void EnemiesCostALifeAtTheMissLineStopAndFreezeAtGameOver()
	{
		Load("TankScene");
		Do("step");
		EnemyManager manager = Get<EnemyManager>();
		// A jet spawned at x = -84 crosses the miss line within two steps. That costs one life
		// (life reads 2), shows a Miss popup and removes the jet.
		Spawn(manager.jet_glay, -84, -80);
		Do("step 2");
		Assert.Equal(2, Get<BatuSpwn>().life);
		Assert.Equal(1, Count("Miss(Clone)"));
		Assert.Equal(0, Enemies());
		// A trigger tagged "Stop" holds the helicopter still at its position. The jet is not held
		// until game over, which freezes it too.
		GameObject stop = new GameObject("Stop") { tag = "Stop" };
		stop.AddComponent<BoxCollider>().isTrigger = true;
		stop.transform.position = new Vector3(0, -80, 0);
		GameObject held = Spawn(manager.heri_meisai, 0, -80);
		GameObject moving = Spawn(manager.jet_glay, 40, -80);
		Do("step 2");
		Vector3 at = held.transform.position;
		Do("step 5");
		Assert.Equal(at, held.transform.position);
		Get<Game_Over>().Over = true;
		at = moving.transform.position;
		Do("step 5");
		Assert.Equal(at, moving.transform.position);
	}

	[Fact]
	public void ShootingTheRotorHelicopterEndsTheGame()
	{
		Load("TankScene");
		Do("step");
		// Hitting the rotor helicopter plays the voice and the siren, shows Bang, and sets both
		// Game_Over.flg and EnemyManager.tk. The music stops on the next step.
		GameObject heli = Spawn(Get<EnemyManager>().heri_closs, 0, -80);
		Do("step");
		Get<Bullet>().rigidbody.position = heli.transform.position;
		Do("step");
		Assert.Contains("VOICE", Engine.sounds);
		Assert.Contains("SE_SIREN3", Engine.sounds);
		Assert.Equal(1, Count("Bang(Clone)"));
		Assert.True(Get<Game_Over>().flg);
		Assert.True(Get<EnemyManager>().tk);
		Do("step");
		Assert.False(Find("SoundManager").GetComponent<AudioSource>().isPlaying);
		// 400 steps later the game is over and no enemies remain.
		Do("step 400");
		Assert.True(Get<Game_Over>().Over);
		Assert.Equal(0, Enemies());
	}

	[Fact]
	public void LivesLostPutMarkersWithSirens()
	{
		Load("TankScene");
		Do("step");
		BatuSpwn batu = Get<BatuSpwn>();
		// OneDown(2) places one marker at x = -52 with a SIREN and does not end the game.
		// OneDown(0) brings the count to three markers, plays SE_SIREN3 and raises flg.
		batu.OneDown(2);
		Do("step");
		Assert.Equal(1, Count("Batu(Clone)"));
		Assert.Equal(-52, batu.transform.position.x);
		Assert.Contains("SIREN", Engine.sounds);
		Assert.False(Get<Game_Over>().flg);
		batu.OneDown(0);
		Do("step 2");
		Assert.Equal(3, Count("Batu(Clone)"));
		Assert.Contains("SE_SIREN3", Engine.sounds);
		Assert.True(Get<Game_Over>().flg);
	}

	[Fact]
	public void LivesFallingBelowZeroAtOnceStillEndTheGame()
	{
		Load("TankScene");
		Do("step");
		// Even a negative life count places exactly three markers and still ends the game.
		Get<BatuSpwn>().OneDown(-1);
		Do("step 5");
		Assert.Equal(3, Count("Batu(Clone)"));
		Assert.True(Get<Game_Over>().flg);
	}

	[Fact]
	public void GameOverPanelGrowsThenTheResultStarts()
	{
		Load("TankScene");
		Do("step");
		Game_Over over = Get<Game_Over>();
		// After flg is set, the panel grows to scale 0.75 at Pos within 50 steps. Over is set
		// after 102 steps, when the panel hides and the Result and ad banner show.
		over.flg = true;
		Do("step 50");
		Assert.Equal(0.75f, over.transform.localScale.x, 2);
		Assert.Equal(over.Pos.position, over.transform.position);
		Assert.False(over.Over);
		Do("step 52");
		Assert.True(over.Over);
		Assert.False(over.gameObject.activeSelf);
		Assert.True(Shown("Result"));
		Assert.Equal("banner shown bottom-right", AdManager.instance.ToString());
	}

	[Fact]
	public void FinalScoreCountsUpShowsDigitsAndFilesTheScore()
	{
		Load("TankScene");
		Do("step");
		Get<Numbers>().score = 1230;
		Get<Result>().StartResult();
		// The final score counts up by 100, so 1230 shows as 1200 after 12 steps, then finishes 3
		// steps later with the remaining 30.
		Do("step 12");
		Assert.Equal(1200, Get<FinalScore>().shown);
		Do("step 3");
		Assert.Equal(1230, Get<FinalScore>().shown);
		string[] places = { "F_Thousands", "F_Hundreds", "F_Tens", "F_Ones" };
		for (int i = 0; i < 4; i++) {
			Assert.Equal("number" + "1230"[i], Find(places[i]).renderer.material.name);
			// The four digits sit 7 units apart on y = -80, starting at x = -14.
			Assert.Equal(new Vector3(-14 + 7 * i, -80, 0), Find(places[i]).transform.position);
		}
		Assert.Equal(1230, PlayerPrefs.GetInt("HighScore1"));
		Assert.Equal(DateTime.Now.ToString("yyyy/MM/dd"), PlayerPrefs.GetString("Date1"));
		// Only the display is capped at 99999. The table keeps 1230, so a score is filed once per
		// result.
		Get<Numbers>().score = 120000;
		Do("step 1000");
		Assert.Equal(99999, Get<FinalScore>().shown);
		Assert.Equal(1230, PlayerPrefs.GetInt("HighScore1"));
	}

	[Fact]
	public void HighScoreTableTakesEachRank()
	{
		foreach (int score in new[] { 600, 450, 350, 250, 150, 50 }) {
			List<int> table = new List<int> { 500, 400, 300, 200, 100 };
			List<string> dates = new List<string> { "d1", "d2", "d3", "d4", "d5" };
			for (int i = 0; i < 5; i++) {
				PlayerPrefs.SetInt("HighScore" + (i + 1), table[i]);
				PlayerPrefs.SetString("Date" + (i + 1), dates[i]);
			}
			// The expected table inserts the score before the first entry it equals or beats, and
			// only the first five entries are checked, so the last one drops. For 350 the index is
			// 2, giving 500, 400, 350, 300, 200. For 50 there is no index and the table is
			// unchanged.
			int rank = table.FindIndex(s => score >= s);
			if (rank >= 0) {
				table.Insert(rank, score);
				dates.Insert(rank, DateTime.Now.ToString("yyyy/MM/dd"));
			}
			Load("TankScene");
			Do("step");
			Get<Numbers>().score = score;
			Get<Result>().StartResult();
			Do("step 20");
			for (int i = 0; i < 5; i++) {
				Assert.Equal(table[i], PlayerPrefs.GetInt("HighScore" + (i + 1)));
				Assert.Equal(dates[i], PlayerPrefs.GetString("Date" + (i + 1)));
			}
		}
	}

	[Fact]
	public void NumbersClimbToTheScore()
	{
		Load("TankScene");
		Do("step");
		// The displayed score climbs by 10 per step: 100 after 10 steps, 200 after 25.
		Get<Numbers>().score = 200;
		Do("step 10");
		Assert.Equal("100", Text("Numbers"));
		Do("step 15");
		Assert.Equal("200", Text("Numbers"));
	}

	[Fact]
	public void BackgroundFadesToTheNextAtEach5000()
	{
		Load("TankScene");
		Do("step");
		Numbers numbers = Get<Numbers>();
		numbers.score = 5000;
		// Crossing 5000 starts a fade that ends 101 steps later, when the front layer shows
		// Tank_back_2 and the second layer Tank_back_3.
		numbers.shown = 4990;
		Do("step 2");
		Background back = Get<Background>();
		Assert.True(back.fade);
		Assert.Equal("Tank_back_1", back.renderer.material.name);
		Do("step 101");
		Assert.False(back.fade);
		Assert.Equal("Tank_back_2", back.renderer.material.name);
		Assert.Equal("Tank_back_3", back.backgroud2.renderer.material.name);
	}

	[Fact]
	public void CamelsComeAtMilestonesFadeInAndWalk()
	{
		Load("TankScene");
		Do("step");
		Numbers numbers = Get<Numbers>();
		numbers.score = 5000;
		numbers.shown = 4990;
		// The first camel appears at (-30, -120, 0) almost transparent and is fully opaque after
		// 185 steps. Once tk is set it walks through its frames, and reaching 10000 adds a second
		// camel at (15, -123, 0.1).
		Do("step 3");
		GameObject green = Find("Camle(Clone)");
		Assert.Equal(new Vector3(-30, -120, 0), green.transform.position);
		Assert.InRange(green.renderer.material.color.a, 0, 0.1f);
		Do("step 185");
		Assert.Equal(1f, green.renderer.material.color.a);
		Assert.Equal("man1_green", green.renderer.material.name);
		Get<EnemyManager>().tk = true;
		Do("step 30");
		Assert.Equal("man4_green", green.renderer.material.name);
		Do("step 20");
		Assert.Equal("man5_green", green.renderer.material.name);
		numbers.score = 10000;
		numbers.shown = 9990;
		Do("step 2");
		Assert.Equal(new Vector3(15, -123, 0.1f), Find("Camle0(Clone)").transform.position);
	}

	[Fact]
	public void CloudsDriftBetweenTheirPointsAndStopAtGameOver()
	{
		Load("TankScene");
		Do("step");
		Transform cloud = Find("Cloud").transform;
		float x = cloud.position.x;
		Do("step 10");
		// The cloud drifts left by 0.025 per step. Past the left point it comes back at one of
		// three heights and drifts right at the same speed.
		Assert.Equal(x - 0.25f, cloud.position.x, 3);
		cloud.position = new Vector3(-89.99f, -30, 5);
		Do("step");
		Assert.Contains(cloud.position.y, new[] { -30f, -35f, -40f });
		x = cloud.position.x;
		Do("step");
		Assert.Equal(x + 0.025f, cloud.position.x, 3);
		Get<Game_Over>().Over = true;
		x = cloud.position.x;
		Do("step 10");
		Assert.Equal(x, cloud.position.x);
	}

	[Fact]
	public void EndScoreCountsItsDisplayByTens()
	{
		Load("TankScene");
		Do("step");
		Get<Result>().StartResult();
		Do("step");
		EndScore end = Get<EndScore>();
		end.score = 120;
		// EndScore also counts by tens, reaching 120 in 12 steps, and places its hundreds digit at
		// (-14, -60, 0).
		Do("step 12");
		Assert.Equal(120, end.shown);
		Assert.Equal("number1", end.Hundreds.renderer.material.name);
		Assert.Equal("number2", end.Tens.renderer.material.name);
		Assert.Equal("number0", end.Ones.renderer.material.name);
		Assert.Equal(new Vector3(-14, -60, 0), end.Hundreds.transform.position);
	}
}
