/*
 * Runs a step-by-step tutorial overlay. Each step comes from a TutorialDB lookup keyed by tutorial
 * type and step index, and progress for each type is kept in PlayerData.instance.tutorial_doneIdx.
 * Set loads a step and Rebuild lays it out on one of three child layouts, or hides the whole
 * overlay and clears tutorial mode when the lookup finds nothing. OnOk is the confirm path: it
 * advances the current type's counter, runs the side effects tied to the new counter value
 * (unlocks, rewards, stage and dungeon changes), loads the next step, and saves progress when the
 * checked step is missing from the database. NextEvent lets outside code call OnOk only when it
 * reports the exact step the counter is on, and SetUnlockObj with Update fades a newly unlocked UI
 * object in over three seconds.
 */
#region using

using UnityEngine;

#endregion

/// <summary>
/// Scene component that registers itself as the single static instance in Awake, so the last
/// instance to wake replaces any earlier one. The three layout roots, the unlock effect prefab and
/// the sound clips are read directly and never looked up. The sprite, label, renderer and button
/// fields are refilled by Rebuild from the layout it activates each time a step is shown.
/// </summary>
public class TutorialManager : MonoBehaviour
{
    // Structured vars
    public TutorialData currentTutorialData; // 현재 튜토리얼 데이터

    // outer objs vars
    public GameObject UnlockEffectObj;

    // inner objs vars
    public GameObject emptyObj; // 그리드 오브젝트(비어있음)
    /// <summary>
    /// Rebuild reads these roots directly, so they must be assigned before the first Set. The empty
    /// layout only needs children named OkButton1, OkButton2 and effect_circle. The left layout
    /// also needs illust, illust2, illust3, image, image_back, BG, base, name, message, base1,
    /// name1 and message1.
    /// </summary>
    public GameObject leftObj; // 그리드 오브젝트(이펙트, 좌측)
    /// <summary>
    /// Mirror of the left layout. It must contain the same child names because Rebuild runs
    /// identical lookups on it when the step's bleft flag is false.
    /// </summary>
    public GameObject rightObj; // 그리드 오브젝트(이펙트, 우측)

    // Left, Right object define
    public UISprite illust;
    /// <summary>
    /// Every widget reference from here down to EffectCircle is reassigned by Rebuild from the
    /// layout it activates. Any value set on these fields beforehand is replaced on the next
    /// displayed step, and afterwards they point into whichever layout was shown last.
    /// </summary>
    public UISprite illust2;
    public UISprite illust3;
    public UISprite Img_illust;
    public UISprite Img_illustback;
    public Renderer BG_Renderer;
    /// <summary>
    /// Rebuild shows OKbutton1 on steps that have bConfirmButton set. Otherwise it shows OKbutton2,
    /// placed over the step's target either through its UIAnchor or by copying the target's world
    /// position.
    /// </summary>
    public GameObject OKbutton1;
    public GameObject OKbutton2;
    /// <summary>
    /// Shown only on confirm-button steps whose effect_circle flag is set. It is positioned by the
    /// same anchor-or-follow rule that is used for OKbutton2 on steps without a confirm button.
    /// </summary>
    public GameObject EffectCircle;

    // Left, Right object define (CurTalk)
    public UISprite messageBG;
    /// <summary>
    /// Lower message set. Rebuild makes it visible and fills it with localized text when
    /// messagePosUP is false, and sets its alpha to 0 otherwise, leaving its old text in place.
    /// </summary>
    public UILabel _Name;
    public UILabel message;

    // Left, Right object define (NextTalk)
    public UISprite messageBG1;
    /// <summary>
    /// Upper message set. It is filled and shown only when messagePosUP is true, and the lower set
    /// is faded to alpha 0 at the same time.
    /// </summary>
    public UILabel name1;
    public UILabel message1;

    // RuntimeObject
    public GameObject currentUnlockObj;
    /// <summary>
    /// Holds the most recently spawned effect instance. Each SetUnlockObj call replaces the
    /// reference with a new child instance under the new unlock target.
    /// </summary>
    public GameObject currentUnlockEffectObj;
    /// <summary>
    /// Seconds left in the fade-in of currentUnlockObj. Update works only while this is above 0, so
    /// 0 means no fade is running.
    /// </summary>
    public float deltatime_currentUnlockObj_bEffect = 0f;
    /// <summary>
    /// Length of the fade in seconds. It is also the divisor of the alpha formula in Update, so it
    /// must stay non-zero.
    /// </summary>
    float time_currentUnlockObj_bEffect = 3;

    // Static Instance
    private static TutorialManager Instance = null;

    /// <summary>
    /// Read-only access to the registered instance. It is null until some TutorialManager has run
    /// Awake.
    /// </summary>
    public static TutorialManager instance
    {
        get { return Instance; }
    }

    // Cache value Obj
    private GameObject m_kMainScene;
    /// <summary>
    /// Root used by the OnOk branches that walk fixed child paths to party slots and the top bar.
    /// It is resolved once in Awake and not refreshed afterwards.
    /// </summary>
    private Main m_kMainUI;

    // Sound
    public AudioClip Next_Sound;
    /// <summary>
    /// Played with a second argument of true by the guardian-unlock dialogue steps and some Event_
    /// steps in OnOk.
    /// </summary>
    public AudioClip GuardianUnlock_Sound;

    /// <summary>
    /// Shared by nested OnOk calls. A nested call computes it, saves if it is true and resets it to
    /// false. An outer call therefore saves only if it assigns the flag after the nested call
    /// returns, as the Main1_1 step-8 branch does. When the assignment comes before the nested
    /// call, as in the Event_2 step-8 branch, the nested call decides alone.
    /// </summary>
    private bool bCallTutorialSave = false;

    /// <summary>
    /// Registers the singleton and caches scene objects. Other code calling
    /// TutorialManager.instance must run after this Awake, or it will see null.
    /// </summary>
    public void Awake()
    {
        // Assigned without checking for an existing instance, so a later Awake silently takes over
        // the static reference.
        TutorialManager.Instance = this;


        // Both lookups go by object name through GameObject.Find, which only finds active objects.
        // The menu object must therefore be active when this component wakes.
        m_kMainScene = GameObject.Find("Main Root");
        m_kMainUI = GameObject.Find("01 - Menu").GetComponent<Main>();
    }

    /// <summary>
    /// Loads one step and redraws the overlay. Tutorial mode ends up true only if the database
    /// holds an entry for the given type and index. For example, Set(TutorialType.Main1_3, 0) shows
    /// step 0 of that sequence, while an index past the last step hides the overlay.
    /// </summary>
    public void Set(TutorialType type, int Tutorial_Idx)
    {
        // Cleared first so that a failed lookup leaves tutorial mode off. Rebuild turns it back on
        // only when currentTutorialData is non-null.
        PlayerData.instance.tutorialmode = false;
        currentTutorialData = null;

        // The database reference is cached on PlayerData and fetched by name only when it is still
        // null. The same lazy lookup is repeated in nextoneis_Last and one OnOk branch.
        if (PlayerData.instance.tutorialDB == null)
        {
            PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
        }

        // Yields null when the type and index pair has no entry. Rebuild treats that as the end of
        // the sequence and deactivates the overlay.
        currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(type, Tutorial_Idx);

        Rebuild();

        // Logs the requested type and index on every call, whether or not a step was found.
        Debug.LogWarning(string.Concat("Tutorial = type : ", type.ToString(), " Index : ", Tutorial_Idx.ToString()));
    }

    /// <summary>
    /// Marks a UI object as just unlocked. It restarts the fade timer and attaches one fresh copy
    /// of UnlockEffectObj under it. Calling it again before the fade ends restarts the three-second
    /// fade on the new object, and the earlier object keeps whatever alpha it had reached.
    /// </summary>
    public void SetUnlockObj(GameObject _Obj)
    {
        currentUnlockObj = _Obj;

        // Setting the countdown to the full duration makes Update begin the fade from alpha 0 on
        // the next frame.
        deltatime_currentUnlockObj_bEffect = time_currentUnlockObj_bEffect;
        var effectObj = UnlockEffectObj;

        if (effectObj != null)
        {
            // NGUITools.AddChild instantiates the prefab under _Obj. The local position is then
            // zeroed so the effect sits on the unlocked object's origin.
            currentUnlockEffectObj = NGUITools.AddChild(_Obj, effectObj);
            currentUnlockEffectObj.transform.localPosition = new Vector3(0, 0, 0);
        }
    }

