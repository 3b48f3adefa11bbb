/*
 * Owns the game's four AudioSources, which Start builds as children of a SoundParent object, and
 * plays clips that SoundData picks for a SoundType. Background music loops on its own source. Each
 * effect type goes to a shared source for its category, so a new effect on that source stops
 * whatever it was playing. setAllVol rescales every source from its fixed base volume.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance { get; private set; }
    public AudioSource ASBackGround;
    public AudioSource m_asExplode;
    public AudioSource m_asDeath;
    public AudioSource m_asPut;

    void Awake()
    {
        // The most recent Awake wins. The sources stay null until Start runs, so play calls made
        // before then fail.
        instance = this;
    }

    void Start()
    {
        GameObject soundParent = new GameObject("SoundParent");
        soundParent.transform.parent = transform;

        //背景音乐
        GameObject soundBG = new GameObject("SourceBackGround");
        soundBG.transform.parent = soundParent.transform;
        ASBackGround = soundBG.AddComponent<AudioSource>();
        ASBackGround.loop = true;
        ASBackGround.volume = 0.2f;

        //炸弹爆炸音效
        soundBG = new GameObject("ExplodeSource");
        soundBG.transform.parent = soundParent.transform;
        m_asExplode = soundBG.AddComponent<AudioSource>();
        m_asExplode.loop = false;
        m_asExplode.playOnAwake = false;
        m_asExplode.volume = 0.5f;

        //人物死亡音效
        soundBG = new GameObject("DeadthSource");
        soundBG.transform.parent = soundParent.transform;
        m_asDeath = soundBG.AddComponent<AudioSource>();
        m_asDeath.loop = false;
        m_asDeath.playOnAwake = false;
        m_asDeath.volume = 0.3f;

        //放炸弹
        soundBG = new GameObject("PutSource");
        soundBG.transform.parent = soundParent.transform;
        m_asPut = soundBG.AddComponent<AudioSource>();
        m_asPut.playOnAwake = false;
        m_asPut.loop = false;
        m_asPut.volume = 0.3f;
    }

    public void PlayBack(SoundType type)
    {
        playMusicSound(ASBackGround, SoundData.Instance.GetRandom(type));
    }
    /// <summary>
    /// Always stops the current clip first. A null clip leaves the source silent with no clip
    /// assigned.
    /// </summary>
    void playMusicSound(AudioSource source, AudioClip clip, bool force = false)
    {
        if (source.isPlaying)
        {
            source.Stop();
        }
        if (clip != null)
        {           
                source.clip = clip;
                source.Play();
        }
        else
        {
            source.clip = null;
        }
    }

    public void PlayEffectSound(SoundType type)
    {
        AudioSource source = GetEffectAudioSource(type);
        if (source == null)
            return;
        playMusicSound(source, SoundData.Instance.GetRandom(type));
    }

    AudioSource GetEffectAudioSource(SoundType type)
    {
        // Death and Buff share one source, so each cuts off the other. Types with no mapping, such
        // as Bk, return null, and PlayEffectSound then does nothing.
        if (type == SoundType.Death || type == SoundType.Buff)
        {
            return m_asDeath;
        }

        else if (type == SoundType.Explode)
        {
            return m_asExplode;
        }
        else if (type == SoundType.Put)
        {
            return m_asPut;
        }
        return null;
    }

    public void setAllVol(float vol)
    {
        Debuger.Log("setAllVol:"+vol);
        // The multipliers match the base volumes set in Start, so vol 1 restores the defaults. For
        // example, vol 0.5 gives background 0.1 and explode 0.25.
        ASBackGround.volume = vol * 0.2f;
        m_asExplode.volume = vol * 0.5f;
        m_asDeath.volume = vol * 0.3f;
        m_asPut.volume = vol * 0.3f;
    }
}
