/// <summary>
/// Runs the title menu, which has three pages: page 1 is the main buttons, page 2 is options, and
/// page 3 shows the stored high score. A click is raycast into the scene, and the name of the
/// collider it hits is checked against the buttons of the current page. Each frame, the menu,
/// options and score panels and the camera ease toward targets chosen by page and modus. Choosing
/// play sets modus 1, which speeds the camera up to y 22, waits 50 frames and loads the "game"
/// scene. Sound and score settings live in GameControl statics and are mirrored to PlayerPrefs;
/// Awake loads them before Start and Update read them.
/// </summary>
[System.Serializable]
public class MainMenu : UnityEngine.MonoBehaviour
{
    private GameControl gc;
    public UnityEngine.RaycastHit hit;
    public PackedSprite whitesprite;
    public UnityEngine.GameObject menu;
    public UnityEngine.GameObject submenu;
    /// <summary>
    /// Alpha of the white overlay; it starts at 1 only on the first menu load and falls to 0.
    /// </summary>
    private float fade;
    public UnityEngine.AudioClip[] audios;
    /// <summary>
    /// Camera height; set to 22 on later visits, so the camera descends toward 1 from above.
    /// </summary>
    private float camy = 1;
    /// <summary>
    /// 0 while browsing, 1 once play has been chosen.
    /// </summary>
    private int modus;
    /// <summary>
    /// Upward camera speed, which grows every frame while modus is 1.
    /// </summary>
    private float cs;
    private int page = 1;
    /// <summary>
    /// Current panel positions (menu x, options y, score y), eased each frame toward the targets of
    /// the current page.
    /// </summary>
    private float zoomx = 16;
    private float zoomy = -16;
    private float zoomz = -16;
    /// <summary>
    /// Frames to wait at the top before the game scene loads.
    /// </summary>
    private int countdown = 50;
    public UnityEngine.GameObject cam;
    public PackedSprite onoffsound;
    public PackedSprite onoffscore;
    public PackedSprite ins1;
    public PackedSprite ins2;
    public PackedSprite loading;
    public PackedSprite scores;
    public UnityEngine.GameObject buts1;
    public UnityEngine.GameObject buts2;
    public UnityEngine.GameObject subscore;
    public PackedSprite[] snum;
    private int lasthigh;
    private int i;
    private string cn = string.Empty;
    private int mp;
    private float perc = 100;
    public virtual void Awake()
    {
        if (GameControl.wasplayed == 0)
        {
            loading.Hide(true);
        }

        var position = whitesprite.transform.position;
        position.z = -17.5f;
        whitesprite.transform.position = position;
        // Because first is static, the fade runs only on the first load; returning from the game
        // starts the camera high instead.
        if (GameControl.first == 1)
        {
            GameControl.first = 0;
            fade = 1;
        }
        else
        {
            camy = 22;
        }

        GameControl.soundon = UnityEngine.PlayerPrefs.GetInt("Sound");
        GameControl.scoreon = UnityEngine.PlayerPrefs.GetInt("Score");
        // GetInt returns 0 for a missing key, and saved values are only ever 1 or -1, so 0 means
        // nothing was saved yet; both settings then default to on.
        if (GameControl.soundon == 0)
        {
            GameControl.soundon = 1;
            GameControl.scoreon = 1;
            UnityEngine.PlayerPrefs.SetInt("Sound", GameControl.soundon);
            UnityEngine.PlayerPrefs.SetInt("Score", GameControl.scoreon);
        }

        // With the tutorial done, the instruction sprites are hidden and the white sprite is moved
        // far below the view.
        if (GameControl.tutorial == 0)
        {
            ins1.Hide(true);
            ins2.Hide(true);
            position = whitesprite.transform.position;
            position.y = -500;
            whitesprite.transform.position = position;
        }
    }

    public virtual void Start()
    {
        if (GameControl.soundon == 1)
        {
            audio.PlayOneShot(audios[1]);
        }

        // Panels start off target (menu at x 16) so that the first frames slide them into the page
        // 1 layout.
        var position = menu.transform.position;
        position.x = zoomx;
        menu.transform.position = position;
        position = submenu.transform.position;
        position.x = 0;
        submenu.transform.position = position;
        position = submenu.transform.position;
        position.y = zoomy;
        submenu.transform.position = position;
    }

