// The engine's part: each scene built from the game's classes, wired as the scene files would
// wire them. Art and sound are blank placeholders named as the code names them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds every object of a scene in code and links the objects through their fields. Each scene
/// method refills buttons for Program's commands.
/// </summary>
public static class Scenes
{
	// The scene's buttons: the object and the message that each one sends.
	public static readonly Dictionary<string, List<(GameObject, string)>> buttons = new Dictionary<string, List<(GameObject, string)>>();

	/// <summary>
	/// The one sprite collection that every Sprite() call attaches, so each sprite name a scene
	/// asks for is looked up in this list.
	/// </summary>
	static readonly tk2dSpriteCollectionData collection = new tk2dSpriteCollectionData(
		"player_dash1", "player_dash2", "droid_dash1", "droid_dash2", "player_dash1_white", "droid_dash1_white",
		"cannon", "cannon_white", "star", "star_white", "star3", "star3_white", "chalk", "chalk_white",
		"magnet", "magnet_white", "speed_up", "speed_up_white", "meteorite", "meteorite_white",
		"chalk_base", "chalk_base_white", "slope", "slope_white", "slope2", "slope2_white", "slope3", "slope3_white",
		"shuttle", "needle", "alien", "block", "flag", "human", "guard", "gauge", "gauge_sub",
		"background1", "background2", "background3", "background4");

