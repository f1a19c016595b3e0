/*
 * Holds the scene-wide static flags for the camera and the start of play, resetting them and the
 * time scale in Start, and handles the Escape key: outside the result screen it toggles the pause,
 * showing a top ad banner when pausing. Once play resumes and no result is showing, Update hides
 * the banner again and moves the tap ad back to the bottom. The button handlers clear all chalk
 * lines or reload GameScene.
 */
using UnityEngine;

public class TouchAndMouse : MonoBehaviour
{
	
	private const int STATE_NONE = 0;
	private const int STATE_TOUCH = 1;

	private const float DEFAULTSPEED = 93f;
	public const float DEFAULT_SPEED = 0.45f;
	private const float LENGTH = 400f;				//メインカメラから飛ばすレイの長さ
	private const float LINE_THICKNESS = 1 / 1f;

	public float SCROLL_SPEED = 0.3f;
	public bool SCROLL_FLG;

	public float speed_camera;
	public static float velocity_camera = 0;
	public static float camera_x;
	
	public Fade fade;
	
	public static bool flg_cameralock = true;
	public  static bool flg_space = false;
	public static bool flg_start = false;
	
	public Camera camera;
	public ChalkLineManager chalk_line_manager;
		
	public Pause pause;
	public Result result;
	
	public AudioSource sound_audio;

    public bool AdFlg = false;

	//初期化
	void Start ()
    {
        AdManager.instance.ShowAdBanner(false);
        AdManager.instance.SetDirectTap(false, 50, 4, "'horizontal'", "'bottom'");

		// Statics outlive the scene, so a restart through ClickRestert starts from these values
		// only because Start assigns them again.
		camera_x = 110;
		velocity_camera = 0;
		flg_start = false;
		flg_space = false;
		flg_cameralock = true;
		Time.timeScale = 1;
	}

	void FixedUpdate ()
    {
	}

	//常時呼ばれ関数
	void Update ()
    {
         if (Input.GetKeyDown (KeyCode.Escape) == true && !result.gameObject.activeSelf) {
            if (pause.PauseFlg == true) {
              pause.StartPause(false);
            } else {
                AdFlg = true;
                AdManager.instance.ShowAdBanner(true);
                AdManager.instance.SetDirectTap(true, 50, 5, "'horizontal'", "'top'");
                pause.StartPause (true);
            }
		}
		
		if(pause.PauseFlg == true) {
			return;
		}
		
		if(result.ResultFlg == true) {
			return;
		}

        // AdFlg makes the hide run once, on the first unpaused frame after a pause.
        if (this.AdFlg)
        {
            AdManager.instance.ShowAdBanner(false);
            AdManager.instance.SetDirectTap(false, 50, 4, "'horizontal'", "'bottom'");
            this.AdFlg = false;
        }
	}
	
	//すべて消すボタン
	void ClickEraserBt()
    {
		chalk_line_manager.ChalkAllDelete();
	}
	
	//リスタートボタン
	void ClickRestert()
    {
		Application.LoadLevel("GameScene");
	}
}
