/*
 * Plays a cutscene page by page from the entries in cutsceneDB, and brings back the main screen
 * when it ends. OnOpen resets state and hides the main-screen icons. OnSet picks a cutscene type,
 * remembers the music that is playing and builds entry 0 through Rebuild. Rebuild instantiates the
 * entry's prefab and sets the background, fade, music, auto-advance and skip button, then locks
 * input for one frame while DestroyPrevPage removes the old page. OnNext moves to the next index
 * and OnSkip asks for the entry at the type's count; when no entry comes back, both tear the page
 * down, restore music and icons, and after the opening they load the main scene.
 */
using UnityEngine;
using System.Collections;

public class CutsceneManager : MonoBehaviour {

	
	public CutsceneDB cutsceneDB;		//cutsene DB

	/// <summary>
	/// Cutscene being played. None means nothing is running, and OnNext and OnSkip then do nothing.
	/// </summary>
	public CutsceneType type;
	/// <summary>
	/// Position within the current type's entries, passed to cutsceneDB.GetCutsceneData. It is
	/// reset to 0 at the start and at the end.
	/// </summary>
	public int index;

	public CutsceneData currentSceneData;		//currently cutscene
	/// <summary>
	/// Page instance built from the current entry's prefab. prevSceneObj holds the page it replaced
	/// until DestroyPrevPage removes it one frame later.
	/// </summary>
	public GameObject currentSceneObj;
	public GameObject prevSceneObj;

	public Renderer bg;					//page background image

	public UISprite fadealpha;		//fade in/out sprite

	public bool isFade;
	public bool isFadein;
	public bool isFadeout;
	/// <summary>
	/// Countdown shared by FadeIn and FadeOut, lowered in steps of 0.01.
	/// </summary>
	public float FadeTick;

	public Collider ClickCollider;		//click collider

	public bool isCanClick;


	/// <summary>
	/// Countdown for the auto-advance coroutines. When it reaches 0 or below, OnNext is called.
	/// </summary>
	public float AutoNextTick;		//Auto next page timer

	public SoundManager soundMan;
	public StageManager StageMan;

	public MainIconStore storeicon;
	public MainIconFriend friendicon;
	public MainIconAchivement achivementicon;
	public MainIconInventory Inventory_Button;
	public TaxCollectManager taxcollectMan;
	public MainIconGift serverGift_Button;



	/// <summary>
	/// Music clip that was playing when OnSet ran; the end branches play it again.
	/// </summary>
	public AudioClip PrevClip;

	public GameObject SkipObj;
	/// <summary>
	/// Gate for OnNext. It is false from the moment a page is built until DestroyPrevPage finishes
	/// a frame later, so a click or timer in between is ignored.
	/// </summary>
	private bool CanTouch;



	// Use this for initialization
	public void OnOpen ()
    {
        CanTouch = false;
		//Initialize
		index = 0;
		type = CutsceneType.None;

		currentSceneData = null;
		currentSceneObj = null;
		prevSceneObj = null;

		bg.enabled = false;
		fadealpha.alpha = 0;

		// OnSet and the end branches read soundMan, so OnOpen should run before OnSet.
		soundMan = SoundManager.instance;

		ClickCollider.enabled = false;

		SkipObj.SetActiveRecursively(false);

		PrevClip = null;

		// Main-screen icons are hidden for the length of the cutscene. Each one is optional and
		// skipped when not assigned; the end branches show them again.
		if(storeicon != null){
			storeicon.OnHide();
		}
		
		if(friendicon != null){
			friendicon.OnHide();
		}
		
		if(achivementicon != null){
			achivementicon.OnHide();
		}
		
		if(Inventory_Button != null){
			Inventory_Button.OnHide();
		}
		
		if(taxcollectMan != null){
			taxcollectMan.OnHide();
		}
		
		if(serverGift_Button != null){
			serverGift_Button.OnHide();
		}

    }