	/// <summary>
	/// Program calls this before Engine.Load, which is given one of these two names.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene("GameScene", GameScene);
		Engine.RegisterScene("TankScene", TankScene);
	}

	/// <summary>
	/// Constructing the GameObject already adds it to Engine.objects, so every object made here
	/// belongs to the loaded scene and shows up in Screen while it is active.
	/// </summary>
	static GameObject Obj(string name, float x, float y, float z = 0, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// This links the two only for activation and copying. The Transform here keeps world
	/// positions, so children are placed in world coordinates: BlockSmoke sits at the block's own
	/// (60, 20).
	/// </summary>
	static GameObject Child(GameObject parent, GameObject child)
	{
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>
	/// The collection is set before the id because GetSpriteIdByName looks the name up in it. T may
	/// be any tk2dSprite, so the player gets a tk2dAnimatedSprite the same way.
	/// </summary>
	static T Sprite<T>(GameObject go, string sprite) where T : tk2dSprite, new()
	{
		T s = go.AddComponent<T>();
		s.Collection = collection;
		s.spriteId = s.GetSpriteIdByName(sprite);
		return s;
	}

	/// <summary>
	/// Bodies default to no gravity and no motion. Only the player (10 to the right, falling) and
	/// the DeadAnime (falling) are given other values.
	/// </summary>
	static Rigidbody Body(GameObject go, float vx = 0, bool gravity = false)
	{
		Rigidbody rb = go.AddComponent<Rigidbody>();
		rb.useGravity = gravity;
		rb.velocity = new Vector3(vx, 0, 0);
		return rb;
	}

	static void Sphere(GameObject go, float radius, bool trigger)
	{
		SphereCollider c = go.AddComponent<SphereCollider>();
		c.radius = radius;
		c.isTrigger = trigger;
	}

	/// <summary>
	/// The depth is fixed at 2, so every box is a flat w by h slab around the object's z.
	/// </summary>
	static void Box(GameObject go, float w, float h, bool trigger)
	{
		BoxCollider c = go.AddComponent<BoxCollider>();
		c.size = new Vector3(w, h, 2);
		c.isTrigger = trigger;
	}

	static MeshRenderer Mesh(GameObject go, Material material)
	{
		MeshRenderer r = go.AddComponent<MeshRenderer>();
		r.material = material;
		return r;
	}

	/// <summary>
	/// Each text also gets a MeshRenderer with a font material, so Screen can report the text
	/// hidden or faded through that Renderer.
	/// </summary>
	static TextMesh Text(GameObject go, string text = "")
	{
		TextMesh t = go.AddComponent<TextMesh>();
		t.text = text;
		Mesh(go, new Material("font"));
		return t;
	}

	/// <summary>
	/// The ParticleSystem goes on the same object before T, because Smoke reaches it through its
	/// particleSystem accessor.
	/// </summary>
	static T Smoke<T>(string name, float x, float y) where T : Component, new()
	{
		GameObject go = Obj(name, x, y);
		go.AddComponent<ParticleSystem>();
		return go.AddComponent<T>();
	}

	/// <summary>
	/// The clip order must match SoundManager's constants, from 0 SE_CANNON_RIDE to 7 BGM_TANK,
	/// because PlayOneShot and PlayRoop index clips by those numbers.
	/// </summary>
	static SoundManager Sound()
	{
		GameObject go = Obj("SoundManager", 0, 0);
		go.AddComponent<AudioSource>();
		SoundManager sound = go.AddComponent<SoundManager>();
		sound.clips = new[] { "SE_CANNON_RIDE", "SE_CANNON_SHOT", "SIREN", "SE_SIREN3", "SE_TANK_SHOT", "SE_TANK_HIT", "VOICE", "BGM_TANK" }
			.Select(n => new AudioClip(n)).ToArray();
		return sound;
	}

	static Camera MainCamera(float x, float y, float size)
	{
		Camera camera = Obj("Main Camera", x, y, -10, "MainCamera").AddComponent<Camera>();
		camera.orthographicSize = size;
		return camera;
	}

	/// <summary>
	/// Adds to the list rather than replacing it, so one command can send several messages.
	/// TankScene's fire sends Shoot to the bullet and then Push to the left button.
	/// </summary>
	static void Button(string command, GameObject target, string message)
	{
		if (!buttons.ContainsKey(command)) buttons[command] = new List<(GameObject, string)>();
		buttons[command].Add((target, message));
	}

	/// <summary>
	/// The runner. The player flies right and falls until start turns its gravity off: start at
	/// once for the stars, speed-up, block and needles; after about 50 frames for the cannon;
	/// after about 100, or never, for the SpaceAlien.
	/// </summary>
	static void GameScene()
	{
		// Clearing first leaves only this scene's commands after a load.
		buttons.Clear();
		Camera camera = MainCamera(40, 0, 30);
		SoundManager sound = Sound();

		GameObject player_go = Obj("Player", 0, 20, 0, "Player");
		Body(player_go, 10, true);
		Sphere(player_go, 1, false);
		Mesh(player_go, new Material("player"));
		tk2dAnimatedSprite dash = Sprite<tk2dAnimatedSprite>(player_go, "player_dash1");
		dash.anim = new tk2dSpriteAnimation { clips = new[] { new tk2dSpriteAnimationClip {
			frames = new[] { new tk2dSpriteAnimationFrame(), new tk2dSpriteAnimationFrame(), new tk2dSpriteAnimationFrame(), new tk2dSpriteAnimationFrame() } } } };
		Player player = player_go.AddComponent<Player>();
		player.PlayerObject = Obj("PlayerObject", 0, 20);
		player.camera = camera;
		player.sound_manager = sound;
		player.speed_display = Text(Obj("SpeedText", 70, 27), "0km/h");
		player.distance_text = Text(Obj("DistanceText", 10, 27), "0km");
		player.smoke = Smoke<Smoke>("Smoke", 0, 18);
		player.dashsmoke = Smoke<Smoke>("DashSmoke", 0, 18);
		player.InvincibleEffect = Obj("InvincibleEffect", 0, 20).AddComponent<ParticleSystem>();
		player.guardblock = Obj("GuardBlock", 0, 20).AddComponent<GuardBlock>();
		Sprite<tk2dSprite>(player.guardblock.gameObject, "guard");
		// The message is built with its text and then hidden; GameOverMessage.StartMessage shows
		// it by activating the object. The Result and Pause panels below work the same way through
		// StartResult and StartPause.
		GameObject message = Obj("GameOverMessage", 40, 0);
		Text(message, "GAME OVER");
		message.SetActive(false);
		player.gameover_message = message.AddComponent<GameOverMessage>();

		GameObject result = Obj("Result", 40, 0);
		result.SetActive(false);
		player.result = result.AddComponent<Result>();
		GameObject pause = Obj("Pause", 40, 0);
		Text(pause, "PAUSE");
		pause.SetActive(false);

		Score score = Obj("Score", 0, 0).AddComponent<Score>();
		score.star_mesh = Text(Obj("StarText", 30, 27), "0pt");
		score.bigstar_mesh = Text(Obj("BigStarText", 50, 27), "0pt");
		player.score = score;

		// A trigger sphere of radius 6 at the player's start, six times the radius of the player's
		// own sphere. It has its own Body and a PlayerTracking that holds the player.
		GameObject area = Obj("PlayerMagnetArea", 0, 20, 0, "PlayerMagnetArea");
		Body(area);
		Sphere(area, 6, true);
		area.AddComponent<PlayerTracking>().player = player;
		player.player_magnet_area = area.GetComponent<PlayerTracking>();

		// The chalk template. ChalkLineManager copies it for every piece of a drawn line and takes
		// the pieces' z from its position, here 0.
		GameObject chalk = Obj("Chalk", 0, 0);
		Sprite<tk2dSprite>(chalk, "chalk");
		chalk.AddComponent<Chalk>().Sprite = chalk.GetComponent<tk2dSprite>();
		Engine.Prefab(chalk);
		ChalkLineManager chalk_line = Obj("ChalkLineManager", 0, 0).AddComponent<ChalkLineManager>();
		chalk_line.chalk = chalk;
		chalk_line.camera = camera;
		player.chalk_line_manager = chalk_line;

		TouchAndMouse touch = Obj("TouchAndMouse", 0, 0).AddComponent<TouchAndMouse>();
		touch.camera = camera;
		touch.chalk_line_manager = chalk_line;
		// The Pause component sits on the PAUSE panel itself, so StartPause shows or hides that
		// panel while it sets Time.timeScale. TouchAndMouse and the player share one Result.
		touch.pause = pause.AddComponent<Pause>();
		touch.result = player.result;
		// A trigger box 90 by 60 centred on the camera's (40, 0), so it spans x -5 to 85 and y -30
		// to 30.
		Box(Obj("CheckBox", 40, 0, -5, "CheckBox"), 90, 60, true);
		PlayerCheckBack check = Obj("PlayerCheckBack", 0, 0).AddComponent<PlayerCheckBack>();
		check.player = player;
		check.sound_manager = sound;
		check.touch_and_mouse = touch;
		check.camera = camera;

		GameObject shuttle = Obj("Shuttle", 0, 20);
		CannonStart start = shuttle.AddComponent<CannonStart>();
		start.player = player;
		start.shuttle = Sprite<tk2dSprite>(shuttle, "shuttle");
		start.particle_red = Smoke<Smoke>("ParticleRed", 0, 18);
		start.particle_white = Smoke<Smoke>("ParticleWhite", 0, 18);

		GameObject speed_up = Obj("SpeedUp", 40, 20, 0, "SpeedUp");
		Sphere(speed_up, 1.5f, true);
		speed_up.AddComponent<SpeedUp>().Sprite = Sprite<tk2dSprite>(speed_up, "speed_up");
		// Two stars and the big star lie just ahead of the player's start at (0, 20): at (7, 23),
		// (9, 17) and (12, 23).
		foreach (Vector3 p in new[] { new Vector3(7, 23, 0), new Vector3(9, 17, 0) }) {
			GameObject star = Obj("Star", p.x, p.y, 0, "Star");
			Sphere(star, 1, true);
			star.AddComponent<Star>().Sprite = Sprite<tk2dSprite>(star, "star");
		}
		GameObject big = Obj("BigStar", 12, 23, 0, "BigStar");
		Sphere(big, 1.5f, true);
		big.AddComponent<BigStar>().Sprite = Sprite<tk2dSprite>(big, "star3");

		// A solid 2 by 2 box at x 60, at the player's starting height, with its smoke as a child.
		GameObject block = Obj("BrokenBlock", 60, 20, 0, "BrokenBlock");
		Box(block, 2, 2, false);
		BrokenBlock broken = block.AddComponent<BrokenBlock>();
		broken.sprite = Sprite<tk2dSprite>(block, "block");
		broken.smoke = Child(block, Obj("BlockSmoke", 60, 20)).AddComponent<ParticleSystem>();

		// Two solid needles, 2 wide and 10 tall, at x 150 and 160; each covers y 15 to 25 around
		// the starting height of 20.
		foreach (float x in new[] { 150f, 160f }) {
			GameObject needle = Obj("Needle", x, 20, 0, "Needle");
			Box(needle, 2, 10, false);
			needle.AddComponent<Needle>().Sprite = Sprite<tk2dSprite>(needle, "needle");
		}
		GameObject alien = Obj("SpaceAlien", 30, -19.2f, 0, "SpaceAlien");
		Box(alien, 3, 3, false);
		Sprite<tk2dSprite>(alien, "alien");

		GameObject cannon_go = Obj("Cannon", 30, -4.5f, 0, "Cannon");
		Body(cannon_go);
		Box(cannon_go, 6, 6, true);
		Cannon cannon = cannon_go.AddComponent<Cannon>();
		cannon.Sprite = Sprite<tk2dSprite>(cannon_go, "cannon");
		GameObject info = Obj("CannonInfo", 40, 10);
		Text(info, "TAP TO FIRE");
		player.cannon_info = info.AddComponent<CannonInfo>();

		GameObject shot_go = Obj("Shot", 70, -20);
		Body(shot_go);
		Mesh(shot_go, new Material("meteorite"));
		Sphere(shot_go, 1, false);
		Shot shot = shot_go.AddComponent<Shot>();
		shot.Sprite = Sprite<tk2dSprite>(shot_go, "meteorite");
		shot.cannon = cannon;
		// The fire command sends Shoot to this Shot object, which holds the cannon.
		Button("fire", shot_go, "Shoot");
		GameObject shots = Obj("ShotManager", 75, -20);
		Body(shots);
		Mesh(shots, new Material("meteorite"));
		shots.AddComponent<ShotManager>().Sprite = Sprite<tk2dSprite>(shots, "meteorite");
		GameObject magnet = Obj("Magnet", 80, 25);
		magnet.AddComponent<Magnet>().Sprite = Sprite<tk2dSprite>(magnet, "magnet");

		GameObject dead = Obj("DeadAnime", 5, -25);
		Body(dead, 0, true);
		Sprite<tk2dSprite>(dead, "player_dash1");
		player.dead_anime = dead.AddComponent<DeadAnime>();
		GameObject flag = Obj("LongestFlag", -100, 25);
		Sprite<tk2dSprite>(flag, "flag");
		flag.AddComponent<LongestFlag>();
		PlayerDeadParticle dead_particle = Obj("PlayerDeadParticle", 0, 0).AddComponent<PlayerDeadParticle>();
		// The particle system sits on the PlayerDeadParticle object itself.
		dead_particle.particle = dead_particle.gameObject.AddComponent<ParticleSystem>();
		dead_particle.player = player;

		GameObject human = Obj("Human", 20, -28);
		human.AddComponent<Human>().human = Sprite<tk2dSprite>(human, "human");
		LineGauge gauge = Obj("LineGauge", 0, 28).AddComponent<LineGauge>();
		gauge.gauge = Sprite<tk2dSprite>(Obj("Gauge", 0, 28), "gauge");
		gauge.gauge_sub = Sprite<tk2dSprite>(Obj("GaugeSub", 0, 27), "gauge_sub");
		BackGround2 back = Obj("BackGround2", 40, 0, 20).AddComponent<BackGround2>();
		back.BackGround01 = Sprite<tk2dSprite>(Obj("BackGround01", 40, 0, 20), "background1");
		back.BackGround02 = Sprite<tk2dSprite>(Obj("BackGround02", 40, 0, 20), "background2");
		back.BackGround03 = Sprite<tk2dSprite>(Obj("BackGround03", 40, 0, 20), "background3");
		back.BackGround04 = Sprite<tk2dSprite>(Obj("BackGround04", 40, 0, 20), "background4");
		// Parallel arrays: piece i is named pieces[i], drawn with looks[i] and placed at x = i *
		// 10. For example, Slope sits at (40, -30) with the sprite slope. Both arrays need the
		// same length.
		string[] pieces = { "Block", "BlockCut", "Gear", "Frame", "Slope", "Slope2", "Slope3" };
		string[] looks = { "chalk_base", "cannon", "chalk_base", "chalk_base", "slope", "slope2", "slope3" };
		for (int i = 0; i < pieces.Length; i++) {
			GameObject piece = Obj(pieces[i], i * 10, -30);
			piece.AddComponent<WhiteMode>().sprite = Sprite<tk2dSprite>(piece, looks[i]);
		}

		// Each message is sent by name, so it reaches a method only if the name matches one on the
		// target's components.
		Button("start", shuttle, "ClickStartBt");
		Button("eraser", touch.gameObject, "ClickEraserBt");
		Button("restart", touch.gameObject, "ClickRestert");
	}

	/// <summary>
	/// The tank shooter. Enemies fly from the spawner at the right to the miss line at the left
	/// (in GAME_MODE 2 also from the left to the right), and the turret fires from the bottom.
	/// </summary>
	static void TankScene()
	{
		buttons.Clear();
		MainCamera(0, -80, 60);
		SoundManager sound = Sound();
		// The sound manager's AudioSource, handed on below as the stop field to the spawners, to
		// BatuSpwn and to every enemy.
		AudioSource bgm = sound.GetComponent<AudioSource>();

		GameObject numbers_go = Obj("Numbers", 60, -30);
		Text(numbers_go, "0");
		// Numbers reads the TextMesh that Text has just put on this same object.
		Numbers numbers = numbers_go.AddComponent<Numbers>();

		GameObject result_go = Obj("Result", -14, -80);
		Body(result_go);
		// The result panel starts inactive. EndScore and every digit place are its children, so
		// they stay hidden along with it.
		result_go.SetActive(false);
		Result result = result_go.AddComponent<Result>();
		FinalScore final_score = result_go.AddComponent<FinalScore>();
		final_score.numbers = numbers;
		// Ten materials, number0 to number9, shared by both score displays.
		Material[] digits = new Material[10];
		for (int i = 0; i < 10; i++) digits[i] = new Material("number" + i);
		// FinalScore's places get the prefix F_ at y -80, and EndScore's places get no prefix at y
		// -60, e.g. F_Tens and Tens.
		Digits(final_score, digits, result_go, "F_", -80);

		GameObject end_go = Child(result_go, Obj("EndScore", -14, -60));
		Body(end_go);
		Digits(end_go.AddComponent<EndScore>(), digits, result_go, "", -60);

		Houtou houtou = Obj("Houtou", 0, -130).AddComponent<Houtou>();
		Mesh(houtou.gameObject, new Material("houtou"));
		GameObject tank = Obj("Tank", 0, -135);
		tank.AddComponent<Tank>().Sprite = Sprite<tk2dSprite>(tank, "cannon");
		GameObject spawn_point = Obj("Bulletspawn", 0, -125);
		Body(spawn_point);
		Bulletspawn spawn = spawn_point.AddComponent<Bulletspawn>();

		GameObject game_over_go = Obj("Game_Over", 0, -300);
		Mesh(game_over_go, new Material("game_over"));
		Game_Over game_over = game_over_go.AddComponent<Game_Over>();
		// Pos is a body at (0, -80), the height of the camera's centre.
		game_over.Pos = Body(Obj("GameOverPos", 0, -80));
		game_over.result = result;
		game_over.sound_manager = sound;

		GameObject bullet_go = Obj("Bullet", 0, -200, 0, "Bullet");
		Body(bullet_go);
		Mesh(bullet_go, new Material("bullet"));
		Sphere(bullet_go, 2, false);
		Bullet bullet = bullet_go.AddComponent<Bullet>();
		bullet.game_over = game_over;
		bullet.houtou = houtou;
		bullet.numbers = numbers;
		bullet.bulletspwan = spawn;
		bullet.sound_manager = sound;
		// One ShotSmoke with its own particle system, plus two Smoke objects at x -3 and 3, all
		// near the spawn point at y -125.
		bullet.shotsmoke0 = Obj("ShotSmoke0", 0, -125).AddComponent<ShotSmoke>();
		bullet.shotsmoke0.particle = bullet.shotsmoke0.gameObject.AddComponent<ParticleSystem>();
		bullet.shotsmoke1 = Smoke<Smoke>("ShotSmoke1", -3, -128);
		bullet.shotsmoke2 = Smoke<Smoke>("ShotSmoke2", 3, -128);
		// Game_Over and Bullet each hold the other, so this link can only be set once the bullet
		// exists.
		game_over.bullet = bullet;

		ButtonL button_l = Obj("ButtonL", -70, -130).AddComponent<ButtonL>();
		// The renderer starts with no material, so Screen prints none for it; the two materials
		// are kept in buttonUp and buttonDown.
		Mesh(button_l.gameObject, null);
		button_l.buttonUp = new Material("button_up");
		button_l.buttonDown = new Material("button_down");
		button_l.game_over = game_over;
		button_l.bullet = bullet;
		ButtonR button_r = Obj("ButtonR", 70, -130).AddComponent<ButtonR>();
		button_r.buttonUp = button_l.buttonUp;
		button_r.buttonDown = button_l.buttonDown;
		UI ui = Obj("UI", 0, 0).AddComponent<UI>();

		GameObject signal_go = Obj("StartSignal", 0, -80);
		Text(signal_go);
		StartSignal signal = signal_go.AddComponent<StartSignal>();
		signal.num_text = Text(Obj("StartNumber", 0, -80));
		signal.bullet = bullet;
		signal.houtou = houtou;
		signal.sound_manager = sound;

		GameObject batu = Obj("Batu", 0, 0);
		Body(batu);
		Mesh(batu, new Material("batu"));
		Engine.Prefab(batu);
		GameObject batu_go = Obj("BatuSpwn", -40, -30);
		Body(batu_go);
		BatuSpwn batuspwn = batu_go.AddComponent<BatuSpwn>();
		batuspwn.result = result;
		batuspwn.game_over = game_over;
		// The template's Rigidbody, which Body added just above; rigidbody gives null on an object
		// that has none.
		batuspwn.Batu = batu.rigidbody;
		batuspwn.sound_manager = sound;
		batuspwn.stop = bgm;

		// Two spawners at y -80: the normal one at x 80 on the right and the special one at x -80
		// on the left.
		EnemyManager manager = Spawner("EnemyManager", 80, false, game_over, numbers, bgm);
		EnemyManager special = Spawner("EnemyManagerSpecial", -80, true, game_over, numbers, bgm);
		Rigidbody bang = Popup("Bang");
		// The order matters: indices 0 to 4 are wired below as hit, miss, nice, great and
		// excellent.
		Rigidbody[] popups = { Popup("Hit"), Popup("Miss"), Popup("Nice"), Popup("Great"), Popup("Excellent") };
		Rigidbody[] enemies = {
			Enemy<Heri_closs>("Heri_closs", "heri_closs1"), Enemy<Heri_meisai>("Heri_meisai", "heri_meisai1"),
			Enemy<Jet_blue>("Jet_blue", "jet_blue1"), Enemy<Jet_glay>("Jet_glay", "jet_glay1"), Enemy<Jet_stels>("Jet_stels", "jet_stels") };
		foreach (Rigidbody enemy in enemies) {
			// The script that Enemy added; every field below is set on it by name.
			MonoBehaviour mb = enemy.GetComponent<MonoBehaviour>();
			// Wire skips fields the class lacks, so one list serves all five enemy types. clone is
			// the enemy's own template.
			Wire(mb, "game_over", game_over); Wire(mb, "numbers", numbers); Wire(mb, "batuspwn", batuspwn);
			Wire(mb, "sound_manager", sound); Wire(mb, "enemyManager", manager); Wire(mb, "bang", bang);
			Wire(mb, "stop", bgm); Wire(mb, "clone", enemy);
			Wire(mb, "hit", popups[0]); Wire(mb, "miss", popups[1]); Wire(mb, "nice", popups[2]);
			Wire(mb, "great", popups[3]); Wire(mb, "excellent", popups[4]);
			// Twelve new materials per enemy, heri_closs1 to jet_glay3, set only where the script
			// has fields with those names.
			foreach (string n in new[] { "heri_closs", "heri_meisai", "jet_blue", "jet_glay" }) {
				for (int i = 1; i <= 3; i++) Wire(mb, n + i, new Material(n + i));
			}
		}
		foreach (EnemyManager m in new[] { manager, special }) {
			// Both spawners share the same five templates.
			m.heri_closs = enemies[0]; m.heri_meisai = enemies[1]; m.jet_blue = enemies[2]; m.jet_glay = enemies[3]; m.jet_stels = enemies[4];
		}
		// Trigger lines at x -88 and 88, 2 wide and 120 tall around y -80, so each spans y -140 to
		// -20.
		foreach (float x in new[] { -88f, 88f }) {
			GameObject line = Obj("KillBox", x, -80, 0, "KillBox");
			Box(line, 2, 120, true);
			line.AddComponent<KillBox>();
		}

		Background background = Obj("Background", 0, -80, 30).AddComponent<Background>();
		// Background's own renderer starts without a material. Its second layer sits behind at z
		// 31 and wears the same Tank_back_2 material that the field holds.
		Mesh(background.gameObject, null);
		background.backgroud2 = Obj("Background2", 0, -80, 31);
		background.Tank_back_1 = new Material("Tank_back_1");
		background.Tank_back_2 = new Material("Tank_back_2");
		background.Tank_back_3 = new Material("Tank_back_3");
		Mesh(background.backgroud2, background.Tank_back_2);
		background.numbers = numbers;

		Camle_spwn camle_spwn = Obj("Camle_spwn", 0, 0).AddComponent<Camle_spwn>();
		camle_spwn.CamleSpwn = Body(Obj("CamleSpwnPoint", -30, -120));
		camle_spwn.numbers = numbers;
		// Two camel templates, green and red, given to Camle_spwn together with the point at (-30,
		// -120).
		camle_spwn.CamleClone = Camel<Camle>("Camle", "green", manager, numbers);
		camle_spwn.CamleClone0 = Camel<Camle0>("Camle0", "red", manager, numbers);

		// Three cloud points shared by both clouds, which start at x -40 and 30.
		Rigidbody[] cloud_points = { Body(Obj("C_spwn1", -90, -30)), Body(Obj("C_spwn2", 90, -35)), Body(Obj("C_spwn3", 0, -40)) };
		foreach (float x in new[] { -40f, 30f }) {
			GameObject cloud_go = Obj("Cloud", x, -30, 5);
			Body(cloud_go);
			Mesh(cloud_go, new Material("cloud"));
			Cloud cloud = cloud_go.AddComponent<Cloud>();
			cloud.game_over = game_over;
			cloud.C_spwn1 = cloud_points[0];
			cloud.C_spwn2 = cloud_points[1];
			cloud.C_spwn3 = cloud_points[2];
		}

		// fire reaches the bullet first and the left button second, within the same frame.
		Button("fire", bullet_go, "Shoot");
		Button("fire", button_l.gameObject, "Push");
		Button("left", ui.gameObject, "ClickLeft");
		Button("right", ui.gameObject, "ClickRight");
	}

	static EnemyManager Spawner(string name, float x, bool special, Game_Over game_over, Numbers numbers, AudioSource bgm)
	{
		GameObject go = Obj(name, x, -80);
		Body(go);
		EnemyManager manager = go.AddComponent<EnemyManager>();
		manager.SpcialMode = special;
		manager.game_over = game_over;
		manager.numbers = numbers;
		manager.stop = bgm;
		return manager;
	}

	/// <summary>
	/// The material is the name in lower case, so Excellent uses excellent. The Body is added after
	/// Engine.Prefab, and it is what callers keep.
	/// </summary>
	static Rigidbody Popup(string name)
	{
		GameObject go = Obj(name, 0, 0);
		Mesh(go, new Material(name.ToLower()));
		Engine.Prefab(go);
		return Body(go);
	}

	static Rigidbody Enemy<T>(string name, string material) where T : MonoBehaviour, new()
	{
		// The tag is the enemy's own name. The object is scaled 1.5 wide and 0.7 deep and has a
		// trigger sphere of radius 4.
		GameObject go = Obj(name, 0, 0, 0, name);
		go.transform.localScale = new Vector3(1.5f, 1, 0.7f);
		Sphere(go, 4, true);
		Mesh(go, new Material(material));
		go.AddComponent<T>();
		Engine.Prefab(go);
		return Body(go);
	}

	static Rigidbody Camel<T>(string name, string color, EnemyManager manager, Numbers numbers) where T : MonoBehaviour, new()
	{
		GameObject go = Obj(name, 0, 0);
		Mesh(go, new Material("man0_" + color));
		T camel = go.AddComponent<T>();
		Wire(camel, "enemymanger", manager);
		Wire(camel, "numbers", numbers);
		// Six materials per colour, man0_ to man5_ (e.g. man3_red), set under fields with the same
		// names.
		for (int i = 0; i <= 5; i++) Wire(camel, "man" + i + "_" + color, new Material("man" + i + "_" + color));
		Engine.Prefab(go);
		return Body(go);
	}

	// The digit materials and the five places, under the field names that FinalScore and EndScore share.
	static void Digits(MonoBehaviour score, Material[] digits, GameObject result, string prefix, float y)
	{
		// names[i] is the field for digits[i], so Three gets number3.
		string[] names = { "Zero", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine" };
		for (int i = 0; i < 10; i++) Wire(score, names[i], digits[i]);
		foreach (string place in new[] { "Ones", "Tens", "Hundreds", "Thousands", "TenThousands" }) {
			GameObject go = Child(result, Obj(prefix + place, -100, y));
			Body(go);
			Mesh(go, digits[0]);
			// Each place starts out showing digit 0 at x -100.
			Wire(score, prefix + place, go);
		}
	}

	// Sets a public field by name, as the scene file does, where the class has one.
	static void Wire(object target, string field, object value)
	{
		// Type.GetField(string) finds only public fields, so a private or misspelled name is
		// skipped without an error; a value of the wrong type makes SetValue throw.
		System.Reflection.FieldInfo f = target.GetType().GetField(field);
		if (f != null) f.SetValue(target, value);
	}
}