    public virtual void Update()
    {
        // Button sets are placed every frame, even during the fade, so a change to gcison shows at
        // once.
        gamecenter();
        // Fade drops by 0.05 per frame, so from 1 it ends after 20 frames; clicks and panel motion
        // are ignored until then.
        if (fade > 0)
        {
            fade -= 0.05f;
            whitesprite.SetColor(new UnityEngine.Color(1, 1, 1, fade));
            whitesprite.Hide(false);
        }
        else
        {
            whitesprite.Hide(true);
            // Acts on button release: a ray from the mouse position picks the clicked collider by
            // its object name.
            if (UnityEngine.Input.GetButtonUp("Fire1"))
            {
                if (UnityEngine.Physics.Raycast(UnityEngine.Camera.main.ScreenPointToRay(new UnityEngine.Vector3(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y, 0)), out hit, float.PositiveInfinity))
                {
                    // The page blocks are separate ifs checked in order, so a page set by one
                    // block is tested by the later blocks in the same click; the button names
                    // differ between pages, so one click triggers only one action.
                    if (page == 1)
                    {
                        if (hit.collider.gameObject.name == "butplay")
                        {
                            // The guard makes the click sound play only for the first press of
                            // play.
                            if (modus != 1)
                            {
                                modus = 1;
                                if (GameControl.soundon == 1)
                                {
                                    audio.PlayOneShot(audios[0]);
                                }
                            }
                        }

                        // Once play is chosen, the other main buttons are ignored while the camera
                        // rises.
                        if (modus != 1)
                        {
                            if (hit.collider.gameObject.name == "butachievements")
                            {
                                if (GameControl.gcison == 1)
                                {
                                    if (GameControl.soundon == 1)
                                    {
                                        audio.PlayOneShot(audios[0]);
                                    }
                                }
                            }

                            if (hit.collider.gameObject.name == "butscore")
                            {
                                if (GameControl.soundon == 1)
                                {
                                    audio.PlayOneShot(audios[0]);
                                }

                                // The stored score page opens only when gcison is not 1.
                                if (GameControl.gcison != 1)
                                {
                                    UnityEngine.Debug.Log("SHOW CURRENT HIGHSCORE");
                                    showhighscore();
                                    page = 3;
                                }
                            }

                            if (hit.collider.gameObject.name == "butsoptions")
                            {
                                if (GameControl.soundon == 1)
                                {
                                    audio.PlayOneShot(audios[0]);
                                }

                                page = 2;
                            }
                        }
                    }

                    if (page == 2)
                    {
                        if (hit.collider.gameObject.name == "butback")
                        {
                            if (GameControl.soundon == 1)
                            {
                                audio.PlayOneShot(audios[0]);
                            }

                            page = 1;
                        }

                        if (hit.collider.gameObject.name == "butsound")
                        {
                            if (GameControl.soundon == 1)
                            {
                                audio.PlayOneShot(audios[0]);
                            }

                            // The click sound plays before the toggle, so switching off still
                            // clicks: 1 clicks, then becomes -1.
                            GameControl.soundon = checked(GameControl.soundon * -1);
                            UnityEngine.PlayerPrefs.SetInt("Sound", GameControl.soundon);
                        }

                        if (hit.collider.gameObject.name == "butauto")
                        {
                            if (GameControl.soundon == 1)
                            {
                                audio.PlayOneShot(audios[0]);
                            }

                            GameControl.scoreon = checked(GameControl.scoreon * -1);
                            UnityEngine.PlayerPrefs.SetInt("Score", GameControl.scoreon);
                        }
                    }

                    if (page == 3)
                    {
                        if (hit.collider.gameObject.name == "butback")
                        {
                            if (GameControl.soundon == 1)
                            {
                                audio.PlayOneShot(audios[0]);
                            }

                            page = 1;
                        }
                    }
                }
            }

            if (modus == 0)
            {
                // Eases the camera toward 1 by a twentieth of the gap each frame; from 22 the next
                // value is 22 - 21/20 = 20.95.
                camy -= (camy - 1) / 20;
            }

            if (modus == 1)
            {
                if (camy < 22)
                {
                    // Speed grows by 2 × deltaTime each frame and is added to the height, so the
                    // rise accelerates; the height is clamped at 22.
                    cs += UnityEngine.Time.deltaTime * 2;
                    camy += cs;
                    if (camy >= 22)
                    {
                        camy = 22;
                    }
                }
                else
                {
                    camy = 22;
                    // Counts frames, not seconds: 50 frames after reaching the top, the game scene
                    // loads.
                    countdown = checked(countdown - 1);
                    if (countdown <= 0)
                    {
                        if (GameControl.tutorial == 1)
                        {
                            // On the tutorial run, tutwait holds the real time five seconds after
                            // the scene change starts.
                            GameControl.tutwait = UnityEngine.Time.realtimeSinceStartup + 5;
                        }

                        UnityEngine.Application.LoadLevel("game");
                    }
                }
            }

            if (page == 1)
            {
                // Each panel moves a tenth of its remaining distance per frame; for example, zoomx
                // from 20 toward 0 gives 18, then 16.2.
                zoomx -= (zoomx - 0) / 10;
                zoomy -= (zoomy + 16) / 10;
                zoomz -= (zoomz + 16) / 10;
            }

            if (page == 2)
            {
                // On the options page, the menu slides to x 20 and the options panel rises to y 0;
                // the score panel stays where it is.
                zoomx -= (zoomx - 20) / 10;
                zoomy -= (zoomy - 0) / 10;
                if (GameControl.soundon == 1)
                {
                    // Animation 1 shows on; any other value, including -1, shows animation 0.
                    onoffsound.PlayAnim(1);
                }
                else
                {
                    onoffsound.PlayAnim(0);
                }

                if (GameControl.scoreon == 1)
                {
                    onoffscore.PlayAnim(1);
                }
                else
                {
                    onoffscore.PlayAnim(0);
                }
            }

            if (page == 3)
            {
                zoomx -= (zoomx - 20) / 10;
                zoomz -= (zoomz - 0) / 10;
            }

            // Positions are written only after the fade, so panels and camera stay still until it
            // ends.
            var position = menu.transform.position;
            position.x = zoomx;
            menu.transform.position = position;
            position = submenu.transform.position;
            position.y = zoomy;
            submenu.transform.position = position;
            position = subscore.transform.position;
            position.y = zoomz;
            subscore.transform.position = position;
            position = cam.transform.position;
            position.y = camy;
            cam.transform.position = position;
        }
    }