    // Open Page and set BGM
    public void OnSet(CutsceneType _type)
    {

		//Set BGM ///////////
		if(soundMan != null){
			// Captured before Rebuild can swap in the cutscene's own music, so the end branches
			// can return to it.
			PrevClip = soundMan.BGSound.clip;			
		}



		index = 0;
		type = _type;
		currentSceneData = cutsceneDB.GetCutsceneData(type, index);

		// A type with no entry 0 ends at once: the panel is cleared, and music and icons are
		// restored. Unlike the end branches in OnNext and OnSkip, this path never loads the main
		// scene for the opening.
		if (currentSceneData != null)
        {
			if(soundMan != null){
				// defaultBGMvolume is set to 0.2 while a cutscene runs and to 0.3 when it ends.
				soundMan.defaultBGMvolume = 0.2f;
			}

			Rebuild();

        }
        //if cut scene is ended, Close Page
        else
        {
            // ** CUT SCENE IS ENDED
			if(soundMan != null){
				soundMan.defaultBGMvolume = 0.3f;
			}

			index = 0;
			type = CutsceneType.None;

			bg.enabled = false;
			fadealpha.alpha = 0;

			ClickCollider.enabled = false;
			SkipObj.SetActiveRecursively(false);

			if(currentSceneObj != null){
				NGUITools.Destroy(currentSceneObj);
			}
			
			prevSceneObj = null;

			//Reset BGM ////////////
			if(soundMan != null && PrevClip != null){
                // Music rule used throughout: bgmCnt 0 plays the clip, 2 stops music, and any
                // other value leaves the music as it is.
                if (PlayerData.instance.bgmCnt == 0)
                {
                    soundMan.PlayBGMAudioProcess(PrevClip, true, false);
                }
                else if (PlayerData.instance.bgmCnt == 2)
                {
                    SoundManager.instance.StopBGMAudio();
                }
			}

			// The store icon comes back only after its tutorial is done.
			if(storeicon != null && PlayerData.instance.StoreTutorialDone == true){
				storeicon.OnShow();
			}
			if(friendicon != null){
				friendicon.OnShow();
			}
			if(achivementicon != null){
				achivementicon.OnShow();
			}
			if(Inventory_Button != null){
				Inventory_Button.OnShow();
			}
			if(taxcollectMan != null){
				taxcollectMan.OnShow();
			}
			if(serverGift_Button != null){
				serverGift_Button.OnShow();
			}
        }


    }


    // 이전 페이지를 제거
    IEnumerator DestroyPrevPage()
    {
        // Waits one frame, during which both pages exist and the new one is shifted +20 on z. The
        // old page is then destroyed and the new one moved back, so its net z shift is zero (for
        // example 0 to 20 to 0).
        yield return null;

        if (prevSceneObj != null)
        {
            NGUITools.Destroy(prevSceneObj);
        }

        currentSceneObj.transform.localPosition = new Vector3(currentSceneObj.transform.localPosition.x,
                                                              currentSceneObj.transform.localPosition.y,
                                                              currentSceneObj.transform.localPosition.z - 20);
        // Only from this point can OnNext advance.
        CanTouch = true;

    }