    /// <summary>
    /// Per-frame fade-in of currentUnlockObj. It runs only while the countdown is positive and
    /// stops by itself once the countdown reaches 0.
    /// </summary>
    public void Update()
    {
        if (deltatime_currentUnlockObj_bEffect > 0)
        {
            deltatime_currentUnlockObj_bEffect -= Time.deltaTime;

            // The clamp makes the last running frame compute (3 - 0) / 3 = 1, so the object always
            // ends fully opaque and never overshoots.
            if (deltatime_currentUnlockObj_bEffect < 0)
                deltatime_currentUnlockObj_bEffect = 0f;

            if (currentUnlockObj != null)
            {
                // A UIPanel on the object controls the alpha of everything under it. Without one,
                // the alpha is pushed to each UIWidget found on the object and its active
                // children.
                if (currentUnlockObj.GetComponent<UIPanel>() != null)
                {
                    // Example with the 3-second duration: 1.2 seconds after SetUnlockObj the
                    // countdown is 1.8, so alpha = (3 - 1.8) / 3 = 0.4.
                    currentUnlockObj.GetComponent<UIPanel>().alpha = (time_currentUnlockObj_bEffect - deltatime_currentUnlockObj_bEffect) / time_currentUnlockObj_bEffect;
                }
                else
                {
                    var buttons = new System.Collections.Generic.List<UIWidget>(currentUnlockObj.GetComponentsInChildren<UIWidget>());
                    foreach (var wi in buttons)
                    {
                        wi.alpha = (time_currentUnlockObj_bEffect - deltatime_currentUnlockObj_bEffect) / time_currentUnlockObj_bEffect;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies currentTutorialData to the overlay. With no step, it clears tutorial mode,
    /// deactivates this whole GameObject and stops any voice. With a step, it plays or stops the
    /// step's voice and activates exactly one of the empty, left or right layouts, then configures
    /// that layout's buttons, circle, art and message texts from the step's flags.
    /// </summary>
    public void Rebuild()
    {
        if (currentTutorialData == null)
        {
            PlayerData.instance.tutorialmode = false;
            // This deactivates the manager object itself, not just the layouts. Code that shows a
            // later step after this has run must reactivate it, as the Main2_3 step-4 branch of
            // OnOk does.
            gameObject.SetActiveRecursively(false);
            if (SoundManager.instance != null)
            {
                SoundManager.instance.StopVoice();
            }
        }
        else
        {
            PlayerData.instance.tutorialmode = true;
            // A voice clip is played only for steps flagged isVoice. Any other step stops the
            // voice, so a previous step's voice never carries over.
            if (currentTutorialData.isVoice)
            {
                if (SoundManager.instance != null)
                {
                    SoundManager.instance.PlayVoiceProcess(currentTutorialData.voicetype, currentTutorialData.voiceindex);
                }
            }
            else
            {
                if (SoundManager.instance != null)
                {
                    SoundManager.instance.StopVoice();
                }
            }

            // The empty layout has no art or message, only the confirm button, the free-standing
            // button and the highlight circle.
            if (currentTutorialData.empty == true)
            {
                emptyObj.SetActiveRecursively(true);
                leftObj.SetActiveRecursively(false);
                rightObj.SetActiveRecursively(false);

                // Looked up by name under the empty layout each time, which overwrites whatever
                // these fields held from a previous layout.
                OKbutton1 = Utilities.Find(emptyObj.transform, "OkButton1").gameObject;
                OKbutton2 = Utilities.Find(emptyObj.transform, "OkButton2").gameObject;
                EffectCircle = Utilities.Find(emptyObj.transform, "effect_circle").gameObject;

                // With a confirm button, OKbutton2 is hidden and the circle optionally marks the
                // target. Without one, OKbutton2 itself is placed on the target, so the player has
                // to press it there.
                if (currentTutorialData.bConfirmButton == true)
                {
                    OKbutton1.SetActiveRecursively(true);
                    OKbutton2.SetActiveRecursively(false);

                    if (currentTutorialData.effect_circle == true)
                    {
                        // targetObj_ismain selects anchor placement, using screen-relative
                        // TargetPos. Otherwise the element follows TargetObject's world position,
                        // so TargetObject must be set on such steps.
                        if (currentTutorialData.targetObj_ismain == true)
                        {
                            EffectCircle.GetComponent<UIAnchor>().enabled = true;

                            // sort_topleft wins when both corner flags are set. If neither is set,
                            // the anchor falls back to Center. In every case relativeOffset takes
                            // TargetPos's x and y.
                            if (currentTutorialData.sort_topleft == true)
                            {
                                EffectCircle.GetComponent<UIAnchor>().side = UIAnchor.Side.TopLeft;
                                EffectCircle.GetComponent<UIAnchor>().relativeOffset = new Vector2(currentTutorialData.TargetPos.x, currentTutorialData.TargetPos.y);
                            }
                            else if (currentTutorialData.sort_topright == true)
                            {
                                EffectCircle.GetComponent<UIAnchor>().side = UIAnchor.Side.TopRight;
                                EffectCircle.GetComponent<UIAnchor>().relativeOffset = new Vector2(currentTutorialData.TargetPos.x, currentTutorialData.TargetPos.y);
                            }
                            else
                            {
                                EffectCircle.GetComponent<UIAnchor>().side = UIAnchor.Side.Center;
                                EffectCircle.GetComponent<UIAnchor>().relativeOffset = new Vector2(currentTutorialData.TargetPos.x, currentTutorialData.TargetPos.y);
                            }
                        }
                        else
                        {
                            // The anchor is disabled first so it does not overwrite the copied
                            // position. Only x and y are taken from the target, and the circle
                            // keeps its own z depth.
                            EffectCircle.GetComponent<UIAnchor>().enabled = false;
                            EffectCircle.transform.position = new Vector3(
                                currentTutorialData.TargetObject.transform.position.x,
                                currentTutorialData.TargetObject.transform.position.y,
                                EffectCircle.transform.position.z
                            );
                        }
                        // Activated only after positioning, so the circle appears at its final
                        // spot.
                        EffectCircle.SetActiveRecursively(true);
                    }
                    else
                    {
                        EffectCircle.SetActiveRecursively(false);
                    }

                }
                else
                {
                    // Same placement rule as for the circle, applied to OKbutton2 because on this
                    // kind of step the button itself marks the target.
                    if (currentTutorialData.targetObj_ismain == true)
                    {
                        OKbutton2.GetComponent<UIAnchor>().enabled = true;

                        if (currentTutorialData.sort_topleft == true)
                        {
                            OKbutton2.GetComponent<UIAnchor>().side = UIAnchor.Side.TopLeft;
                            OKbutton2.GetComponent<UIAnchor>().relativeOffset = new Vector2(currentTutorialData.TargetPos.x, currentTutorialData.TargetPos.y);
                        }
                        else if (currentTutorialData.sort_topright == true)
                        {
                            OKbutton2.GetComponent<UIAnchor>().side = UIAnchor.Side.TopRight;
                            OKbutton2.GetComponent<UIAnchor>().relativeOffset = new Vector2(currentTutorialData.TargetPos.x, currentTutorialData.TargetPos.y);
                        }
                        else
                        {
                            OKbutton2.GetComponent<UIAnchor>().side = UIAnchor.Side.Center;
                            OKbutton2.GetComponent<UIAnchor>().relativeOffset = new Vector2(currentTutorialData.TargetPos.x, currentTutorialData.TargetPos.y);
                        }
                    }
                    else
                    {
                        // The anchor is turned off before the world position is copied. Otherwise
                        // the anchor would move the button away from the target.
                        OKbutton2.GetComponent<UIAnchor>().enabled = false;
                        OKbutton2.transform.position = new Vector3(
                            currentTutorialData.TargetObject.transform.position.x,
                            currentTutorialData.TargetObject.transform.position.y,
                            OKbutton2.transform.position.z
                        );
                    }

                    // Only the positioned OKbutton2 stays visible, and the circle is hidden on
                    // button-only steps.
                    OKbutton1.SetActiveRecursively(false);
                    OKbutton2.SetActiveRecursively(true);
                    EffectCircle.SetActiveRecursively(false);
                }
            }
            else
            {
                // Art-and-dialogue steps: bleft picks the left layout, otherwise the right one is
                // used. The two branches perform identical lookups on their own layout root.
                emptyObj.SetActiveRecursively(false);
                if (currentTutorialData.bleft == true)
                {
                    leftObj.SetActiveRecursively(true);
                    rightObj.SetActiveRecursively(false);

                    illust = Utilities.FindComponent<UISprite>(leftObj.transform, "illust");
                    // Each illustration slot is faded through alpha rather than deactivated. A
                    // hidden slot keeps its last sprite name, and only a visible slot receives the
                    // step's sprite.
                    if (currentTutorialData.isillust == true)
                    {
                        illust.alpha = 1;
                        illust.spriteName = currentTutorialData.illustname;
                    }
                    else
                    {
                        illust.alpha = 0;
                    }

                    illust2 = Utilities.FindComponent<UISprite>(leftObj.transform, "illust2");
                    if (currentTutorialData.isillust2 == true)
                    {
                        illust2.alpha = 1;
                        illust2.spriteName = currentTutorialData.illust2name;
                    }
                    else
                    {
                        illust2.alpha = 0;
                    }

                    illust3 = Utilities.FindComponent<UISprite>(leftObj.transform, "illust3");
                    if (currentTutorialData.isillust3 == true)
                    {
                        illust3.alpha = 1;
                        illust3.spriteName = currentTutorialData.illust3name;
                    }
                    else
                    {
                        illust3.alpha = 0;
                    }

                    Img_illust = Utilities.FindComponent<UISprite>(leftObj.transform, "image");
                    Img_illustback = Utilities.FindComponent<UISprite>(leftObj.transform, "image_back");

                    // The image and its backing are shown or hidden together. The atlas is
                    // assigned before the sprite name so that the name resolves in the step's
                    // atlas.
                    if (currentTutorialData.isimage == true)
                    {
                        Img_illust.alpha = 1;
                        Img_illust.atlas = currentTutorialData.imageAtlas;
                        Img_illust.spriteName = currentTutorialData.imageSpritename;
                        Img_illustback.alpha = 1;
                    }
                    else
                    {
                        Img_illust.alpha = 0;
                        Img_illustback.alpha = 0;
                    }

                    BG_Renderer = Utilities.FindComponent<Renderer>(leftObj.transform, "BG");
                    // The background is toggled through the renderer's enabled flag, and the
                    // step's material is applied only when isbg is set.
                    if (currentTutorialData.isbg == true)
                    {
                        BG_Renderer.enabled = true;
                        BG_Renderer.material = currentTutorialData.BG_material;
                    }
                    else
                    {
                        BG_Renderer.enabled = false;
                    }

                    // Button and circle references are re-fetched from the left layout so the
                    // confirm logic below acts on this layout's children, not those of the empty
                    // or right layout.
                    OKbutton1 = Utilities.Find(leftObj.transform, "OkButton1").gameObject;
                    OKbutton2 = Utilities.Find(leftObj.transform, "OkButton2").gameObject;
                    EffectCircle = Utilities.Find(leftObj.transform, "effect_circle").gameObject;

                    // Same confirm, circle and placement rules as in the empty layout, applied to
                    // the left layout's buttons.
                    if (currentTutorialData.bConfirmButton == true)
                    {
                        OKbutton1.SetActiveRecursively(true);
                        OKbutton2.SetActiveRecursively(false);

                        if (currentTutorialData.effect_circle == true)
                        {
                            if (currentTutorialData.targetObj_ismain == true)
                            {
                                EffectCircle.GetComponent<UIAnchor>().enabled = true;

                                if (currentTutorialData.sort_topleft == true)
                                {
                                    EffectCircle.GetComponent<UIAnchor>().side = UIAnchor.Side.TopLeft;
                                    EffectCircle.GetComponent<UIAnchor>().relativeOffset = new Vector2(currentTutorialData.TargetPos.x, currentTutorialData.TargetPos.y);
                                }
                                else if (currentTutorialData.sort_topright == true)
                                {
                                    EffectCircle.GetComponent<UIAnchor>().side = UIAnchor.Side.TopRight;
                                    EffectCircle.GetComponent<UIAnchor>().relativeOffset = new Vector2(currentTutorialData.TargetPos.x, currentTutorialData.TargetPos.y);
                                }
                                else
                                {
                                    EffectCircle.GetComponent<UIAnchor>().side = UIAnchor.Side.Center;
                                    EffectCircle.GetComponent<UIAnchor>().relativeOffset = new Vector2(currentTutorialData.TargetPos.x, currentTutorialData.TargetPos.y);
                                }
                            }
                            else
                            {
                                EffectCircle.GetComponent<UIAnchor>().enabled = false;
                                EffectCircle.transform.position = new Vector3(
                                    currentTutorialData.TargetObject.transform.position.x,
                                    currentTutorialData.TargetObject.transform.position.y,
                                    EffectCircle.transform.position.z
                                );
                            }
                            EffectCircle.SetActiveRecursively(true);
                        }
                        else
                        {
                            EffectCircle.SetActiveRecursively(false);
                        }

                    }
                    else
                    {
                        if (currentTutorialData.targetObj_ismain == true)
                        {
                            OKbutton2.GetComponent<UIAnchor>().enabled = true;

                            if (currentTutorialData.sort_topleft == true)
                            {
                                OKbutton2.GetComponent<UIAnchor>().side = UIAnchor.Side.TopLeft;
                                OKbutton2.GetComponent<UIAnchor>().relativeOffset = new Vector2(currentTutorialData.TargetPos.x, currentTutorialData.TargetPos.y);
                            }
                            else if (currentTutorialData.sort_topright == true)
                            {
                                OKbutton2.GetComponent<UIAnchor>().side = UIAnchor.Side.TopRight;
                                OKbutton2.GetComponent<UIAnchor>().relativeOffset = new Vector2(currentTutorialData.TargetPos.x, currentTutorialData.TargetPos.y);
                            }
                            else
                            {
                                OKbutton2.GetComponent<UIAnchor>().side = UIAnchor.Side.Center;
                                OKbutton2.GetComponent<UIAnchor>().relativeOffset = new Vector2(currentTutorialData.TargetPos.x, currentTutorialData.TargetPos.y);
                            }
                        }
                        else
                        {
                            OKbutton2.GetComponent<UIAnchor>().enabled = false;
                            OKbutton2.transform.position = new Vector3(
                                currentTutorialData.TargetObject.transform.position.x,
                                currentTutorialData.TargetObject.transform.position.y,
                                OKbutton2.transform.position.z
                            );
                        }

                        OKbutton1.SetActiveRecursively(false);
                        OKbutton2.SetActiveRecursively(true);
                        EffectCircle.SetActiveRecursively(false);
                    }

                    // Upper position: name_key and message_key are localized into name1 and
                    // message1. The lower base, name and message widgets are faded to alpha 0 with
                    // their text left unchanged.
                    if (currentTutorialData.messagePosUP == true)
                    {
                        messageBG1 = Utilities.FindComponent<UISprite>(leftObj.transform, "base1");
                        messageBG1.alpha = 1;
                        name1 = Utilities.FindComponent<UILabel>(leftObj.transform, "name1");
                        name1.alpha = 1;
                        name1.text = Localization.instance.Get(currentTutorialData.name_key);
                        message1 = Utilities.FindComponent<UILabel>(leftObj.transform, "message1");
                        message1.alpha = 1;
                        message1.text = Localization.instance.Get(currentTutorialData.message_key);
                        messageBG = Utilities.FindComponent<UISprite>(leftObj.transform, "base");
                        messageBG.alpha = 0;
                        _Name = Utilities.FindComponent<UILabel>(leftObj.transform, "name");
                        _Name.alpha = 0;
                        message = Utilities.FindComponent<UILabel>(leftObj.transform, "message");
                        message.alpha = 0;
                    }
                    else
                    {
                        // Lower position: the inverse of the branch above. The upper widgets are
                        // faded out and the lower ones receive the localized name and message.
                        messageBG1 = Utilities.FindComponent<UISprite>(leftObj.transform, "base1");
                        messageBG1.alpha = 0;
                        name1 = Utilities.FindComponent<UILabel>(leftObj.transform, "name1");
                        name1.alpha = 0;
                        message1 = Utilities.FindComponent<UILabel>(leftObj.transform, "message1");
                        message1.alpha = 0;
                        messageBG = Utilities.FindComponent<UISprite>(leftObj.transform, "base");
                        messageBG.alpha = 1;
                        _Name = Utilities.FindComponent<UILabel>(leftObj.transform, "name");
                        _Name.alpha = 1;
                        _Name.text = Localization.instance.Get(currentTutorialData.name_key);
                        message = Utilities.FindComponent<UILabel>(leftObj.transform, "message");
                        message.alpha = 1;
                        message.text = Localization.instance.Get(currentTutorialData.message_key);
                    }
                }
                else
                {
                    // Right-side mirror of the left branch. The left layout is deactivated first,
                    // and every lookup below targets rightObj so the right layout's widgets are
                    // the ones configured.
                    leftObj.SetActiveRecursively(false);
                    rightObj.SetActiveRecursively(true);

                    illust = Utilities.FindComponent<UISprite>(rightObj.transform, "illust");
                    if (currentTutorialData.isillust == true)
                    {
                        illust.alpha = 1;
                        illust.spriteName = currentTutorialData.illustname;
                    }
                    else
                    {
                        illust.alpha = 0;
                    }

                    illust2 = Utilities.FindComponent<UISprite>(rightObj.transform, "illust2");
                    if (currentTutorialData.isillust2 == true)
                    {
                        illust2.alpha = 1;
                        illust2.spriteName = currentTutorialData.illust2name;
                    }
                    else
                    {
                        illust2.alpha = 0;
                    }

                    illust3 = Utilities.FindComponent<UISprite>(rightObj.transform, "illust3");
                    if (currentTutorialData.isillust3 == true)
                    {
                        illust3.alpha = 1;
                        illust3.spriteName = currentTutorialData.illust3name;
                    }
                    else
                    {
                        illust3.alpha = 0;
                    }

                    Img_illust = Utilities.FindComponent<UISprite>(rightObj.transform, "image");
                    Img_illustback = Utilities.FindComponent<UISprite>(rightObj.transform, "image_back");

                    if (currentTutorialData.isimage == true)
                    {
                        Img_illust.alpha = 1;
                        Img_illust.atlas = currentTutorialData.imageAtlas;
                        Img_illust.spriteName = currentTutorialData.imageSpritename;
                        Img_illustback.alpha = 1;
                    }
                    else
                    {
                        Img_illust.alpha = 0;
                        Img_illustback.alpha = 0;
                    }

                    BG_Renderer = Utilities.FindComponent<Renderer>(rightObj.transform, "BG");
                    if (currentTutorialData.isbg == true)
                    {
                        BG_Renderer.enabled = true;
                        BG_Renderer.material = currentTutorialData.BG_material;
                    }
                    else
                    {
                        BG_Renderer.enabled = false;
                    }

                    OKbutton1 = Utilities.Find(rightObj.transform, "OkButton1").gameObject;
                    OKbutton2 = Utilities.Find(rightObj.transform, "OkButton2").gameObject;
                    EffectCircle = Utilities.Find(rightObj.transform, "effect_circle").gameObject;

                    // Confirm-button handling for the right layout, with the same placement rules
                    // as the other two layouts.
                    if (currentTutorialData.bConfirmButton == true)
                    {
                        OKbutton1.SetActiveRecursively(true);
                        OKbutton2.SetActiveRecursively(false);

                        if (currentTutorialData.effect_circle == true)
                        {
                            if (currentTutorialData.targetObj_ismain == true)
                            {
                                EffectCircle.GetComponent<UIAnchor>().enabled = true;

                                if (currentTutorialData.sort_topleft == true)
                                {
                                    EffectCircle.GetComponent<UIAnchor>().side = UIAnchor.Side.TopLeft;
                                    EffectCircle.GetComponent<UIAnchor>().relativeOffset = new Vector2(currentTutorialData.TargetPos.x, currentTutorialData.TargetPos.y);
                                }
                                else if (currentTutorialData.sort_topright == true)
                                {
                                    EffectCircle.GetComponent<UIAnchor>().side = UIAnchor.Side.TopRight;
                                    EffectCircle.GetComponent<UIAnchor>().relativeOffset = new Vector2(currentTutorialData.TargetPos.x, currentTutorialData.TargetPos.y);
                                }
                                else
                                {
                                    EffectCircle.GetComponent<UIAnchor>().side = UIAnchor.Side.Center;
                                    EffectCircle.GetComponent<UIAnchor>().relativeOffset = new Vector2(currentTutorialData.TargetPos.x, currentTutorialData.TargetPos.y);
                                }
                            }
                            else
                            {
                                EffectCircle.GetComponent<UIAnchor>().enabled = false;
                                EffectCircle.transform.position = new Vector3(
                                    currentTutorialData.TargetObject.transform.position.x,
                                    currentTutorialData.TargetObject.transform.position.y,
                                    EffectCircle.transform.position.z
                                );
                            }
                            EffectCircle.SetActiveRecursively(true);
                        }
                        else
                        {
                            EffectCircle.SetActiveRecursively(false);
                        }

                    }
                    else
                    {
                        if (currentTutorialData.targetObj_ismain == true)
                        {
                            OKbutton2.GetComponent<UIAnchor>().enabled = true;

                            if (currentTutorialData.sort_topleft == true)
                            {
                                OKbutton2.GetComponent<UIAnchor>().side = UIAnchor.Side.TopLeft;
                                OKbutton2.GetComponent<UIAnchor>().relativeOffset = new Vector2(currentTutorialData.TargetPos.x, currentTutorialData.TargetPos.y);
                            }
                            else if (currentTutorialData.sort_topright == true)
                            {
                                OKbutton2.GetComponent<UIAnchor>().side = UIAnchor.Side.TopRight;
                                OKbutton2.GetComponent<UIAnchor>().relativeOffset = new Vector2(currentTutorialData.TargetPos.x, currentTutorialData.TargetPos.y);
                            }
                            else
                            {
                                OKbutton2.GetComponent<UIAnchor>().side = UIAnchor.Side.Center;
                                OKbutton2.GetComponent<UIAnchor>().relativeOffset = new Vector2(currentTutorialData.TargetPos.x, currentTutorialData.TargetPos.y);
                            }
                        }
                        else
                        {
                            OKbutton2.GetComponent<UIAnchor>().enabled = false;
                            OKbutton2.transform.position = new Vector3(
                                currentTutorialData.TargetObject.transform.position.x,
                                currentTutorialData.TargetObject.transform.position.y,
                                OKbutton2.transform.position.z
                            );
                        }

                        OKbutton1.SetActiveRecursively(false);
                        OKbutton2.SetActiveRecursively(true);
                        EffectCircle.SetActiveRecursively(false);
                    }

                    // Message placement for the right layout. Only the visible set gets new
                    // localized text, so switching messagePosUP between steps can leave stale text
                    // in the hidden set at alpha 0.
                    if (currentTutorialData.messagePosUP == true)
                    {
                        messageBG1 = Utilities.FindComponent<UISprite>(rightObj.transform, "base1");
                        messageBG1.alpha = 1;
                        name1 = Utilities.FindComponent<UILabel>(rightObj.transform, "name1");
                        name1.alpha = 1;
                        name1.text = Localization.instance.Get(currentTutorialData.name_key);
                        message1 = Utilities.FindComponent<UILabel>(rightObj.transform, "message1");
                        message1.alpha = 1;
                        message1.text = Localization.instance.Get(currentTutorialData.message_key);
                        messageBG = Utilities.FindComponent<UISprite>(rightObj.transform, "base");
                        messageBG.alpha = 0;
                        _Name = Utilities.FindComponent<UILabel>(rightObj.transform, "name");
                        _Name.alpha = 0;
                        message = Utilities.FindComponent<UILabel>(rightObj.transform, "message");
                        message.alpha = 0;
                    }
                    else
                    {
                        messageBG1 = Utilities.FindComponent<UISprite>(rightObj.transform, "base1");
                        messageBG1.alpha = 0;
                        name1 = Utilities.FindComponent<UILabel>(rightObj.transform, "name1");
                        name1.alpha = 0;
                        message1 = Utilities.FindComponent<UILabel>(rightObj.transform, "message1");
                        message1.alpha = 0;
                        messageBG = Utilities.FindComponent<UISprite>(rightObj.transform, "base");
                        messageBG.alpha = 1;
                        _Name = Utilities.FindComponent<UILabel>(rightObj.transform, "name");
                        _Name.alpha = 1;
                        _Name.text = Localization.instance.Get(currentTutorialData.name_key);
                        message = Utilities.FindComponent<UILabel>(rightObj.transform, "message");
                        message.alpha = 1;
                        message.text = Localization.instance.Get(currentTutorialData.message_key);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Deactivates the three layouts only. The manager object, currentTutorialData and tutorial
    /// mode are left untouched, so a later Rebuild can bring the same step back.
    /// </summary>
    public void OnHide()
    {
        emptyObj.SetActiveRecursively(false);
        leftObj.SetActiveRecursively(false);
        rightObj.SetActiveRecursively(false);
    }

    /// <summary>
    /// Confirm handler for the current step. It plays the next-step sound, stops the voice and
    /// advances the counter for the current type. It then matches the new counter against a chain
    /// of type and index pairs, each branch running its side effects and loading the following
    /// step. If no pair matches, the final else branch simply shows the next index. Progress is
    /// saved at the end when the branch's check reported a missing step.
    /// </summary>
    public void OnOk()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.PlaySEAudioProcess(Next_Sound);
            SoundManager.instance.StopVoice();
        }

        if (currentTutorialData != null)
        {
            // Every branch below tests the counter after this increment. For example, confirming
            // step 7 of Main1_1 raises the counter from 7 to 8, so the Main1_1 == 8 branch handles
            // that press.
            PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] = PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] + 1;
        }

        #region Explor UI2 Param
        // Both managers are fetched from the InGame Root scene on every press, before any branch
        // runs, so even branches that use neither depend on them being found.
        var curScene = Singleton<SceneManager>.Instance.GetScene("InGame Root");

        var stagemanager = curScene.transform.Find("00 - Table/StageManager").GetComponent<StageManager>();
        if (stagemanager == null)
        {
            // Returning here leaves the counter already incremented while no next step is loaded
            // and nothing is saved.
            Debug.LogError("Not Found Nod : InGame Root/00 - Table/StageManager");
            return;
        }

        var dungeonManager = curScene.transform.Find("00 - Table/DungeonManager").GetComponent<DungeonManager>();
        if (dungeonManager == null)
        {
            Debug.LogError("Not Found Nod : InGame Root/00 - Table/DungeonManager");
            return;
        }
        #endregion

        // ------------------------------------------
        // 일반 스테이지
        // ------------------------------------------
        if (currentTutorialData.type == TutorialType.Main1_1 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 8)
        {
            // Worked path: the counter is 8 after the increment. The branch adds the Quest_1_1
            // notice, saves notices, writes 8 back and calls OnOk again. The nested call raises
            // the counter to 9, enters the step-9 branch and loads step 9. The outer call then
            // overwrites the shared save flag with its own check for step 8.
            NoticeListManager.instance.noticLists.AddBaseNotice(BaseNoticeID.Quest_1_1);
            PlayerData.instance.LeftTutorialNotice_Save();

            PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] = 8;
            OnOk();
            bCallTutorialSave = nextoneis_Last(TutorialType.Main1_1, 8);
        }
        else if (currentTutorialData.type == TutorialType.Main1_1 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 9)
        {
            // The sub-UI root is cached on PlayerData and looked up by name only when still null.
            // The same pattern precedes every TutorialReward lookup in this method.
            if (PlayerData.instance.SubUI == null)
            {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            // The reward window is found under a fixed child name and activated before its reward
            // method is called, so the call acts on a visible object.
            var _Tu = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            _Tu.gameObject.SetActiveRecursively(true);

            _Tu.OnQuest_1_1_Reward();

            Set(currentTutorialData.type, PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type]);
            bCallTutorialSave = nextoneis_Last(TutorialType.Main1_1, 9);
        }
        else if (currentTutorialData.type == TutorialType.Main1_1 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 10)
        {
            // Resets the current stage index and the stage manager's current stage, then clears
            // firstzoomin before Set_CurrentStageZoom.
            PlayerData.instance.currentStageidx = 0;
            stagemanager.currentStageID = StageID.None;

            PlayerData.instance.firstzoomin = false;
            stagemanager.Set_CurrentStageZoom();

            Set(currentTutorialData.type, PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type]);
            bCallTutorialSave = nextoneis_Last(TutorialType.Main1_1, 10);
        }
        else if (currentTutorialData.type == TutorialType.Main1_2 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 1)
        {
            if (PlayerData.instance.SubUI == null)
            {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            var _Tu = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            _Tu.gameObject.SetActiveRecursively(true);

            _Tu.OnQuest_1_1_Reward_Done();

            // Grants 7 cash locally, then persists the change either through the network call with
            // its source tag or through the local cash save, depending on
            // GameMain.instance.bNetworkPlayerData. The cash display is then rebuilt to show the
            // new total.
            PlayerData.instance.cash += 7;
            if (GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_Cash_NET(ERubySource.RS_TAX_PLUS, 7);
            }
            else
            {
                PlayerData.instance.Cash_Save();
            }
            CashManager.instance.Rebuild();

            Set(currentTutorialData.type, PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type]);
            bCallTutorialSave = nextoneis_Last(TutorialType.Main1_2, 1);
        }
        else if (currentTutorialData.type == TutorialType.Main1_2 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 5)
        {
            // Counter slot 2 is zeroed before the sequence switches to Main1_3 step 0 further
            // down.
            PlayerData.instance.tutorial_doneIdx[2] = 0;

            // Party slot 1 is enabled and saved through the network or local path, chosen by the
            // same flag used for every save in this method.
            PlayerData.instance.PartyslotCanUse[1] = true;
            if (GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_PartySlot_NET();
            }
            else
            {
                PlayerData.instance.Save_PartySlot();
            }

            var sc = Singleton<SceneManager>.Instance.GetScene<SceneInGame>().GetUIMenu();

            // The second party slot's state icon is reached by a fixed path under the menu root.
            // It is rebuilt and then becomes the fade-in unlock target.
            var Part_Button1 = m_kMainUI.transform.Find ("bottom/List/01 - Knightage/00 - PartySlot/Sub1Slot/01 - Stateicon").GetComponent<PartyStateSlot>();
            Part_Button1.Rebuild();
            instance.SetUnlockObj(Part_Button1.gameObject);
            RewardWindow.instance.Set(RewardType.UnlockParty2, Localization.instance.Get("tutorial_UnlockParty2"));

            Set(TutorialType.Main1_3, 0);
            bCallTutorialSave = nextoneis_Last(TutorialType.Main1_2, 5);
        }
        else if (currentTutorialData.type == TutorialType.Main1_3 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 2)
        {
            // Zeroes counter slot 15, then jumps to Event_13 step 0. The save check still refers
            // to Main1_3 step 2.
            PlayerData.instance.tutorial_doneIdx[15] = 0;
            Set(TutorialType.Event_13, 0);
            bCallTutorialSave = nextoneis_Last(TutorialType.Main1_3, 2);
        }


        //---------- Event 1 ------------
        else if (currentTutorialData.type == TutorialType.Event_1 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 1)
        {
            // Marks the tax feature done, resets the tax collection timer and shows its unlock
            // reward. The top bar's daytimer object becomes the fading unlock target.
            PlayerData.instance.TaxTutorialDone = true;
            TaxCollectManager.instance.ReSet_CollectTax_CollectTaxTime();
            RewardWindow.instance.Set(RewardType.UnlockTax, Localization.instance.Get("tutorial_UnlockTax"));
            
            var bottom = Utilities.Find(m_kMainUI.transform, "top_Manager");
            var item = Utilities.Find(bottom, "daytimer");

            instance.SetUnlockObj(item.gameObject);
            // The nested OnOk raises the Event_1 counter from 1 to 2. No Event_1 step-2 branch
            // exists, so it falls to the final else branch, which loads step 2.
            OnOk();
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_1, 1);
        }
        else if (currentTutorialData.type == TutorialType.Event_1 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 5)
        {
            // At step 5 Event_1 only loads the step again. Nothing computes a save check here, so
            // the shared flag keeps whatever value it already held.
            Set(currentTutorialData.type, PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type]);
        }


        //---------- Event 2 ------------
        else if (currentTutorialData.type == TutorialType.Event_2 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 1)
        {
            // Unlocks the search feature: the Search notice is added to the main notice list, and
            // the first object in that list fades in as the unlock target.
            PlayerData.instance.TeamMateTutorialDone = true;
            NoticeListManagerMain.instance.noticLists.AddBaseNotice(BaseNoticeID.Search);

            SetUnlockObj(NoticeListManagerMain.instance.ObjList[0]);

            RewardWindow.instance.Set(RewardType.UnlockSearchUnit, Localization.instance.Get("tutorial_UnlockSearchUnit"));
            Set(currentTutorialData.type, PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type]);

            bCallTutorialSave = nextoneis_Last(TutorialType.Event_2, 1);
        }
        else if (currentTutorialData.type == TutorialType.Event_2 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 8)
        {
            // Moves the campaign to stage index 2, clears the tax flags and saves campaign data.
            // Step 8 is loaded, and a nested OnOk then raises the counter to 9, which loads step 9
            // through the final else branch.
            PlayerData.instance.currentStageidx = 2;
            KeyManager.instance.Check_Max();
            PlayerData.instance.TaxCheck = false;
            PlayerData.instance.CollectTaxCheck = false;

            if (GameMain.instance.bNetworkPlayerData == false)
            {
                PlayerData.instance.SaveCampaignData();
            }
            else
            {
                PlayerData.instance.Save_CampaignData_NET();
            }

            Set(currentTutorialData.type, PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type]);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_2, 8);
            // This nested call runs after the save check was assigned, so its own check and reset
            // of the shared flag decide whether anything is saved.
            OnOk();
        }
        else if (currentTutorialData.type == TutorialType.Event_2 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 10)
        {
            // Zeroes counter slot 110 and jumps to Event_90 step 0. The save check refers to the
            // Event_2 step just finished.
            PlayerData.instance.tutorial_doneIdx[110] = 0;
            Set(TutorialType.Event_90, 0);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_2, 10);
        }

        //---------- Event 90 ------------
        else if (currentTutorialData.type == TutorialType.Event_90 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 14)
        {
            // Event_90 step 14 has no side effect. It only loads step 14 and checks that same step
            // for the save.
            Set(currentTutorialData.type, PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type]);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_90, 14);
        }
        else if (currentTutorialData.type == TutorialType.Event_90 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 16)
        {
            // Moves to stage index 2 and saves campaign data. It then marks the teammate feature
            // done, clears the zoom and animation flags, and rebuilds the stage map before loading
            // step 16.
            PlayerData.instance.currentStageidx = 2;
            KeyManager.instance.Check_Max();
            PlayerData.instance.TaxCheck = false;
            PlayerData.instance.CollectTaxCheck = false;

            if (GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_CampaignData_NET();
            }
            else
            {
                PlayerData.instance.SaveCampaignData();
            }

            PlayerData.instance.TeamMateTutorialDone = true;

            PlayerData.instance.firstzoomin = false;
            PlayerData.instance.firstanimation = false;
            stagemanager.Rebuild();

            if (PlayerData.instance.tutorialDB == null)
            {
                PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
            }

            Set(currentTutorialData.type, PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type]);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_90, 16);
        }

        //---------- Event 4 ------------
        else if (currentTutorialData.type == TutorialType.Event_4 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 1)
        {
            // Moves to stage index 4, saves campaign data and rebuilds the stage map, then unlocks
            // the store. The store button is shown and becomes the fade-in target, and the unlock
            // reward is displayed.
            PlayerData.instance.currentStageidx = 4;
            KeyManager.instance.Check_Max();
            PlayerData.instance.TaxCheck = false;
            PlayerData.instance.CollectTaxCheck = false;

            if (GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_CampaignData_NET();
            }
            else
            {
                PlayerData.instance.SaveCampaignData();
            }

            PlayerData.instance.firstzoomin = false;
            PlayerData.instance.firstanimation = false;
            stagemanager.Rebuild();
            PlayerData.instance.StoreTutorialDone = true;

            var main = m_kMainUI.GetComponent<Main>();
            if (PlayerData.instance.StoreTutorialDone == true)
            {
                main.Store_Button.OnShow();
            }

            SetUnlockObj(main.Store_Button.gameObject);
            RewardWindow.instance.Set(RewardType.UnlockStore, Localization.instance.Get("tutorial_UnlockStore"));
            Set(currentTutorialData.type, PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type]);

            bCallTutorialSave = nextoneis_Last(TutorialType.Event_4, 1);
        }


        //---------- Event 6 ------------
        else if (currentTutorialData.type == TutorialType.Event_6 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 2)
        {
            // Completes the league unlock. The Event_6 notice is added and saved, and the reward
            // window runs its Event_6 reward. Step 2 is then loaded, while the save check looks at
            // step 4.
            PlayerData.instance.LeagueTutorialDone = true;
            NoticeListManager.instance.noticLists.AddBaseNotice(BaseNoticeID.Event_6);
            PlayerData.instance.LeftTutorialNotice_Save();

            if (PlayerData.instance.SubUI == null)
            {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            var _Tu = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            _Tu.gameObject.SetActiveRecursively(true);

            _Tu.OnEvent_6_Reward();

            Set(currentTutorialData.type, 2);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_6, 4);
        }
        else if (currentTutorialData.type == TutorialType.Event_6 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 3)
        {
            // Moves the campaign to stage index 5, saves it and rebuilds the stage map before
            // loading step 3.
            PlayerData.instance.currentStageidx = 5;
            KeyManager.instance.Check_Max();
            PlayerData.instance.TaxCheck = false;
            PlayerData.instance.CollectTaxCheck = false;

            if (GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_CampaignData_NET();
            }
            else
            {
                PlayerData.instance.SaveCampaignData();
            }

            PlayerData.instance.firstzoomin = false;
            PlayerData.instance.firstanimation = false;
            stagemanager.Rebuild();

            Set(currentTutorialData.type, PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type]);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_6, 3);
        }


        //---------- Event 7 ------------
        else if (currentTutorialData.type == TutorialType.Event_7 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 2)
        {
            // Branches on gold. With more than 2000, counter slot 10 is zeroed and Event_8 starts
            // at step 0. Otherwise a notice and the Event_7 reward are shown and step 2 is loaded
            // again.
            if (PlayerData.instance.gold > 2000)
            {
                PlayerData.instance.tutorial_doneIdx[10] = 0;
                Set(TutorialType.Event_8, 0);
            }
            else
            {
                NoticeListManager.instance.noticLists.AddBaseNotice(BaseNoticeID.Event_7);
                PlayerData.instance.LeftTutorialNotice_Save();

                if (PlayerData.instance.SubUI == null)
                {
                    PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
                }

                var _Tu = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
                _Tu.gameObject.SetActiveRecursively(true);

                _Tu.OnEvent_7_Reward();

                Set(currentTutorialData.type, 2);
            }
            // Evaluated after Set, so the counter read here belongs to whichever type Set just
            // loaded, Event_8 or Event_7. It is paired with the Event_7 type for the lookup.
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_7, PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type]);
        }


        //---------- Event 8 ------------
        else if (currentTutorialData.type == TutorialType.Event_8 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 1)
        {
            PlayerData.instance.TraningTutorialDone = true;

            // The Training button is taken from the PartyAct component on the knight scene's UI,
            // activated, and then used as the fade-in unlock target.
            var playerAct = Singleton<SceneManager>.Instance.GetScene<SceneKnight>().GetUI().GetComponent<PartyAct>();
            var button = playerAct.GetStateButton(PartyAct.ButtonID.Training);

            button.SetActiveRecursively(true);

            SetUnlockObj(button);
            RewardWindow.instance.Set(RewardType.UnlockTraining, Localization.instance.Get("tutorial_UnlockTraining"));

            Set(currentTutorialData.type, PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type]);
            bCallTutorialSave = nextoneis_Last(currentTutorialData.type, 1);
        }
        else if (currentTutorialData.type == TutorialType.Event_8 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 6)
        {
            // Zeroes counter slot 11 and moves the campaign to stage index 6, then saves and
            // rebuilds the map before switching to Event_9 step 0.
            PlayerData.instance.tutorial_doneIdx[11] = 0;

            PlayerData.instance.currentStageidx = 6;
            KeyManager.instance.Check_Max();
            PlayerData.instance.TaxCheck = false;
            PlayerData.instance.CollectTaxCheck = false;

            if (GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_CampaignData_NET();
            }
            else
            {
                PlayerData.instance.SaveCampaignData();
            }

            PlayerData.instance.firstzoomin = false;
            PlayerData.instance.firstanimation = false;
            stagemanager.Rebuild();

            Set(TutorialType.Event_9, 0);
            // Read after Set has switched to Event_9, so both the type and the counter used here
            // are those of the newly loaded step.
            bCallTutorialSave = nextoneis_Last(currentTutorialData.type, PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type]);
        }


        //---------- Event 11 ------------
        else if (currentTutorialData.type == TutorialType.Event_11 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 6)
        {
            // Unlocks the machine feature. The Machine notice goes to the main list, its second
            // object becomes the fade target, and the Event_11 notice and reward are added to the
            // tutorial notices.
            PlayerData.instance.MachineTutorialDone = true;
            NoticeListManagerMain.instance.noticLists.AddBaseNotice(BaseNoticeID.Machine);

            instance.SetUnlockObj(NoticeListManagerMain.instance.ObjList[1]);

            RewardWindow.instance.Set(RewardType.UnlockMachine, Localization.instance.Get("tutorial_UnlockMachine"));

            NoticeListManager.instance.noticLists.AddBaseNotice(BaseNoticeID.Event_11);
            PlayerData.instance.LeftTutorialNotice_Save();

            if (PlayerData.instance.SubUI == null)
            {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            var _Tu = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            _Tu.gameObject.SetActiveRecursively(true);

            _Tu.OnEvent_11_Reward();

            Set(currentTutorialData.type, PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type]);
            bCallTutorialSave = nextoneis_Last(currentTutorialData.type, PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type]);
        }
        else if (currentTutorialData.type == TutorialType.Event_11 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 7)
        {
            // Moves the campaign to stage index 9 and saves it. Here the tax flags are cleared
            // after the save, whereas other stage branches clear them before saving.
            PlayerData.instance.currentStageidx = 9;
            KeyManager.instance.Check_Max();

            if (GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_CampaignData_NET();
            }
            else
            {
                PlayerData.instance.SaveCampaignData();
            }

            PlayerData.instance.TaxCheck = false;
            PlayerData.instance.CollectTaxCheck = false;

            PlayerData.instance.firstzoomin = false;
            PlayerData.instance.firstanimation = false;
            stagemanager.Rebuild();

            Set(currentTutorialData.type, PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type]);
            bCallTutorialSave = nextoneis_Last(currentTutorialData.type, PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type]);
        }


        //---------- Event 13 ------------
        else if (currentTutorialData.type == TutorialType.Event_13 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 1)
        {
            // Sets dungeon index 1 and saves campaign data, then rebuilds the dungeon map.
            PlayerData.instance.currentDungeonidx = 1;

            if (GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_CampaignData_NET();
            }
            else
            {
                PlayerData.instance.SaveCampaignData();
            }

            PlayerData.instance.firstanimation = false;
            dungeonManager.Rebuild();

            // Stops at the first dungeon whose index, cast to int, equals the current dungeon
            // index. That dungeon is passed to InVisable and the current zoom is applied, and any
            // later entries are not visited.
            foreach (var dungeonui in dungeonManager.dungeons)
            {
                if ((int)dungeonui.dungeon_idx == PlayerData.instance.currentDungeonidx)
                {
                    dungeonManager.InVisable(dungeonui);

                    dungeonManager.Set_CurrentStageZoom();

                    break;
                }
            }

            RewardWindow.instance.Set(RewardType.UnlockDungeon1, Localization.instance.Get("tutorial_UnlockDungeon1"));
            Set(currentTutorialData.type, PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type]);
            bCallTutorialSave = nextoneis_Last(currentTutorialData.type, PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type]);
        }
        else if (currentTutorialData.type == TutorialType.Event_13 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 4)
        {
            // Moves the campaign to stage index 12 and saves it, then zeroes counter slot 19 and
            // starts Main2_1 at step 0. The save check looks at that new first step.
            PlayerData.instance.currentStageidx = 12;
            KeyManager.instance.Check_Max();
            PlayerData.instance.TaxCheck = false;
            PlayerData.instance.CollectTaxCheck = false;

            if (GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_CampaignData_NET();
            }
            else
            {
                PlayerData.instance.SaveCampaignData();
            }

            PlayerData.instance.firstzoomin = false;
            PlayerData.instance.firstanimation = false;
            stagemanager.Rebuild();

            PlayerData.instance.tutorial_doneIdx[19] = 0;
            Set(TutorialType.Main2_1, 0);
            bCallTutorialSave = nextoneis_Last(TutorialType.Main2_1, 0);
        }


        //---------- Main 2 ------------
        else if (currentTutorialData.type == TutorialType.Main2_1 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 6)
        {
            // The counter is 6 here. The branch sets it to 7 and calls OnOk again, which raises it
            // to 8 and loads Main2_1 step 8 through the final else branch. The outer save check
            // for step 6 then replaces the nested call's flag.
            NoticeListManager.instance.noticLists.AddBaseNotice(BaseNoticeID.Quest_2_1);
            PlayerData.instance.LeftTutorialNotice_Save();

            if (PlayerData.instance.SubUI == null)
            {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            var _Tu = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            _Tu.gameObject.SetActiveRecursively(true);

            _Tu.OnQuest_2_1_Reward();

            PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] = 7;

            OnOk();
            bCallTutorialSave = nextoneis_Last(TutorialType.Main2_1, 6);
        }


        //---------- Event 14 ------------
        else if (currentTutorialData.type == TutorialType.Event_14 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 4)
        {
            // Unlocks exploration: the Explorer state button is activated, fades in as the unlock
            // target, and its reward is shown before step 4 is loaded.
            PlayerData.instance.ExplorTutorialDone = true;

            var playerAct = Singleton<SceneManager>.Instance.GetScene<SceneKnight>().GetUI().GetComponent<PartyAct>();
            var button = playerAct.GetStateButton(PartyAct.ButtonID.Explorer);

            button.SetActiveRecursively(true);

            SetUnlockObj(button);
            RewardWindow.instance.Set(RewardType.UnlockExplor, Localization.instance.Get("tutorial_UnlockExplor"));

            Set(currentTutorialData.type, PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type]);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_14, 4);
        }


        //---------- Event 15 ------------
        else if (currentTutorialData.type == TutorialType.Event_15 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 3)
        {
            // Same unlock pattern as exploration, applied to the Study state button.
            PlayerData.instance.StudyTutorialDone = true;

            var playerAct = Singleton<SceneManager>.Instance.GetScene<SceneKnight>().GetUI().GetComponent<PartyAct>();
            var button = playerAct.GetStateButton(PartyAct.ButtonID.Study);

            button.SetActiveRecursively(true);

            SetUnlockObj(button);
            RewardWindow.instance.Set(RewardType.UnlockStudy, Localization.instance.Get("tutorial_UnlockStudy"));

            Set(currentTutorialData.type, PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type]);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_15, 3);
        }


        //---------- Event 17 ------------
        else if (currentTutorialData.type == TutorialType.Event_17 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 1)
        {
            PlayerData.instance.firstzoomin = false;

            // Starts an invasion on stage Act2_4 with a localized label, the enemy units the stage
            // database lists for Act1_12, and the misswhite guardian. Step 1 is then shown again.
            stagemanager.Apply_Invasion(StageID.Act2_4, Localization.instance.Get("tutorial_redwitch"), PlayerData.instance.stageDB.GetStageenemyUnits(StageID.Act1_12), GuardianID.misswhite);

            Set(TutorialType.Event_17, 1);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_17, 1);
        }


        //---------- Event 19 ------------
        else if (currentTutorialData.type == TutorialType.Event_19 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 1)
        {
            // Completes the friend unlock. The Event_19 notice is added and saved, the reward
            // window runs its Event_19 reward, and the unlock reward window is shown.
            PlayerData.instance.FriendTutorialDone = true;
            NoticeListManager.instance.noticLists.AddBaseNotice(BaseNoticeID.Event_19);
            PlayerData.instance.LeftTutorialNotice_Save();

            if (PlayerData.instance.SubUI == null)
            {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            var _Tu = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            _Tu.gameObject.SetActiveRecursively(true);

            _Tu.OnEvent_19_Reward();
            RewardWindow.instance.Set(RewardType.UnlockFriend, Localization.instance.Get("tutorial_UnlockFriend"));

            Set(TutorialType.Event_19, 1);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_19, 1);
        }


        //---------- Event 21 ------------
        else if (currentTutorialData.type == TutorialType.Event_21 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 2)
        {
            // Marks summon done and shows its reward. The counter is then written to 3 and step 3
            // is loaded.
            PlayerData.instance.SummonTutorialDone = true;
            RewardWindow.instance.Set(RewardType.UnlockSummon, Localization.instance.Get("tutorial_UnlockSummon"));

            PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] = 3;
            Set(TutorialType.Event_21, 3);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_21, 3);
        }


        ////----------- Main 2 - 3 ------------
        else if (currentTutorialData.type == TutorialType.Main2_3 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 3)
        {
            // Clearing the step and calling Rebuild deactivates the manager object and ends
            // tutorial mode before the Quest_2_1 notice is removed and the completion reward is
            // shown.
            currentTutorialData = null;
            Rebuild();

            NoticeListManager.instance.noticLists.RemoveBaseNotice(BaseNoticeID.Quest_2_1);
            PlayerData.instance.LeftTutorialNotice_Save();

            if (PlayerData.instance.SubUI == null)
            {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            var _Tu = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            _Tu.gameObject.SetActiveRecursively(true);

            _Tu.OnQuest_2_1_Reward_Done();

            bCallTutorialSave = nextoneis_Last(TutorialType.Main2_3, 3);
        }
        else if (currentTutorialData.type == TutorialType.Main2_3 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 4)
        {
            // Advances the counter to 5. Party slot 2 is unlocked only if it is still locked, so
            // repeating this branch does not save the slot again.
            PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] = 5;

            if (PlayerData.instance.PartyslotCanUse[2] == false)
            {
                PlayerData.instance.PartyslotCanUse[2] = true;
                if (GameMain.instance.bNetworkPlayerData == false)
                {
                    PlayerData.instance.Save_PartySlot();
                }
                else
                {
                    PlayerData.instance.Save_PartySlot_NET();
                }
            }

            // Walks the menu hierarchy down to Sub2Slot one level at a time. The state icon is
            // rebuilt, and the whole Sub2Slot object, not the icon, fades in.
            var bottom = Utilities.Find(m_kMainUI.transform, "bottom");
            var list = Utilities.Find(bottom, "List");
            var knight = Utilities.Find(list, "01 - Knightage");
            var part = Utilities.Find(knight, "00 - PartySlot");
            var sub2 = Utilities.Find(part, "Sub2Slot");
            var item = Utilities.FindComponent<PartyStateSlot>(sub2, "01 - Stateicon");
            item.Rebuild();
            instance.SetUnlockObj(sub2.gameObject);
            RewardWindow.instance.Set(RewardType.UnlockParty3, Localization.instance.Get("tutorial_UnlockParty3"));
            // Reactivates the manager object, which an earlier Rebuild with no step may have
            // deactivated, so that the Event_23 step loaded next can be displayed.
            gameObject.SetActiveRecursively(true);

            PlayerData.instance.tutorial_doneIdx[28] = 0; // Guardian1 해금 Default
            Set(TutorialType.Event_23, 0);
            // Evaluated after Set, so the type here is the freshly loaded Event_23 step's type,
            // checked at index 5.
            bCallTutorialSave = nextoneis_Last(currentTutorialData.type, 5);
        }


        //---------- Event 23 (Guardian_1 Unlock) ------------
        else if (currentTutorialData.type == TutorialType.Event_23 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 3)
        {
            // Marks the first guardian done and shows its unlock reward. Counter slot 28 is
            // written to 3 and step 3 of Event_23 is loaded.
            PlayerData.instance.Guardian_1_TutorialDone = true;
            RewardWindow.instance.Set(RewardType.UnlockGuardian1, Localization.instance.Get("tutorial_UnlockGuardian1"));

            PlayerData.instance.tutorial_doneIdx[28] = 3; // Guardian1 해금 대화 #1
            Set(TutorialType.Event_23, 3);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_23, 3);
        }
        else if (currentTutorialData.type == TutorialType.Event_23 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 7)
        {
            // Each of these Event_23 dialogue branches plays the guardian unlock sound, writes its
            // own index into counter slot 28 and loads that index again. As a result, the step the
            // counter just reached is the one displayed.
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlaySEAudioProcess(GuardianUnlock_Sound, true);
            }
            PlayerData.instance.tutorial_doneIdx[28] = 7; // Guardian1 해금 대화 #2
            Set(TutorialType.Event_23, 7);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_23, 7);
        }
        else if (currentTutorialData.type == TutorialType.Event_23 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 9)
        {
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlaySEAudioProcess(GuardianUnlock_Sound, true);
            }
            PlayerData.instance.tutorial_doneIdx[28] = 9; // Guardian1 해금 대화 #3
            Set(TutorialType.Event_23, 9);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_23, 9);
        }
        else if (currentTutorialData.type == TutorialType.Event_23 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 11)
        {
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlaySEAudioProcess(GuardianUnlock_Sound, true);
            }
            PlayerData.instance.tutorial_doneIdx[28] = 11; // Guardian1 해금 대화 #4
            Set(TutorialType.Event_23, 11);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_23, 11);
        }
        else if (currentTutorialData.type == TutorialType.Event_23 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 13)
        {
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlaySEAudioProcess(GuardianUnlock_Sound, true);
            }
            PlayerData.instance.tutorial_doneIdx[28] = 13; // Guardian1 해금 대화 #5
            Set(TutorialType.Event_23, 13);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_23, 13);
        }
        else if (currentTutorialData.type == TutorialType.Event_23 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 15)
        {
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlaySEAudioProcess(GuardianUnlock_Sound, true);
            }
            PlayerData.instance.tutorial_doneIdx[28] = 15; // Guardian1 해금 대화 #6
            Set(TutorialType.Event_23, 15);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_23, 15);
        }
        else if (currentTutorialData.type == TutorialType.Event_23 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 17)
        {
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlaySEAudioProcess(GuardianUnlock_Sound, true);
            }
            PlayerData.instance.tutorial_doneIdx[28] = 17; // Guardian1 해금 대화 #7
            Set(TutorialType.Event_23, 17);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_23, 17);
        }
        else if (currentTutorialData.type == TutorialType.Event_23 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 22)
        {
            // Switches to dungeon index 2. Set_DungeonZoom is applied to every dungeon entry
            // matching Dungeon_2, with no break, before the dungeon map is rebuilt and campaign
            // data is saved.
            PlayerData.instance.firstzoomin = false;

            PlayerData.instance.currentDungeonidx = 2;
            foreach (var dungeonui in dungeonManager.dungeons)
            {
                if (dungeonui.dungeon_idx == DungeonID.Dungeon_2)
                {
                    dungeonManager.Set_DungeonZoom(dungeonui.gameObject);
                }
            }
            dungeonManager.Rebuild();
            if (GameMain.instance.bNetworkPlayerData == false)
            {
                PlayerData.instance.SaveCampaignData();
            }
            else
            {
                PlayerData.instance.Save_CampaignData_NET();
            }

            PlayerData.instance.tutorial_doneIdx[28] = 22; // Guardian1 해금 대화 #8 - 마지막
            Set(TutorialType.Event_23, 22);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_23, 22);
        }
        else if (currentTutorialData.type == TutorialType.Event_23 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 23)
        {
            // Moves the campaign to stage index 24 and saves it, then zeroes counter slot 29 and
            // begins Main3_1 at step 0.
            PlayerData.instance.currentStageidx = 24;
            KeyManager.instance.Check_Max();
            PlayerData.instance.TaxCheck = false;
            PlayerData.instance.CollectTaxCheck = false;

            if (GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_CampaignData_NET();
            }
            else
            {
                PlayerData.instance.SaveCampaignData();
            }

            PlayerData.instance.firstzoomin = false;
            PlayerData.instance.firstanimation = false;
            stagemanager.Rebuild();

            PlayerData.instance.tutorial_doneIdx[29] = 0;
            Set(TutorialType.Main3_1, 0);
            bCallTutorialSave = nextoneis_Last(TutorialType.Main3_1, 0);
        }


        //---------- Main 3 ----------------
        else if (currentTutorialData.type == TutorialType.Main3_1 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 10)
        {
            // Adds and saves the Quest_3_1 notice and runs its reward. Slot 29 is written to 10
            // and step 10 of Main3_1 is loaded.
            NoticeListManager.instance.noticLists.AddBaseNotice(BaseNoticeID.Quest_3_1);
            PlayerData.instance.LeftTutorialNotice_Save();

            if (PlayerData.instance.SubUI == null)
            {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            var _Tu = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            _Tu.gameObject.SetActiveRecursively(true);

            _Tu.OnQuest_3_1_Reward();

            PlayerData.instance.tutorial_doneIdx[29] = 10;

            Set(TutorialType.Main3_1, 10);
            bCallTutorialSave = nextoneis_Last(TutorialType.Main3_1, 10);
        }


        //---------- Event 25 ------------
        else if (currentTutorialData.type == TutorialType.Event_25 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 2)
        {
            // Plays the guardian unlock sound, writes 2 into counter slot 31 and loads Event_25
            // step 2.
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlaySEAudioProcess(GuardianUnlock_Sound, true);
            }

            PlayerData.instance.tutorial_doneIdx[31] = 2;

            Set(TutorialType.Event_25, 2);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_25, 2);
        }
        else if (currentTutorialData.type == TutorialType.Event_25 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 4)
        {
            // Finishes the second guardian unlock. Slot 86 is zeroed and the sequence moves to
            // Event_66 step 0, which is also the step checked for the save.
            PlayerData.instance.Guardian_2_TutorialDone = true;
            RewardWindow.instance.Set(RewardType.UnlockGuardian2, Localization.instance.Get("tutorial_UnlockGuardian2"));

            PlayerData.instance.tutorial_doneIdx[31] = 4; // Guardian2 해금 대화 #2 - 마지막
            PlayerData.instance.tutorial_doneIdx[86] = 0; // Guardian2 해금 타이틀 대화
            Set(TutorialType.Event_66, 0);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_66, 0);
        }


        //---------- Event 27 (Guardian_3 Unlock) ------------
        else if (currentTutorialData.type == TutorialType.Event_27 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 1)
        {
            // Plays the unlock sound, then writes slot 33 and loads Event_27 step 1.
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlaySEAudioProcess(GuardianUnlock_Sound, true);
            }

            PlayerData.instance.tutorial_doneIdx[33] = 1; // Guardian3 해금 대화 #1

            Set(TutorialType.Event_27, 1);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_27, 1);
        }
        else if (currentTutorialData.type == TutorialType.Event_27 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 2)
        {
            // Marks the third guardian done, shows its reward and loads step 2 of Event_27.
            PlayerData.instance.Guardian_3_TutorialDone = true;
            RewardWindow.instance.Set(RewardType.UnlockGuardian3, Localization.instance.Get("tutorial_UnlockGuardian3"));

            PlayerData.instance.tutorial_doneIdx[33] = 2; // Guardian3 해금 대화 #2 - 마지막

            Set(TutorialType.Event_27, 2);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_27, 2);
        }


        //----------- Main 3 - 3 --------------
        else if (currentTutorialData.type == TutorialType.Main3_3 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 5)
        {
            // Removes the Quest_3_1 notice and shows its completion reward. The counter is then
            // set to its current value of 5 and step 5 is loaded.
            NoticeListManager.instance.noticLists.RemoveBaseNotice(BaseNoticeID.Quest_3_1);
            PlayerData.instance.LeftTutorialNotice_Save();

            if (PlayerData.instance.SubUI == null)
            {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            var _Tu = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            _Tu.gameObject.SetActiveRecursively(true);

            _Tu.OnQuest_3_1_Reward_Done();

            PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] = 5;
            Set(TutorialType.Main3_3, 5);
            bCallTutorialSave = nextoneis_Last(TutorialType.Main3_3, 5);
        }

        else if (currentTutorialData.type == TutorialType.Main3_3 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 6)
        {
            // Switches to dungeon index 3 and zooms on each Dungeon_3 entry, then rebuilds and
            // saves before writing slot 35 and loading step 6.
            PlayerData.instance.firstzoomin = false;

            PlayerData.instance.currentDungeonidx = 3;
            foreach (var dungeonui in dungeonManager.dungeons)
            {
                if (dungeonui.dungeon_idx == DungeonID.Dungeon_3)
                {
                    dungeonManager.Set_DungeonZoom(dungeonui.gameObject);
                }
            }
            dungeonManager.Rebuild();
            if (GameMain.instance.bNetworkPlayerData == false)
            {
                PlayerData.instance.SaveCampaignData();
            }
            else
            {
                PlayerData.instance.Save_CampaignData_NET();
            }

            PlayerData.instance.tutorial_doneIdx[35] = 6;
            Set(TutorialType.Main3_3, 6);
            bCallTutorialSave = nextoneis_Last(TutorialType.Main3_3, 6);
        }
        else if (currentTutorialData.type == TutorialType.Main3_3 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 7)
        {
            // Moves the campaign to stage index 36 and saves it, then zeroes counter slot 36 and
            // starts Main4_1 at step 0.
            PlayerData.instance.currentStageidx = 36;
            KeyManager.instance.Check_Max();
            PlayerData.instance.TaxCheck = false;
            PlayerData.instance.CollectTaxCheck = false;

            if (GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_CampaignData_NET();
            }
            else
            {
                PlayerData.instance.SaveCampaignData();
            }

            PlayerData.instance.firstzoomin = false;
            PlayerData.instance.firstanimation = false;
            stagemanager.Rebuild();

            PlayerData.instance.tutorial_doneIdx[36] = 0;

            Set(TutorialType.Main4_1, 0);
            bCallTutorialSave = nextoneis_Last(TutorialType.Main4_1, 0);
        }


        //---------- Main 4 ----------------
        else if (currentTutorialData.type == TutorialType.Main4_1 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 11)
        {
            // Adds the Quest_4_1 notice and reward, writes slot 36 to 11 and loads step 11 before
            // unlocking the fourth party slot.
            NoticeListManager.instance.noticLists.AddBaseNotice(BaseNoticeID.Quest_4_1);
            PlayerData.instance.LeftTutorialNotice_Save();

            if (PlayerData.instance.SubUI == null)
            {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            var _Tu = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            _Tu.gameObject.SetActiveRecursively(true);

            _Tu.OnQuest_4_1_Reward();

            PlayerData.instance.tutorial_doneIdx[36] = 11;
            Set(TutorialType.Main4_1, 11);

            // Party slot 3 is enabled and saved only if it is still locked. The Sub3Slot object is
            // then walked to, rebuilt and faded in.
            if (PlayerData.instance.PartyslotCanUse[3] == false)
            {
                PlayerData.instance.PartyslotCanUse[3] = true;
                if (GameMain.instance.bNetworkPlayerData == false)
                {
                    PlayerData.instance.Save_PartySlot();
                }
                else
                {
                    PlayerData.instance.Save_PartySlot_NET();
                }
            }

            var bottom = Utilities.Find(m_kMainUI.transform, "bottom");
            var list = Utilities.Find(bottom, "List");
            var knight = Utilities.Find(list, "01 - Knightage");
            var part = Utilities.Find(knight, "00 - PartySlot");
            var sub3 = Utilities.Find(part, "Sub3Slot");
            var item = Utilities.FindComponent<PartyStateSlot>(sub3, "01 - Stateicon");
            item.Rebuild();
            instance.SetUnlockObj(sub3.gameObject);
            RewardWindow.instance.Set(RewardType.UnlockParty4, Localization.instance.Get("tutorial_UnlockParty4"));

            bCallTutorialSave = nextoneis_Last(TutorialType.Main4_1, 11);
        }


        //---------- Event 31 ------------
        else if (currentTutorialData.type == TutorialType.Event_31 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 2)
        {
            // Plays the unlock sound, writes 2 into counter slot 40 and loads Event_31 step 2.
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlaySEAudioProcess(GuardianUnlock_Sound, true);
            }

            PlayerData.instance.tutorial_doneIdx[40] = 2;

            Set(TutorialType.Event_31, 2);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_31, 2);
        }
        else if (currentTutorialData.type == TutorialType.Event_31 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 3)
        {
            // Marks the fourth guardian done, shows its reward and loads step 3 of Event_31.
            PlayerData.instance.Guardian_4_TutorialDone = true;
            RewardWindow.instance.Set(RewardType.UnlockGuardian4, Localization.instance.Get("tutorial_UnlockGuardian4"));

            PlayerData.instance.tutorial_doneIdx[40] = 3; // Guardian4 해금 대화 #3 - 마지막

            Set(TutorialType.Event_31, 3);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_31, 3);
        }


        //----------- Main 4 - 3 --------------
        else if (currentTutorialData.type == TutorialType.Main4_3 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 5)
        {
            // Loads step 5 first, then removes the Quest_4_1 notice and shows its completion
            // reward, so the reward window opens over the newly loaded step.
            PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] = 5;
            Set(TutorialType.Main4_3, 5);

            NoticeListManager.instance.noticLists.RemoveBaseNotice(BaseNoticeID.Quest_4_1);
            PlayerData.instance.LeftTutorialNotice_Save();

            if (PlayerData.instance.SubUI == null)
            {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            var _Tu = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            _Tu.gameObject.SetActiveRecursively(true);

            _Tu.OnQuest_4_1_Reward_Done();

            bCallTutorialSave = nextoneis_Last(TutorialType.Main4_3, 5);
        }

        else if (currentTutorialData.type == TutorialType.Main4_3 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 6)
        {
            // Switches to dungeon index 4 and zooms on each Dungeon_4 entry, then rebuilds, saves,
            // writes slot 42 and loads step 6.
            PlayerData.instance.firstzoomin = false;

            PlayerData.instance.currentDungeonidx = 4;
            foreach (var dungeonui in dungeonManager.dungeons)
            {
                if (dungeonui.dungeon_idx == DungeonID.Dungeon_4)
                {
                    dungeonManager.Set_DungeonZoom(dungeonui.gameObject);
                }
            }
            dungeonManager.Rebuild();
            if (GameMain.instance.bNetworkPlayerData == false)
            {
                PlayerData.instance.SaveCampaignData();
            }
            else
            {
                PlayerData.instance.Save_CampaignData_NET();
            }

            PlayerData.instance.tutorial_doneIdx[42] = 6;
            Set(TutorialType.Main4_3, 6);
            bCallTutorialSave = nextoneis_Last(TutorialType.Main4_3, 6);
        }
        else if (currentTutorialData.type == TutorialType.Main4_3 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 7)
        {
            // Moves the campaign to stage index 48 and saves it, then zeroes counter slot 43 and
            // begins Main5_1 at step 0.
            PlayerData.instance.currentStageidx = 48;
            KeyManager.instance.Check_Max();
            PlayerData.instance.TaxCheck = false;
            PlayerData.instance.CollectTaxCheck = false;

            if (GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_CampaignData_NET();
            }
            else
            {
                PlayerData.instance.SaveCampaignData();
            }

            PlayerData.instance.firstzoomin = false;
            PlayerData.instance.firstanimation = false;
            stagemanager.Rebuild();

            PlayerData.instance.tutorial_doneIdx[43] = 0;

            Set(TutorialType.Main5_1, 0);
            bCallTutorialSave = nextoneis_Last(TutorialType.Main5_1, 0);
        }


        //---------- Main 5 ------------
        else if (currentTutorialData.type == TutorialType.Main5_1 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 11)
        {
            // Adds the Quest_5_1 notice and reward and loads step 11. It then unlocks party slot 4
            // if it is locked and fades in Sub4Slot.
            NoticeListManager.instance.noticLists.AddBaseNotice(BaseNoticeID.Quest_5_1);
            PlayerData.instance.LeftTutorialNotice_Save();

            if (PlayerData.instance.SubUI == null)
            {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            var _Tu = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            _Tu.gameObject.SetActiveRecursively(true);

            _Tu.OnQuest_5_1_Reward();

            PlayerData.instance.tutorial_doneIdx[43] = 11;
            Set(TutorialType.Main5_1, 11);

            if (PlayerData.instance.PartyslotCanUse[4] == false)
            {
                PlayerData.instance.PartyslotCanUse[4] = true;
                if (GameMain.instance.bNetworkPlayerData == false)
                {
                    PlayerData.instance.Save_PartySlot();
                }
                else
                {
                    PlayerData.instance.Save_PartySlot_NET();
                }
            }

            var bottom = Utilities.Find(m_kMainUI.transform, "bottom");
            var list = Utilities.Find(bottom, "List");
            var knight = Utilities.Find(list, "01 - Knightage");
            var part = Utilities.Find(knight, "00 - PartySlot");
            var sub4 = Utilities.Find(part, "Sub4Slot");
            var item = Utilities.FindComponent<PartyStateSlot>(sub4, "01 - Stateicon");
            item.Rebuild();
            instance.SetUnlockObj(sub4.gameObject);
            RewardWindow.instance.Set(RewardType.UnlockParty5, Localization.instance.Get("tutorial_UnlockParty5"));

            bCallTutorialSave = nextoneis_Last(TutorialType.Main5_1, 11);
        }


        //---------- Event 33 ------------
        else if (currentTutorialData.type == TutorialType.Event_33 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 1)
        {
            // Marks the fifth guardian done, shows its reward, writes slot 45 and loads Event_33
            // step 1.
            PlayerData.instance.Guardian_5_TutorialDone = true;
            RewardWindow.instance.Set(RewardType.UnlockGuardian5, Localization.instance.Get("tutorial_UnlockGuardian5"));

            PlayerData.instance.tutorial_doneIdx[45] = 1; // Guardian5 해금 대화 - 마지막

            Set(TutorialType.Event_33, 1);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_33, 1);
        }


        //----------- Main 5 - 3 --------------
        else if (currentTutorialData.type == TutorialType.Main5_3 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 11)
        {
            // Same order as the Main4_3 completion branch: step 11 is loaded first, then the
            // Quest_5_1 notice is removed and the completion reward is shown.
            PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] = 11;
            Set(TutorialType.Main5_3, 11);

            NoticeListManager.instance.noticLists.RemoveBaseNotice(BaseNoticeID.Quest_5_1);
            PlayerData.instance.LeftTutorialNotice_Save();

            if (PlayerData.instance.SubUI == null)
            {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            var _Tu = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            _Tu.gameObject.SetActiveRecursively(true);

            _Tu.OnQuest_5_1_Reward_Done();

            bCallTutorialSave = nextoneis_Last(TutorialType.Main5_3, 11);
        }
        else if (currentTutorialData.type == TutorialType.Main5_3 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 12)
        {
            // Switches to dungeon index 5 and zooms on each Dungeon_5 entry, then rebuilds, saves,
            // writes slot 49 and loads step 12.
            PlayerData.instance.firstzoomin = false;

            PlayerData.instance.currentDungeonidx = 5;
            foreach (var dungeonui in dungeonManager.dungeons)
            {
                if (dungeonui.dungeon_idx == DungeonID.Dungeon_5)
                {
                    dungeonManager.Set_DungeonZoom(dungeonui.gameObject);
                }
            }
            dungeonManager.Rebuild();
            if (GameMain.instance.bNetworkPlayerData == false)
            {
                PlayerData.instance.SaveCampaignData();
            }
            else
            {
                PlayerData.instance.Save_CampaignData_NET();
            }

            PlayerData.instance.tutorial_doneIdx[49] = 12;
            Set(TutorialType.Main5_3, 12);
            bCallTutorialSave = nextoneis_Last(TutorialType.Main5_3, 12);
        }
        else if (currentTutorialData.type == TutorialType.Main5_3 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 13)
        {
            // Moves the campaign to stage index 60 and saves it, then zeroes counter slot 50 and
            // starts Main6_1 at step 0.
            PlayerData.instance.currentStageidx = 60;
            KeyManager.instance.Check_Max();
            PlayerData.instance.TaxCheck = false;
            PlayerData.instance.CollectTaxCheck = false;

            if (GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_CampaignData_NET();
            }
            else
            {
                PlayerData.instance.SaveCampaignData();
            }

            PlayerData.instance.firstzoomin = false;
            PlayerData.instance.firstanimation = false;
            stagemanager.Rebuild();

            PlayerData.instance.tutorial_doneIdx[50] = 0;

            Set(TutorialType.Main6_1, 0);
            bCallTutorialSave = nextoneis_Last(TutorialType.Main6_1, 0);
        }


        //---------- Main 6 ----------------
        else if (currentTutorialData.type == TutorialType.Main6_1 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 4)
        {
            // Adds the Quest_6_1 notice and reward, writes slot 50 to 4 and loads Main6_1 step 4.
            NoticeListManager.instance.noticLists.AddBaseNotice(BaseNoticeID.Quest_6_1);
            PlayerData.instance.LeftTutorialNotice_Save();

            if (PlayerData.instance.SubUI == null)
            {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            var _Tu = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            _Tu.gameObject.SetActiveRecursively(true);

            _Tu.OnQuest_6_1_Reward();

            PlayerData.instance.tutorial_doneIdx[50] = 4;

            Set(TutorialType.Main6_1, 4);
            bCallTutorialSave = nextoneis_Last(TutorialType.Main6_1, 4);
        }


        //---------- Event 37 (Guardian_6 Unlock) ------------
        else if (currentTutorialData.type == TutorialType.Event_37 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 1)
        {
            // Marks the sixth guardian done and shows its reward, then writes slot 52 and loads
            // Event_37 step 1.
            PlayerData.instance.Guardian_6_TutorialDone = true;
            RewardWindow.instance.Set(RewardType.UnlockGuardian6, Localization.instance.Get("tutorial_UnlockGuardian6"));

            PlayerData.instance.tutorial_doneIdx[52] = 1; // Guardian6 해금 대화 #1

            Set(TutorialType.Event_37, 1);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_37, 1);
        }


        //---------- Event 41 (Guardian_7 Unlock) ------------
        else if (currentTutorialData.type == TutorialType.Event_41 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 1)
        {
            // Plays the unlock sound, writes 1 into counter slot 56 and loads Event_41 step 1.
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlaySEAudioProcess(GuardianUnlock_Sound, true);
            }

            PlayerData.instance.tutorial_doneIdx[56] = 1;

            Set(TutorialType.Event_41, 1);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_41, 1);
        }
        else if (currentTutorialData.type == TutorialType.Event_41 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 3)
        {
            // Marks the seventh guardian done, shows its reward and loads step 3 of Event_41.
            PlayerData.instance.Guardian_7_TutorialDone = true;
            RewardWindow.instance.Set(RewardType.UnlockGuardian7, Localization.instance.Get("tutorial_UnlockGuardian7"));

            PlayerData.instance.tutorial_doneIdx[56] = 3; // Guardian7 해금 대화 #2 - 마지막

            Set(TutorialType.Event_41, 3);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_41, 3);
        }


        //----------- Main 6 - 3 --------------
        else if (currentTutorialData.type == TutorialType.Main6_3 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 4)
        {
            // Loads step 4, then removes the Quest_6_1 notice and shows its completion reward.
            PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] = 4;
            Set(TutorialType.Main6_3, 4);

            NoticeListManager.instance.noticLists.RemoveBaseNotice(BaseNoticeID.Quest_6_1);
            PlayerData.instance.LeftTutorialNotice_Save();

            if (PlayerData.instance.SubUI == null)
            {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            var _Tu = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            _Tu.gameObject.SetActiveRecursively(true);

            _Tu.OnQuest_6_1_Reward_Done();

            bCallTutorialSave = nextoneis_Last(TutorialType.Main6_3, 4);
        }
        else if (currentTutorialData.type == TutorialType.Main6_3 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 5)
        {
            // Switches to dungeon index 6 and zooms on each Dungeon_6 entry, then rebuilds, saves,
            // writes slot 58 and loads step 5.
            PlayerData.instance.firstzoomin = false;

            PlayerData.instance.currentDungeonidx = 6;
            foreach (var dungeonui in dungeonManager.dungeons)
            {
                if (dungeonui.dungeon_idx == DungeonID.Dungeon_6)
                {
                    dungeonManager.Set_DungeonZoom(dungeonui.gameObject);
                }
            }
            dungeonManager.Rebuild();
            if (GameMain.instance.bNetworkPlayerData == false)
            {
                PlayerData.instance.SaveCampaignData();
            }
            else
            {
                PlayerData.instance.Save_CampaignData_NET();
            }

            PlayerData.instance.tutorial_doneIdx[58] = 5;
            Set(TutorialType.Main6_3, 5);
            bCallTutorialSave = nextoneis_Last(TutorialType.Main6_3, 5);
        }

        else if (currentTutorialData.type == TutorialType.Main6_3 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 6)
        {
            // Moves the campaign to stage index 72 and saves it, then zeroes counter slot 59 and
            // starts Main7_1 at step 0.
            PlayerData.instance.currentStageidx = 72;
            KeyManager.instance.Check_Max();
            PlayerData.instance.TaxCheck = false;
            PlayerData.instance.CollectTaxCheck = false;

            if (GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_CampaignData_NET();
            }
            else
            {
                PlayerData.instance.SaveCampaignData();
            }

            PlayerData.instance.firstzoomin = false;
            PlayerData.instance.firstanimation = false;
            stagemanager.Rebuild();

            PlayerData.instance.tutorial_doneIdx[59] = 0;

            Set(TutorialType.Main7_1, 0);
            bCallTutorialSave = nextoneis_Last(TutorialType.Main7_1, 0);
        }


        //---------- Main 7 ----------------
        else if (currentTutorialData.type == TutorialType.Main7_1 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 8)
        {
            // Adds the Quest_7_1 notice and reward, writes slot 59 to 8 and loads Main7_1 step 8.
            NoticeListManager.instance.noticLists.AddBaseNotice(BaseNoticeID.Quest_7_1);
            PlayerData.instance.LeftTutorialNotice_Save();

            if (PlayerData.instance.SubUI == null)
            {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            var _Tu = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            _Tu.gameObject.SetActiveRecursively(true);

            _Tu.OnQuest_7_1_Reward();

            PlayerData.instance.tutorial_doneIdx[59] = 8;

            Set(TutorialType.Main7_1, 8);
            bCallTutorialSave = nextoneis_Last(TutorialType.Main7_1, 8);
        }


        //---------- Event 43 (Guardian_8 Unlock) ------------
        else if (currentTutorialData.type == TutorialType.Event_43 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 1)
        {
            // Marks the eighth guardian done, shows its reward, writes slot 61 and loads Event_43
            // step 1.
            PlayerData.instance.Guardian_8_TutorialDone = true;
            RewardWindow.instance.Set(RewardType.UnlockGuardian8, Localization.instance.Get("tutorial_UnlockGuardian8"));

            PlayerData.instance.tutorial_doneIdx[61] = 1; // Guardian8 해금 대화 - 마지막

            Set(TutorialType.Event_43, 1);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_43, 1);
        }


        //----------- Ending - Main Story 1 --------------
        else if (currentTutorialData.type == TutorialType.Ending && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 40)
        {
            // Loads Ending step 40, then removes the Quest_7_1 notice and shows its completion
            // reward.
            PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] = 40;
            Set(TutorialType.Ending, 40);

            NoticeListManager.instance.noticLists.RemoveBaseNotice(BaseNoticeID.Quest_7_1);
            PlayerData.instance.LeftTutorialNotice_Save();

            if (PlayerData.instance.SubUI == null)
            {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            var _Tu = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            _Tu.gameObject.SetActiveRecursively(true);

            _Tu.OnQuest_7_1_Reward_Done();

            bCallTutorialSave = nextoneis_Last(TutorialType.Ending, 40);
        }
        else if (currentTutorialData.type == TutorialType.Ending && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 41)
        {
            // Switches to dungeon index 7 and zooms on each Dungeon_7 entry, then rebuilds and
            // saves. Slot 70 is written to 41 and step 41 of Ending is loaded.
            PlayerData.instance.firstzoomin = false;

            PlayerData.instance.currentDungeonidx = 7;
            foreach (var dungeonui in dungeonManager.dungeons)
            {
                if (dungeonui.dungeon_idx == DungeonID.Dungeon_7)
                {
                    dungeonManager.Set_DungeonZoom(dungeonui.gameObject);
                }
            }
            dungeonManager.Rebuild();
            if (GameMain.instance.bNetworkPlayerData == false)
            {
                PlayerData.instance.SaveCampaignData();
            }
            else
            {
                PlayerData.instance.Save_CampaignData_NET();
            }

            PlayerData.instance.tutorial_doneIdx[70] = 41;
            Set(TutorialType.Ending, 41);
            bCallTutorialSave = nextoneis_Last(TutorialType.Ending, 41);
        }


        //------------ Event 58 -----------------
        else if (currentTutorialData.type == TutorialType.Event_58 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 14)
        {
            // Moves the campaign to stage index 19 and saves it, then zeroes counter slot 23 and
            // starts Event_20 at step 0.
            PlayerData.instance.currentStageidx = 19;
            KeyManager.instance.Check_Max();
            PlayerData.instance.TaxCheck = false;
            PlayerData.instance.CollectTaxCheck = false;

            if (GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_CampaignData_NET();
            }
            else
            {
                PlayerData.instance.SaveCampaignData();
            }

            PlayerData.instance.firstzoomin = false;
            PlayerData.instance.firstanimation = false;
            stagemanager.Rebuild();

            PlayerData.instance.tutorial_doneIdx[23] = 0;
            Set(TutorialType.Event_20, 0);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_20, 0);
        }


        //------------ Event 77 -----------------
        else if (currentTutorialData.type == TutorialType.Event_77 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 7)
        {
            // Background music changes only when PlayerData.instance.bgmCnt is 0 and a
            // SoundManager exists. Either way, slot 97 is written and step 7 is loaded.
            if (PlayerData.instance.bgmCnt == 0 && SoundManager.instance != null)
            {
                SoundManager.instance.PlayBGMAudioProcess(SoundManager.instance.GetBGAudioClip("witch2"));
            }

            PlayerData.instance.tutorial_doneIdx[97] = 7;
            Set(TutorialType.Event_77, 7);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_77, 7);
        }
        else if (currentTutorialData.type == TutorialType.Event_77 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 10)
        {
            // Same guarded music change as step 7, but this call passes a second argument of true.
            // Slot 97 is then set to 10.
            if (PlayerData.instance.bgmCnt == 0 && SoundManager.instance != null)
            {
                SoundManager.instance.PlayBGMAudioProcess(SoundManager.instance.GetBGAudioClip("wild grass filed"), true);
            }

            PlayerData.instance.tutorial_doneIdx[97] = 10;
            Set(TutorialType.Event_77, 10);
            bCallTutorialSave = nextoneis_Last(TutorialType.Event_77, 10);
        }


        //------------ Event 86 -----------------
        else if (currentTutorialData.type == TutorialType.Event_86 && PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type] == 1)
        {
            // Writes slot 106 and hides the overlay through Rebuild with no step. The save is
            // forced rather than checked, since there is no next step to look up.
            PlayerData.instance.tutorial_doneIdx[106] = 1;
            currentTutorialData = null; // OKay 버튼 엔터키 문제 해결 : 가이아 파이어 수마살 입장 문제 원천 차단
            Rebuild();
            bCallTutorialSave = true;
        }
        else
        {
            // Checked before Set, while currentTutorialData still holds the confirmed step.
            // Example: a type with steps 0 to 3 whose counter moves from 3 to 4 gets true here,
            // because step 4 is missing. Set then loads null and Rebuild hides the overlay.
            bCallTutorialSave = nextoneis_Last(currentTutorialData.type, PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type]);
            Set(currentTutorialData.type, PlayerData.instance.tutorial_doneIdx[(int)currentTutorialData.type]);
        }

        // One save at the end covers the whole press. The route is chosen by bNetworkPlayerData,
        // and resetting the flag keeps a later OnOk from saving again without a new check.
        if (bCallTutorialSave == true)
        {
            if (GameMain.instance.bNetworkPlayerData == false)
            {
                PlayerData.instance.Tutorial_Save();
            }
            else
            {
                PlayerData.instance.Save_Tutorial_NET();
            }

            bCallTutorialSave = false;
        }
    }

    /// <summary>
    /// Reports whether the database has no step for the given type and index: null gives true and
    /// any step gives false. OnOk uses the result to decide whether to persist the counters.
    /// </summary>
    private bool nextoneis_Last(TutorialType type, int Tutorial_Idx)
    {
        if (PlayerData.instance.tutorialDB == null)
        {
            // Same lazy lookup as in Set, so this check works even when it runs before any step
            // has been loaded.
            PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
        }

        var stepData = PlayerData.instance.tutorialDB.GetTutorialData(type, Tutorial_Idx);
        if (stepData != null)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Lets outside code advance the tutorial when an expected event happens. It acts only while
    /// tutorial mode is on, the database is known, and the counter for eType equals bIndex. For
    /// example, with the counter at 3, NextEvent(eType, 3) loads step 3 and confirms it, raising
    /// the counter to 4, while any other index is ignored.
    /// </summary>
    public void NextEvent(TutorialType eType, byte bIndex)
    {
        // Both the mode flag and the database must already be set, which Set and Rebuild arrange
        // when a step is displayed.
        if (!PlayerData.instance.tutorialmode || PlayerData.instance.tutorialDB == null)
        {
            return;
        }

        // The byte index is widened to int for the comparison, so only exact matches for indexes 0
        // to 255 can trigger a step.
        if (PlayerData.instance.tutorial_doneIdx[(int)eType] == bIndex)
        {
            PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
            // The step is loaded into currentTutorialData directly, without Rebuild, because OnOk
            // reads its type to pick the counter and the branch to run.
            TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(eType, bIndex);
            TutorialManager.instance.OnOk();
        }
    }
}