    public virtual void showhighscore()
    {
        // Capped at 99999 so the value fits the five digit sprites snum[0] to snum[4].
        lasthigh = UnityEngine.PlayerPrefs.GetInt("High");
        if (lasthigh > 99999)
        {
            lasthigh = 99999;
        }

        i = 0;
        // Every digit sprite is hidden first, so digits left over from a longer value do not stay
        // visible.
        while (i < 5)
        {
            snum[i].Hide(true);
            i = checked(i + 1);
        }

        cn = lasthigh.ToString();
        // The start offset shifts left as the digit count grows; for 3 digits, -2.7 - 1 = -3.7
        // truncates to -3, so the digits sit at subscore x + 5, 6.8 and 8.6.
        mp = checked((int)((0 - cn.Length) * 0.9f - 1));
        i = 0;
        while (i < cn.Length)
        {
            // Each digit character is used as the name of the animation to play on its sprite.
            snum[i].PlayAnim(cn.Substring(i, 1));
            snum[i].Hide(false);
            var position = snum[i].transform.position;
            position.x = i * 1.8f + mp + subscore.transform.position.x + 8;
            snum[i].transform.position = position;
            i = checked(i + 1);
        }

        // For zero or below, only the first sprite stays visible, at subscore x + 7, which is
        // where one digit already lands (mp is -1 for length 1).
        if (lasthigh <= 0)
        {
            i = 1;
            while (i < 5)
            {
                snum[i].Hide(true);
                i = checked(i + 1);
            }

            var position = snum[0].transform.position;
            position.x = subscore.transform.position.x + 7;
            snum[0].transform.position = position;
            snum[0].Hide(false);
        }
    }

    public virtual void gamecenter()
    {
        // gcison picks which button set is shown: the other set is moved to y -30 and the shown
        // one to y 0, and the scores sprite switches animation to match.
        if (GameControl.gcison == 0)
        {
            scores.PlayAnim(0);
            var position = buts2.transform.position;
            position.y = -30;
            buts2.transform.position = position;
            position = buts1.transform.position;
            position.y = 0;
            buts1.transform.position = position;
        }
        else
        {
            scores.PlayAnim(1);
            var position = buts1.transform.position;
            position.y = -30;
            buts1.transform.position = position;
            position = buts2.transform.position;
            position.y = 0;
            buts2.transform.position = position;
        }
    }
}