    public void Rebuild()
    {

        //get Next Cut scene
        if (currentSceneObj != null)
        {
            // The old page is kept until the next frame rather than removed here; DestroyPrevPage
            // removes it.
            prevSceneObj = currentSceneObj;
            currentSceneObj = null;
        }

        // Requires currentSceneData to be set. OnSet, OnNext and OnSkip assign it before calling.
        currentSceneObj = NGUITools.AddChild(this.gameObject, currentSceneData.SceneObj);

        currentSceneObj.transform.localPosition = new Vector3(currentSceneObj.transform.localPosition.x,
                                                              currentSceneObj.transform.localPosition.y,
                                                              currentSceneObj.transform.localPosition.z + 20);

        CanTouch = false;

        StartCoroutine(DestroyPrevPage());


        //if has BGM ///////
        if (currentSceneData.isbgm == true)
        {

            if(soundMan != null)
                soundMan.defaultBGMvolume = 0.2f;

            if (currentSceneData.BGM != null)
            {
                //BGM 
                if (soundMan != null)
                {
                    if (PlayerData.instance.bgmCnt == 0)
                    {
                        soundMan.PlayBGMAudioProcess(currentSceneData.BGM, false, false);
                    }
                    else if (PlayerData.instance.bgmCnt == 2)
                    {
                        soundMan.StopBGMAudio();
                    }
                }

            }
            else
            {
                if (soundMan != null)
                {
                    soundMan.StopBGMAudio();
                }
            }

        }


        //If has PageBGimage//   
        if (currentSceneData.isbg == true)
        {

            bg.enabled = true;

        }
        else
        {
            bg.enabled = false;

        }

        //if has Fade effect
        if (currentSceneData.isfadein == true)
        {
            StartCoroutine(FadeIn(currentSceneData.fadetime));
        }
        else if (currentSceneData.isfadeout == true)
        {
            StartCoroutine(FadeOut(currentSceneData.fadetime));
        }
        //no fade effect
        else
        {			
            fadealpha.alpha = 0;
        }


        //if has Auto NextPage Effect
        if (currentSceneData.isAutoNext_CanClick == true)
        {
            //Auto move next, and click able

            StartCoroutine(AutoTimer_CanClick(currentSceneData.AutoNextTime));
        }
        else if (currentSceneData.isAutoNext_NotClick == true)
        {
            //Auto move next, and click false

            StartCoroutine(AutoTimer_CantClick(currentSceneData.AutoNextTime));
        }
        else
        {
            // Only Click Next, no auto move

            ClickCollider.enabled = true;
        }

        //Can Skip?
		if(currentSceneData.canSkip == true){
			SkipObj.SetActiveRecursively(true);
		}else{
			SkipObj.SetActiveRecursively(false);
		}


    }

    //Fadein
    IEnumerator FadeIn(float FadeTime)
    {

        // Each step takes 0.01 off the tick and then waits at least 0.01 s, so the fade can take
        // longer than FadeTime when frames are slow. Alpha falls as FadeTick / FadeTime. For
        // example, with FadeTime 1 the alpha is 0.5 after about 50 steps. A FadeTime of 0 skips
        // the loop. Either way the sprite ends fully clear.
        fadealpha.alpha = 1;


        FadeTick = FadeTime;
        yield return null;
        while (FadeTick > 0)
        {
            FadeTick -= 0.01f;

            fadealpha.alpha = (FadeTick / FadeTime);
            yield return new WaitForSeconds(0.01f);
        }
        fadealpha.alpha = 0;

    }
    //Fadeout
    IEnumerator FadeOut(float FadeTime)
    {

        // Mirrors FadeIn: alpha rises as (FadeTime - FadeTick) / FadeTime, so with FadeTime 2 it
        // reaches 0.5 after about 100 steps. There is no final assignment, so the last step sets
        // the final alpha. A FadeTime of 0 skips the loop and leaves the overlay clear.
        fadealpha.alpha = 0;


        FadeTick = FadeTime;
        yield return null;
        while (FadeTick > 0)
        {
            FadeTick -= 0.01f;

            fadealpha.alpha = (FadeTime - FadeTick) / FadeTime;
            yield return new WaitForSeconds(0.01f);
        }


    }

