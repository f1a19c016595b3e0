/*
 * Controls the runner. Start picks dash sprites by droid mode, resets the static flags shared with
 * other scripts and enters the normal state. Each FixedUpdate records the furthest distance from
 * PlayerObject, decays the tap boost addspeed that PlayerCheckBack raises while tilting the body,
 * derives speed from x movement since the last step, and while riding a cannon pulls the player
 * toward it with the collider off. Needle and SpaceAlien contacts kill the player unless
 * invincible, Cannon triggers start a ride, Star and BigStar triggers add score, and Dead saves
 * the longest x and switches to the result state.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	
	//ステータスのタグ・マクロなど
	public const int STATE_START         		= 0;
	public const int STATE_NORMAL        		= 1;
	public const int STATE_RESULT        		= 2;
    private const int MAGNET_TIME               = 2;     //磁力の移動秒数（秒） 
	public TextMesh speed_display;

    private tk2dAnimatedSprite image_anime;
    private tk2dSprite image_sprite;

    //プレイヤーのメッセージなど
    public GoalMessage goal_message;
    public GameOverMessage gameover_message;

	//プレイヤーのパラメータ
	private Rigidbody rigidbody;
	private MeshRenderer mesh;
	private SphereCollider sphere_collider;
	
	//プレイヤーの速度・位置
	private Vector3 OldPosition = Vector3.zero;
	/// <summary>
	/// True while x did not decrease over the last physics step; read through GetForwardFlg.
	/// </summary>
	private bool ForwardFlg = true;
	
	//プレイヤーのスコアの参照
	public Score score;
	
	//リザルトの参照
	public Result result;
	
	//土煙の参照
	public Smoke smoke;
    public Smoke dashsmoke;

    public ChalkLineManager chalk_line_manager;

    //記録表示
    public TextMesh distance_text;
    private float distance;

    /// <summary>
    /// Highest distance reached, so the shown km value never drops when the player moves back.
    /// </summary>
    public float distance_max = 0;
    
    public GameObject PlayerObject;
	
	//ほかのプレイヤーの記録
	public DeadAnime dead_anime;
	public float Distance;
	
	//磁力範囲の当たり判定
	public PlayerTracking player_magnet_area;

    //無敵状態
    private float InvincibleTime = 0;
    public ParticleSystem InvincibleEffect;

	//カメラの参照
	public Camera camera;
	
	//プレイヤーの最大速度
	public int max_speed;
	
	//SoundManagerの参照
	public SoundManager sound_manager;

	//CannonInfo
	public CannonInfo cannon_info;

	//大砲と接触状態か
	public Cannon UseCannon;

	public float addspeed = 0;
	public float baseSpeed;
	//プレイヤーの速度
	private float Speed;
	//speedの補正値
	private float Speed_Coefficient = 200.0f;

	/// <summary>
	/// These statics are shared with other scripts and outlive a scene reload, which is why Start
	/// clears CannonFlg and flg_dead and InitInvincible clears InvincibleFlg.
	/// </summary>
	public static bool CannonFlg = false;
	public static bool TankFlg = false;
	public bool flg_startCannon = false;	//プレイ中に大砲に乗った時だけ立つフラグ

    public GuardBlock guardblock;

    public bool flg_accele = false;
    public bool flg_add;
    public static bool flg_dead;

    public static bool InvincibleFlg = false;
    public bool flg_shuttle = false;
    public bool flg_rotasion;
    private int nCnt;
    /// <summary>
    /// Rotation captured in Start; only its z component is changed, to tilt the body during a
    /// boost.
    /// </summary>
    private Quaternion rot_player;


    public MoveStarParticle move_star_particle;
    public MoveStarParticle move_bigstar_particle;  

	//初期化
	void Start () {

		rigidbody = gameObject.GetComponent<Rigidbody> ();
		mesh = gameObject.GetComponent<MeshRenderer> ();
		sphere_collider = gameObject.GetComponent<SphereCollider> ();

		image_anime = gameObject.GetComponent<tk2dAnimatedSprite>();
		image_sprite = gameObject.GetComponent<tk2dSprite>();
		
        // ドロイドモードに応じてスプライトを入れ替え
        if (Define.DEFINE_DROID_MODE_FLG == false) {

             // Frames 0 and 1, and frames 2 and 3, share a sprite, so each dash image shows for
             // two frames.
             image_anime.anim.clips[0].frames[0].spriteId = image_sprite.GetSpriteIdByName("player_dash1");
             image_anime.anim.clips[0].frames[1].spriteId = image_sprite.GetSpriteIdByName("player_dash1");
             image_anime.anim.clips[0].frames[2].spriteId = image_sprite.GetSpriteIdByName("player_dash2");
             image_anime.anim.clips[0].frames[3].spriteId = image_sprite.GetSpriteIdByName("player_dash2");
        
       } else {

             image_anime.anim.clips[0].frames[0].spriteId = image_sprite.GetSpriteIdByName("droid_dash1");
             image_anime.anim.clips[0].frames[1].spriteId = image_sprite.GetSpriteIdByName("droid_dash1");
             image_anime.anim.clips[0].frames[2].spriteId = image_sprite.GetSpriteIdByName("droid_dash2");
             image_anime.anim.clips[0].frames[3].spriteId = image_sprite.GetSpriteIdByName("droid_dash2");

       }

        
        //無敵状態初期化
        InitInvincible();
		
		//　プレイヤーの初期位置を記録する
		OldPosition = gameObject.transform.position;
		CannonFlg = false;
		flg_startCannon = false;	//プレイ中に大砲に乗った時だけ立つフラグ
		addspeed = 0;
		flg_add = false;
		flg_dead = false;
        flg_shuttle = false;
        BlackHole.flg_dead = false;
        rot_player = rigidbody.transform.rotation;
		// A zero VelocityChange adds no motion, so this mainly sets PlayerState to STATE_NORMAL.
		PlayerStart();
	}
	
	//物理更新で呼ばれる関数
	void FixedUpdate() {
        // Distance is tracked only before the result state and once play has started by a tap or a
        // cannon ride.
        if (this.PlayerState != STATE_RESULT)
        {
            if (flg_startCannon || TouchAndMouse.flg_start)
            {
                // While in a cannon, distance keeps its last value.
                if (!CannonFlg)
                {
                    distance = gameObject.transform.position.x - PlayerObject.transform.position.x;    
                }

                 if (distance_max <= distance)
                 {
                    distance_max = distance;
                 }

				Distance = distance_max;
                // The cast truncates, so 12.9 shows as 12km.
                distance_text.text = ((int)Distance) + "km";
            }    
        }

        if (addspeed > 0)
        {
            //CannonFlg == false
            if (!CannonFlg){ dashsmoke.StartParticle(true); }

            // The boost decays by 0.5 per step, so the 60 cap set in PlayerCheckBack runs out
            // after 120 steps.
            addspeed -= 0.5f;
            // Tilts z by 0.008 per step until it passes -0.05, which takes seven steps from zero,
            // unless the cannon rotation flag is set.
            if (rot_player.z > -0.05f && !flg_rotasion)
            {
                rot_player.z -= 0.008f;
                rigidbody.transform.rotation = rot_player;   
            }

            // Clamps an overshoot below zero, which happens only when addspeed is not a multiple
            // of 0.5.
            if (addspeed < 0)
            {
                addspeed = 0;
                flg_add = false;
            }
        }
        else
        {
            flg_add = false;
            // Without a boost the tilt snaps back upright unless a cannon ride has set
            // flg_rotasion.
            if (!flg_rotasion) { rot_player.z = 0; rigidbody.transform.rotation = rot_player; } 
                           
        }

		//　移動量からプレイヤーの速度を求める
		Speed = (gameObject.transform.position.x - OldPosition.x) * Speed_Coefficient;
		
		//　プレイヤーが進んでいるか
		if(Speed >= 0) {
			// Speed is the x movement since the last step times 200, so 0.5 units in one step
			// gives 100; zero movement counts as forward.
			ForwardFlg = true;
		}  else {
			ForwardFlg = false;
		} 
		
		//　プレイヤーの速度を絶対値に変更
		int PlayerSpeed = (int)Mathf.Abs(Speed);
		
		//　プレイヤーが前進したら最大速度を記録してくれる
		if(max_speed < Speed) {
			// max_speed keeps the highest signed speed, truncated to int.
			max_speed = (int) Speed;
		}
		
		//　プレイヤーが進んだ後、進んだ位置を更新するようにする
		OldPosition = gameObject.transform.position;
		
		// 走る速度によってアニメーション速く
		image_anime.anim.clips[0].fps = 3 + ( PlayerSpeed / 30 );

        // nCnt runs 1, 2, 3 and then resets, so the speed text refreshes once every three physics
        // steps.
        if (nCnt > 2)
        {
            if (flg_startCannon || TouchAndMouse.flg_start)
            {
                speed_display.text = PlayerSpeed + "km/h";
            }
            nCnt = 0;
        }
        nCnt++;

		//大砲に乗っていたら消す
		if (CannonFlg) {
			// The collider stays off for the whole ride and is turned back on by the else branch
			// once CannonFlg clears.
			collider.enabled = false;
			
			if (UseCannon != null) {
				Vector3 vec = gameObject.transform.position;	//自身の座標をvecに格納
			
				// Moves 0.5 per step on each axis until within 0.3 of the cannon; example: 1.0 to
				// the left becomes 0.5, then 0, where it stops.
				if(vec.x < UseCannon.transform.position.x - 0.3f) {
					vec.x += 0.5f;
				}
				if(vec.x > UseCannon.transform.position.x + 0.3f) {
					vec.x -= 0.5f;
				}
			
				if(vec.y < UseCannon.transform.position.y - 0.3f) {
					vec.y += 0.5f;
				}
				if(vec.y > UseCannon.transform.position.y + 0.3f) {
					vec.y -= 0.5f;
				}
				gameObject.transform.position = vec;
                // flg_rotasion keeps the boost tilt code above from touching the rotation.
                flg_rotasion = true;
			}
		} else {
			collider.enabled = true;
		}
	}
	
	//プレイヤーの状態、0番目：プレイ開始前 1番目：ゲーム中 2番目：ゲームオーバー
	public int PlayerState = STATE_NORMAL;

	//プレイヤーを前進させる関数
	public void PlayerStart() {

        PlayerState = STATE_NORMAL;
        PlayerMove(new Vector3(0,0,0), ForceMode.VelocityChange);
	}
	
	// プレイヤーのY方向の速度を設定する
	public void PlayerVelocity_y(float vel_y) {
		// Replaces only the vertical component, keeping horizontal and depth velocity.
		Vector3 vel =　rigidbody.velocity;
		vel.y = vel_y;
		rigidbody.velocity = vel;
	}
	
	// プレイヤーに力を加える
	public void PlayerMove(
            Vector3 speed, ForceMode force_mode)
    {
		rigidbody.AddForce(speed, force_mode);
	}
	
	//プレイヤーを止める関数
	public void PlayerStop() {
		rigidbody.Sleep();
	}

	//プレイヤーの状態を返す
	public bool GetForwardFlg() {
		return ForwardFlg;
	}
		
	public float GetSpeed() {
		return Speed;
	}

	//加速アイテムで加速する
	public void Acceleration() {
        // A boost pickup adds an instant 30 units of velocity along the player's right axis, and
        // does nothing while invincible.
        if (!InvincibleFlg) {
            PlayerMove(transform.right * 30, ForceMode.VelocityChange);
        }
    }

	//メッシュのレンダー
	public void MeshRender(bool flg) {
		mesh.enabled = flg;

        if (flg) 
        {
	      // Hiding also moves the player to the NoHit layer; showing restores Default.
	      gameObject.layer = LayerMask.NameToLayer("Default");
        }
        else
         {
	      gameObject.layer = LayerMask.NameToLayer("NoHit");
         }
	}
	
	//ゲームオーバー関数
	public void Dead() {
		// Returning early keeps a second hit from resaving the record or replaying the message.
		if(PlayerState == STATE_RESULT) {
			return;
		}
		// Saves x as the new LongestRecord only when it beats the stored value, with -100 as the
		// default when none exists, matching LongestFlag.
		if (PlayerPrefs.GetFloat("LongestRecord", -100) < gameObject.transform.position.x) {
			PlayerPrefs.SetFloat("LongestRecord", gameObject.transform.position.x);
		}

		PlayerState = STATE_RESULT;
		gameover_message.StartMessage();
		rigidbody.velocity = Vector3.zero;
		// A deactivated object gets no more FixedUpdate or collision callbacks.
		gameObject.SetActive (false);
		player_magnet_area.gameObject.SetActive (false);
		TouchAndMouse.flg_start = false;
		BlackHole.flg_dead = false;
		// PlayerDeadParticle polls this static flag to play the death effect.
		flg_dead = true;
	}

    public void InitInvincible()
    {
        InvincibleFlg = false;
        InvincibleTime = 0;
        guardblock.Pop(false);
        flg_accele = false;

    }

	//無敵状態
    public void Invincible(float time)
    {
		// Sets the static InvincibleFlg that Acceleration and the collision handlers read.
		InvincibleFlg = true;
        InvincibleTime = time;
        guardblock.Pop(true);
        flg_accele = true;
        InvincibleEffect.Play();
    }
	
	//プレイヤーとオブジェクトの接触信号のonCollision
	private  void OnCollisionEnter(Collision collision)
	{
		// A Needle kills only when not invincible; an alien kills, or is destroyed on contact
		// while the player is invincible.
		if(collision.gameObject.tag == "Needle") {
			if (!InvincibleFlg) Dead();
		}
        if (collision.gameObject.tag == "SpaceAlien")
        {
            if (!InvincibleFlg)
            {
                Dead();
            }
            else
            {
                Destroy(collision.gameObject);
            }
		}
	}
	
	//プレイヤーとオブジェクトの接触信号のonCollisionStay
	private  void  OnCollisionStay(Collision collision)
    {
		// Repeats the Enter checks on every contact step, so losing invincibility while still
		// touching a hazard also kills.
		if(collision.gameObject.tag == "Needle") {
			if (!InvincibleFlg) Dead();
		}
        if (collision.gameObject.tag == "SpaceAlien")
        {
            if (!InvincibleFlg)
            {
                Dead();
            }
            else
            {
                Destroy(collision.gameObject);
            }
        }
	}

	private  void  OnTriggerStay( Collider collider  )
    {
		if(collider.gameObject.tag == "Cannon") {
			// Unlike OnTriggerEnter, this path runs only when not riding and UseCannon is already
			// set, then replaces UseCannon with the cannon being touched.
			if(!CannonFlg && UseCannon != null) {

               //大砲の取得
				UseCannon = collider.gameObject.GetComponent<Cannon>();
				// The ride starts only when CheckUse returns true; velocity and gravity are
				// cleared so FixedUpdate can pull the hidden player onto the cannon.
				if(UseCannon.CheckUse()) {
					InvincibleTime = 0;
					CannonFlg = true;
					rigidbody.velocity = Vector3.zero;
					rigidbody.angularVelocity = Vector3.zero;
					rigidbody.useGravity = false;
					MeshRender(false);

					if (TouchAndMouse.flg_start) {
						// The cannon info popup appears only after play has started.
						cannon_info.Pop(true);
					}
					
					sound_manager.PlayOneShot(SoundManager.SE_CANNON_RIDE);
				}
			}
		}
	}
	
	private void OnTriggerEnter( Collider collider )
    {
        if (collider.gameObject.tag == "Cannon")
        {
				//大砲の取得
				UseCannon = collider.gameObject.GetComponent<Cannon>();
				if(UseCannon.CheckUse()) {
					InvincibleTime = 0;
					CannonFlg = true;
					rigidbody.velocity = Vector3.zero;
					rigidbody.angularVelocity = Vector3.zero;
					rigidbody.useGravity = false;
					MeshRender(false);

					if (TouchAndMouse.flg_start) {
						cannon_info.Pop(true);
					}
					
					sound_manager.PlayOneShot(SoundManager.SE_CANNON_RIDE);
				}
		}        
        // Stars are scored by their tag name and destroyed on pickup.
        if (collider.gameObject.tag == "Star" || collider.gameObject.tag == "BigStar")
        {
            score.AddScore(collider.gameObject.tag);
            Destroy(collider.gameObject);
        }
    }
}
