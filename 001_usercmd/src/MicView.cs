/*
 * Drives a voice-chat HUD by polling state every frame rather than reacting to events. Start
 * creates an OPLogicBase bound to this object, and InitView uses it to look up every widget by
 * name and wire three click handlers. Update reads recording data from MicPhoneCenterPlugins or
 * MicPhoneCenter and swaps between a recording display (countdown and volume sliders) and an idle
 * mic icon. It also shows who is speaking, whether to offer a follow button, and that speaker's
 * mute state. Speaking costs come back through OnMic, which sets BattleDataModel.m_blIsSpeaked,
 * and CheckRecordCost reads that flag to choose the Free or NotFree marker.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using usercmd;

public class MicView : MonoBehaviour
{
    private OPLogicBase _opLogic;
    private GameObject _startSpeakObj;
    private GameObject _freeObj;
    private UISprite _micSprite;
    private UILabel _speakTimeLabel;
    private GameObject _speakCostObj;
    private GameObject _notFreeObj;
    private UILabel _micCostLabel;
    private UIPlayTween _costTween;
    private UISlider _rightVolSlider;
    private UISlider _leftVolSlider;
    private UILabel _sliderLabel;
    private GameObject _reMicingObj;
    private GameObject _addFollowObj;
    private GameObject _openOrCloseObj;
    private UILabel _openOrCloseLabel;
    private UILabel _speakUserLabel;
    private UISprite _speakerBGSprite;
    private GameObject _speakInfoObj;
    private GameObject _speakNotObj;
    /// <summary>
    /// Set by Update while recording and cleared when idle; Mic ignores clicks while it is true.
    /// </summary>
    private bool _blIsTalking;
    /// <summary>
    /// Maps a speaker's player ID to whether the follow button should be offered. A missing ID
    /// means the button is shown.
    /// </summary>
    private Dictionary<ulong, bool> _dictFollows;
    private UIPlayTween _addFollowTween;

    private void Start()
    {
        this._opLogic = new OPLogicBase();
        // The object must be assigned before InitView, because every name lookup there goes
        // through _opLogic.
        this._opLogic.m_gameObj = base.gameObject;
        this._dictFollows = new Dictionary<ulong, bool>();
        this.InitView();
    }

    private void InitView()
    {
        this._startSpeakObj = this._opLogic.GetGameObject("Button_Mic");
        this._freeObj = this._opLogic.GetGameObject("Free");
        this._micSprite = this._opLogic.GetComponent<UISprite>("Sprite_Mic");
        this._speakTimeLabel = this._opLogic.GetComponent<UILabel>("Label_MicTime");
        this._speakCostObj = this._opLogic.GetGameObject("MicCost");
        this._notFreeObj = this._opLogic.GetGameObject("NotFree");
        this._micCostLabel = this._opLogic.GetComponent<UILabel>("MicCost");
        this._costTween = this._opLogic.GetComponent<UIPlayTween>("MicCost");
        this._rightVolSlider = this._opLogic.GetComponent<UISlider>("GameObj_VolR");
        this._leftVolSlider = this._opLogic.GetComponent<UISlider>("GameObj_VolL");
        this._sliderLabel = this._opLogic.GetComponent<UILabel>("Label_Mic");
        this._reMicingObj = this._opLogic.GetGameObject("ReMicing");
        this._addFollowObj = this._opLogic.GetGameObject("Attention");
        this._openOrCloseObj = this._opLogic.GetGameObject("NotMicBtn");
        this._openOrCloseLabel = this._opLogic.GetComponent<UILabel>("Lable_Btn");
        this._speakUserLabel = this._opLogic.GetComponent<UILabel>("Label_MicingName");
        this._speakerBGSprite = this._opLogic.GetComponent<UISprite>("GameObj_MicingBG");
        this._speakInfoObj = this._opLogic.GetGameObject("GameObj_Micing");
        this._speakNotObj = this._opLogic.GetGameObject("Sprite_Not");
        // The follow button's own tween hides the button when it finishes, so a successful follow
        // plays out and then disappears.
        this._addFollowTween = this._addFollowObj.GetComponent<UIPlayTween>();
        this._addFollowTween.onFinished.Add(new EventDelegate(new EventDelegate.Callback(this.OnAttentionOver)));
        UIEventListener.Get(this._startSpeakObj).onClick = new UIEventListener.VoidDelegate(this.Mic);
        UIEventListener.Get(this._addFollowObj).onClick = new UIEventListener.VoidDelegate(this.OnAddFollow);
        UIEventListener.Get(this._openOrCloseObj).onClick = new UIEventListener.VoidDelegate(this.OnOpenOrCloseObj);
        // The cost label stays hidden until OnMic reports a non-zero cost.
        this._micCostLabel.gameObject.SetActive(false);
        // Sets only the starting visibility; Update re-checks the mic button every frame.
        this._startSpeakObj.SetActive(MicPhoneCenter.isOpenMic);
        this.CheckRecordCost();
    }

    public void OnAttentionOver()
    {
        this._addFollowTween.gameObject.SetActive(false);
    }

    private void OnAddFollow(GameObject go)
    {
        // The follow request is sent only while someone is speaking, which means a non-zero
        // TalkingPlayerID.
        if (MicPhoneCenter.instance.TalkingPlayerID != 0uL)
        {
            NetworkUpdater.instance.HttpAddFollow(delegate (RetErrorMsg err)
            {
                if (err.RetCode == 0u)
                {
                    this._addFollowObj.SetActive(false);
                    this._addFollowTween.Play(true);
                }
            }, MicPhoneCenter.instance.TalkingPlayerID);
        }
        // Runs at click time without waiting for the reply, even when the ID is 0. The next time
        // this speaker's panel opens, Update then keeps the follow button hidden.
        this._dictFollows[MicPhoneCenter.instance.TalkingPlayerID] = false;
    }

    private void OnOpenOrCloseObj(GameObject go)
    {
        ulong talkingPlayerID = MicPhoneCenter.instance.TalkingPlayerID;
        // The visibility of the mute marker is the current state: hidden means this click mutes
        // the speaker, shown means it unmutes. SpeakBanedDic stores 1 for muted and 0 for unmuted,
        // and Update reads it back when isUseNoMicNew is set.
        if (!this._speakNotObj.activeInHierarchy)
        {
            if (MicPhoneCenter.instance.SpeakBanedDic.ContainsKey(talkingPlayerID))
            {
                MicPhoneCenter.instance.SpeakBanedDic[talkingPlayerID] = 1;
            }
            else
            {
                MicPhoneCenter.instance.SpeakBanedDic.Add(talkingPlayerID, 1);
            }
            MicPhoneCenter.instance.ShieldSpeakMic(talkingPlayerID);
            this._speakNotObj.SetActive(true);
            // The server result is ignored; the local dictionary and marker have already been
            // updated.
            NetworkUpdater.instance.ToBanVoice(delegate (RetErrorMsg err)
            {
            }, talkingPlayerID, Singleton<BattleDataModel>.Instance.m_uintRoomID);
            if (this._openOrCloseLabel != null)
            {
                this._openOrCloseLabel.text = LanguageManager.GetLanguage(4432);
            }
        }
        else
        {
            if (MicPhoneCenter.instance.SpeakBanedDic.ContainsKey(talkingPlayerID))
            {
                MicPhoneCenter.instance.SpeakBanedDic[talkingPlayerID] = 0;
            }
            else
            {
                MicPhoneCenter.instance.SpeakBanedDic.Add(talkingPlayerID, 0);
            }
            MicPhoneCenter.instance.BackShieldSpeakMic(talkingPlayerID);
            this._speakNotObj.SetActive(false);
            NetworkUpdater.instance.ToUnBanVoice(delegate (RetErrorMsg err)
            {
            }, talkingPlayerID, Singleton<BattleDataModel>.Instance.m_uintRoomID);
            if (this._openOrCloseLabel != null)
            {
                this._openOrCloseLabel.text = LanguageManager.GetLanguage(4431);
            }
        }
    }

    private void Mic(GameObject go)
    {
        // A second click during an active recording is dropped.
        if (this._blIsTalking)
        {
            return;
        }
        Hero mHero = Singleton<PlayerMgr>.Instance.m_hero;
        // There is no speaking while the local hero is missing, has no behaviour data, or is dead.
        if (mHero == null || mHero.BHTreeData == null || mHero.BHTreeData.m_blIsDead)
        {
            return;
        }
        if (!LocalDataManager.IsTalkON)
        {
            Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage(1746), PopType.Common);
            return;
        }
        // A request is sent only when this client is not recording and nobody else holds the mic.
        // The server reply reaches OnMic with the cost.
        if (!MicPhoneCenter.instance.isRecording && !MicPhoneCenter.instance.isTalking)
        {
            NetworkUpdater.instance.ToSpeak(new Action<int>(this.OnMic));
        }
    }

    /// <summary>
    /// Records that the player has spoken, so that CheckRecordCost switches from Free to NotFree
    /// outside TEAM mode. A cost of 5 shows "-5" and plays the cost tween. A cost of 0 only sets
    /// the flag.
    /// </summary>
    public void OnMic(int cost)
    {
        Singleton<BattleDataModel>.Instance.m_blIsSpeaked = true;
        if (cost > 0)
        {
            this._notFreeObj.SetActive(true);
            this._micCostLabel.text = "-" + cost;
            this._costTween.gameObject.SetActive(true);
            this._costTween.Play(true);
        }
    }

    private void Update()
    {
        // In WATCHING mode the mic button is forced hidden every frame. Otherwise it is re-shown
        // whenever isOpenMic is true; this code does not hide it when isOpenMic becomes false.
        if (Singleton<BattleDataModel>.Instance.m_intBattleMode == BattleType.WATCHING)
        {
            if (this._startSpeakObj.activeInHierarchy)
            {
                this._startSpeakObj.SetActive(false);
            }
        }
        else if (MicPhoneCenter.isOpenMic && !this._startSpeakObj.activeInHierarchy)
        {
            this._startSpeakObj.SetActive(true);
        }
        bool isRecording = false;
        bool isLiving = false;
        float leftTime = 0f;
        float recordVolume = 0f;
        bool isTalkON = LocalDataManager.IsTalkON;
        bool isTalking = MicPhoneCenter.instance.isTalking;
        // The plugin audio path and MicPhoneCenter expose the same four values, so the rest of
        // Update does not depend on which one is in use. isTalking always comes from
        // MicPhoneCenter.
        if (MicPhoneCenterPlugins.isUsePluginsAudio)
        {
            isRecording = MicPhoneCenterPlugins.instance.isRecording;
            leftTime = MicPhoneCenterPlugins.instance.leftTime;
            recordVolume = MicPhoneCenterPlugins.instance.RecordVolume;
            isLiving = MicPhoneCenterPlugins.instance.isLiving;
        }
        else
        {
            isRecording = MicPhoneCenter.instance.isRecording;
            leftTime = MicPhoneCenter.instance.leftTime;
            recordVolume = MicPhoneCenter.instance.RecordVolume;
            isLiving = MicPhoneCenter.instance.isLiving;
        }
        if (isRecording)
        {
            // The activeInHierarchy checks avoid calling SetActive on every frame when nothing has
            // changed.
            if (!this._speakTimeLabel.gameObject.activeInHierarchy)
            {
                this._speakTimeLabel.gameObject.SetActive(true);
            }
            // The remaining time is truncated, not rounded; 7.9 shows as "7".
            this._speakTimeLabel.text = ((int)leftTime).ToString();
            if (!this._rightVolSlider.gameObject.activeInHierarchy)
            {
                this._rightVolSlider.gameObject.SetActive(true);
            }
            // Mathf.Lerp clamps t to 0..1. At 60 fps t is 0.5, so the slider closes half the gap
            // to the volume each frame. At 30 fps or slower t reaches 1 and the slider jumps
            // straight to the volume.
            this._rightVolSlider.value = Mathf.Lerp(this._rightVolSlider.value, recordVolume, Time.deltaTime * 30f);
            if (!this._leftVolSlider.gameObject.activeInHierarchy)
            {
                this._leftVolSlider.gameObject.SetActive(true);
            }
            if (!this._reMicingObj.activeInHierarchy)
            {
                this._reMicingObj.SetActive(true);
            }
            if (!this._sliderLabel.gameObject.activeInHierarchy)
            {
                this._sliderLabel.gameObject.SetActive(true);
            }
            this._leftVolSlider.value = Mathf.Lerp(this._leftVolSlider.value, recordVolume, Time.deltaTime * 30f);
            // Appends the countdown in brackets to the localized text, for example "(7)".
            this._sliderLabel.text = LanguageManager.GetLanguage("731") + string.Format("({0})", this._speakTimeLabel.text);
            // The Free and NotFree markers are hidden during recording, and CheckRecordCost
            // restores them once the recording ends.
            this.HideRecordCost();
            this._blIsTalking = true;
            if (this._micSprite.gameObject.activeInHierarchy)
            {
                this._micSprite.gameObject.SetActive(false);
            }
            if (Singleton<PlayerMgr>.Instance.m_hero != null)
            {
                Singleton<PlayerMgr>.Instance.m_hero.ShowSpeakStatu(true);
            }
        }
        else
        {
            if (!this._micSprite.gameObject.activeInHierarchy)
            {
                this._micSprite.gameObject.SetActive(true);
            }
            // The icon is green only when nobody else is speaking and the local talk setting is
            // on; in every other case it is gray.
            this._micSprite.color = ((!isTalking && isTalkON) ? Color.green : Color.gray);
            if (this._speakTimeLabel.gameObject.activeInHierarchy)
            {
                this._speakTimeLabel.gameObject.SetActive(false);
            }
            this.CheckRecordCost();
            if (this._rightVolSlider.gameObject.activeInHierarchy)
            {
                this._rightVolSlider.gameObject.SetActive(false);
            }
            if (this._leftVolSlider.gameObject.activeInHierarchy)
            {
                this._leftVolSlider.gameObject.SetActive(false);
            }
            if (this._reMicingObj.activeInHierarchy)
            {
                this._reMicingObj.SetActive(false);
            }
            if (this._sliderLabel.gameObject.activeInHierarchy)
            {
                this._sliderLabel.gameObject.SetActive(false);
            }
            this._blIsTalking = false;
            if (Singleton<PlayerMgr>.Instance.m_hero != null)
            {
                Singleton<PlayerMgr>.Instance.m_hero.ShowSpeakStatu(false);
            }
        }
        // The setup block runs only on the frame the info panel goes from hidden to shown. The
        // speaker's name, follow button and mute state are therefore read once per speaking turn,
        // not every frame.
        if (MicPhoneCenter.instance.isTalking)
        {
            if (!this._speakInfoObj.activeInHierarchy)
            {
                this._speakInfoObj.SetActive(true);
                this._speakUserLabel.text = MicPhoneCenter.instance.TalkingPlayerName;
                // Turning the label object off and on again runs its disable and enable handlers,
                // so it refreshes with the new name.
                this._speakUserLabel.gameObject.SetActive(false);
                this._speakUserLabel.gameObject.SetActive(true);
                bool showFollow = true;
                if (this._dictFollows.ContainsKey(MicPhoneCenter.instance.TalkingPlayerID))
                {
                    showFollow = this._dictFollows[MicPhoneCenter.instance.TalkingPlayerID];
                }
                this._addFollowObj.SetActive(showFollow);
                Player playerWithUID = Singleton<PlayerMgr>.Instance.GetPlayerWithUID(MicPhoneCenter.instance.TalkingPlayerID);
                if (playerWithUID != null)
                {
                    playerWithUID.ShowSpeakStatu(true);
                }
                // The child tweens are rewound, and the object is re-enabled, so the follow button
                // animates from its start for each new speaker.
                if (this._addFollowObj.activeInHierarchy)
                {
                    MicView.ResetTween(this._addFollowObj.GetComponentsInChildren<UITweener>(true));
                    this._addFollowObj.SetActive(false);
                    this._addFollowObj.SetActive(true);
                }
                // With isUseNoMicNew set, a per-player entry in SpeakBanedDic takes priority. If
                // there is none, the room-wide IsBaned flag (1) decides. Without the flag, the
                // marker depends only on NoSpeakList.
                if (MicPhoneCenterPlugins.isUseNoMicNew)
                {
                    if (MicPhoneCenter.instance.SpeakBanedDic.ContainsKey(MicPhoneCenter.instance.TalkingPlayerID))
                    {
                        int banState = MicPhoneCenter.instance.SpeakBanedDic[MicPhoneCenter.instance.TalkingPlayerID];
                        if (banState == 1)
                        {
                            this._speakNotObj.SetActive(true);
                            if (this._openOrCloseLabel != null)
                            {
                                this._openOrCloseLabel.text = LanguageManager.GetLanguage(4432);
                            }
                        }
                        else
                        {
                            this._speakNotObj.SetActive(false);
                            if (this._openOrCloseLabel != null)
                            {
                                this._openOrCloseLabel.text = LanguageManager.GetLanguage(4431);
                            }
                        }
                    }
                    else if (MicPhoneCenter.instance.IsBaned == 1u)
                    {
                        this._speakNotObj.SetActive(true);
                        if (this._openOrCloseLabel != null)
                        {
                            this._openOrCloseLabel.text = LanguageManager.GetLanguage(4432);
                        }
                    }
                    else
                    {
                        this._speakNotObj.SetActive(false);
                        if (this._openOrCloseLabel != null)
                        {
                            this._openOrCloseLabel.text = LanguageManager.GetLanguage(4431);
                        }
                    }
                    // Places the mute button after the name label, with extra room when the follow
                    // button is showing. A name 100 wide gives x = 170 with the follow button and
                    // x = 135 without it.
                    if (this._addFollowObj != null && this._addFollowObj.activeInHierarchy)
                    {
                        this._openOrCloseObj.transform.localPosition = new Vector3(this._speakUserLabel.width + 70f, 0f, 0f);
                    }
                    else
                    {
                        this._openOrCloseObj.transform.localPosition = new Vector3(this._speakUserLabel.width + 35f, 0f, 0f);
                    }
                }
                else if (MicPhoneCenter.instance.NoSpeakList.IndexOf(MicPhoneCenter.instance.TalkingPlayerID) != -1)
                {
                    this._speakNotObj.SetActive(true);
                }
                else
                {
                    this._speakNotObj.SetActive(false);
                }
            }
        }
        else if (this._speakInfoObj.activeInHierarchy)
        {
            this._speakInfoObj.SetActive(false);
            this._speakUserLabel.text = string.Empty;
            Player playerWithUID2 = Singleton<PlayerMgr>.Instance.GetPlayerWithUID(MicPhoneCenter.instance.TalkingPlayerID);
            if (playerWithUID2 != null)
            {
                playerWithUID2.ShowSpeakStatu(false);
            }
        }
    }

    /// <summary>
    /// Rewinds every tween in the array to its start; a null or empty array does nothing.
    /// </summary>
    public static void ResetTween(UITweener[] mTweens)
    {
        if (mTweens == null)
        {
            return;
        }
        if (mTweens.Length == 0)
        {
            return;
        }
        int i = 0;
        int count = mTweens.Length;
        while (i < count)
        {
            mTweens[i].ResetToBeginning();
            i++;
        }
    }

    /// <summary>
    /// Outside TEAM mode, Free shows until the player has spoken and NotFree shows afterwards. In
    /// TEAM mode both are hidden. Each object is toggled only when its state differs from the one
    /// wanted.
    /// </summary>
    private void CheckRecordCost()
    {
        if (Singleton<BattleDataModel>.Instance.m_intBattleMode != BattleType.TEAM)
        {
            bool isFree = !Singleton<BattleDataModel>.Instance.m_blIsSpeaked;
            if (this._freeObj.activeInHierarchy != isFree)
            {
                this._freeObj.SetActive(isFree);
            }
            // NotFree should be active exactly when isFree is false, so equality here means its
            // state is wrong.
            if (this._notFreeObj.activeInHierarchy == isFree)
            {
                this._notFreeObj.SetActive(!isFree);
            }
        }
        else
        {
            this.HideRecordCost();
        }
    }

    private void HideRecordCost()
    {
        if (this._notFreeObj.activeInHierarchy)
        {
            this._notFreeObj.SetActive(false);
        }
        if (this._freeObj.activeInHierarchy)
        {
            this._freeObj.SetActive(false);
        }
    }
}