    //자동 페이지 넘김 (클릭가능)
    IEnumerator AutoTimer_CanClick(float AutoTime)
    {

        // Uses the same 0.01 countdown as the fades, so real time can run past AutoTime when
        // frames are slow. The player may click ahead; OnNext then stops this coroutine.
        ClickCollider.enabled = true;
        AutoNextTick = AutoTime;
        yield return null;

        while (AutoNextTick > 0)
        {
            AutoNextTick -= 0.01f;

            yield return new WaitForSeconds(0.01f);
        }

        // OnNext still checks CanTouch, so an advance that arrives before DestroyPrevPage has
        // finished is dropped.
        OnNext();
    }
    //자동 페이지 넘김 (클릭불가능)
    IEnumerator AutoTimer_CantClick(float AutoTime)
    {

        // Clicks are blocked, so the page moves on only when the timer calls OnNext, or through
        // the skip button if it is shown.
        ClickCollider.enabled = false;

        AutoNextTick = AutoTime;
        yield return null;

        while (AutoNextTick > 0)
        {
            AutoNextTick -= 0.01f;

            yield return new WaitForSeconds(0.01f);
        }


        OnNext();

    }



    /// <summary>
    /// Jumps toward the end of the current cutscene without checking CanTouch. It asks the DB for
    /// the entry at index GetCutsceneCount(type) and builds it if one is returned; otherwise it
    /// runs the same teardown as OnNext. index is not changed here.
    /// </summary>
    public void OnSkip()
    {


        if (type != CutsceneType.None)
        {
            // Stops running fades and auto timers before switching.
            StopAllCoroutines();

			if(soundMan != null){
				soundMan.StopVoice();
			}

            int 	cnt =  cutsceneDB.GetCutsceneCount(type);

			currentSceneData = cutsceneDB.GetCutsceneData(type, cnt);


            if (currentSceneData != null)
            {
				if(soundMan != null){
					soundMan.defaultBGMvolume = 0.2f;
				}
				Rebuild();
            }
            else
            {
                //Next Cutscene is N/A
				if(soundMan != null){
					soundMan.defaultBGMvolume = 0.3f;
				}

				// After the opening, the seen flag is set and saved, the background turns black
				// and GotoMain loads the main scene. StageMan is rebuilt even when PlayerData is
				// absent.
				if(type == CutsceneType.Opening)
                {

					if(PlayerData.instance != null){
						//오프닝씬을 스킵했다는걸 마킹해야 한다.  저장
						PlayerData.instance.isHaveseenOpening = true;
						PlayerData.instance.Save_Opening ();
						bg.enabled = true;
						bg.material.color = Color.black;
                        StartCoroutine(GotoMain());
					}

					if(StageMan != null)
                        StageMan.Rebuild();
				}


				index = 0;
				type = CutsceneType.None;
				
				fadealpha.alpha = 0;
				
				ClickCollider.enabled = false;
				SkipObj.SetActiveRecursively(false);
				
				if(currentSceneObj != null){
					NGUITools.Destroy(currentSceneObj);
				}
				
				prevSceneObj = null;
				

				// BGSound.clip is cleared in both cases. With no remembered clip, a fixed
				// background track is fetched by name from SoundManager.
				if(soundMan != null)
                {
					if(PrevClip != null){
						soundMan.BGSound.clip = null;
						
                        if (PlayerData.instance.bgmCnt == 0)
                        {
                            soundMan.PlayBGMAudioProcess(PrevClip, false, false);
                        }
                        else if (PlayerData.instance.bgmCnt == 2)
                        {
                            soundMan.StopBGMAudio();
                        }
					}else{
						soundMan.BGSound.clip = null;
						
                        if (PlayerData.instance.bgmCnt == 0)
                        {
                            soundMan.PlayBGMAudioProcess(soundMan.GetBGAudioClip("wild grass filed"),false, false);
                        }
                        else if (PlayerData.instance.bgmCnt == 2)
                        {
                            soundMan.StopBGMAudio();
                        }
					}
				}
				
				
				
				
            	if(storeicon != null && PlayerData.instance.StoreTutorialDone == true){
					storeicon.OnShow();
				}
				
				if(friendicon != null){
					friendicon.OnShow();
				}
				
				if(achivementicon != null){
					achivementicon.OnShow();
				}
				
				if(Inventory_Button != null){
					Inventory_Button.OnShow();
				}
				
				if(taxcollectMan != null){
					taxcollectMan.OnShow();
				}
				
				if(serverGift_Button != null){
					serverGift_Button.OnShow();
				}
				


            }


        }



    }


    /// <summary>
    /// Advances one page and is used by clicks and by the auto timers. Nothing happens while
    /// CanTouch is false or while no cutscene is running.
    /// </summary>
    public void OnNext()
    {
        if (CanTouch == true)
        {
            if (type != CutsceneType.None)
            {
                StopAllCoroutines();

				if(soundMan != null){
					soundMan.StopVoice();
				}

                // For example, if the DB holds entries 0 to 2, the third call asks for 3, gets
                // null and ends the cutscene.
                index++;

                currentSceneData = cutsceneDB.GetCutsceneData(type, index);
            	
                if (currentSceneData != null)
                {
                    Rebuild();
                }
                else
                {
                    //Next Cutscene is N/A

					if(type == CutsceneType.Opening)
                    {

						if(PlayerData.instance != null){
							//오프닝씬을 스킵했다는걸 마킹해야 한다.  저장
							PlayerData.instance.isHaveseenOpening = true;
							PlayerData.instance.Save_Opening ();
							bg.enabled = true;
							bg.material.color = Color.black;
                            StartCoroutine(GotoMain());
						}

						if(StageMan != null)
                            StageMan.Rebuild();
					}

					
					// Setting type to None makes later clicks and skips do nothing until OnSet
					// runs again.
					index = 0;
					type = CutsceneType.None;
					
					fadealpha.alpha = 0;
					
					ClickCollider.enabled = false;
					SkipObj.SetActiveRecursively(false);
					
					if(currentSceneObj != null){
						NGUITools.Destroy(currentSceneObj);
					}
					
					prevSceneObj = null;
					
					
					if(soundMan != null)
                    {
						if(PrevClip != null){
							soundMan.BGSound.clip = null;
							
                            if (PlayerData.instance.bgmCnt == 0)
                            {
                                soundMan.PlayBGMAudioProcess(PrevClip, false, false);

                            }
                            else if (PlayerData.instance.bgmCnt == 2)
                            {
                                soundMan.StopBGMAudio();
                            }
						}else{
							soundMan.BGSound.clip = null;
							
                            if (PlayerData.instance.bgmCnt == 0)
                            {
                                soundMan.PlayBGMAudioProcess(soundMan.GetBGAudioClip("wild grass filed"),false, false);

                            }
                            else if (PlayerData.instance.bgmCnt == 2)
                            {
                                soundMan.StopBGMAudio();
                            }
						}
					}

					
					
					
					
					if(storeicon != null && PlayerData.instance.StoreTutorialDone == true){
						storeicon.OnShow();
					}
					
					if(friendicon != null){
						friendicon.OnShow();
					}
					
					if(achivementicon != null){
						achivementicon.OnShow();
					}
					
					if(Inventory_Button != null){
						Inventory_Button.OnShow();
					}
					
					if(taxcollectMan != null){
						taxcollectMan.OnShow();
					}
					
					if(serverGift_Button != null){
						serverGift_Button.OnShow();
					}
					

                }

            }

        }

    }


    /// <summary>
    /// Waits 0.05 s, then records Main as the target in PlayerData and loads the
    /// LoadingforBattleEnd scene. levelNameForQuit is set to the same scene name.
    /// </summary>
    IEnumerator GotoMain()
    {
        yield return new WaitForSeconds(0.05f);
        PlayerData.instance.TargetScene_forFirstLoading = "Main";
        PlayerData.instance.TargetScene = SceneID.MainScene;

        Application.LoadLevel("LoadingforBattleEnd");
        GameMain.instance.levelNameForQuit = "LoadingforBattleEnd";
    }
}
