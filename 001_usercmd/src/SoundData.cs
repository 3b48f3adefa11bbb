/*
 * Maps each SoundType to a list of clip names, and loads and caches the AudioClips behind those
 * names only when they are first needed. SoundManager calls GetRandom for a type. GetRandom picks
 * an index, turns it into a name through resDic, and fetches the clip through the name cache,
 * loading it from ResManager on first use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SoundData
{
    public Dictionary<SoundType, List<string>> resDic;
    public Dictionary<string, AudioClip> audioClipDic;
    static SoundData _instance = null;
    public static SoundData Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SoundData();
            }
            return _instance;
        }

    }


    SoundData()
    {
        resDic = new Dictionary<SoundType, List<string>>();
        audioClipDic = new Dictionary<string, AudioClip>();
        Init();
    }

    /// <summary>
    /// This uses Dictionary.Add, and the constructor has already called it once, so a second call
    /// throws on the types already registered. Each type maps to a single name.
    /// </summary>
    public void Init()
    {
        List<string> soundNames = new List<string>();
        soundNames.Add("BG");
        resDic.Add(SoundType.Bk, soundNames);

        soundNames = new List<string>();
        soundNames.Add("death");
        resDic.Add(SoundType.Death, soundNames);

        soundNames = new List<string>();
        soundNames.Add("blast");
        resDic.Add(SoundType.Explode, soundNames);

        soundNames = new List<string>();
        soundNames.Add("put");
        resDic.Add(SoundType.Put, soundNames);

        soundNames = new List<string>();
        soundNames.Add("buff");
        resDic.Add(SoundType.Buff, soundNames);
    }

    public AudioClip GetClip(string soundName)
    {
        AudioClip clip = new AudioClip();
        if (audioClipDic.ContainsKey(soundName))
        {
            clip = audioClipDic[soundName];
        }
        else
        {
            // Only non-null clips are cached, so a missing name is looked up and logged again on
            // every call.
            clip = ResManager.GetResouse<AudioClip>(soundName);
            if (clip != null)
                audioClipDic.Add(soundName,clip);
            else
                Debuger.Log("找不到音频："+soundName);
        }
        return clip;
    }

    public AudioClip GetClip(SoundType type, int resID)
    {
        // resID must not be negative. An index at or past the list size, or an unknown type, falls
        // through to an empty clip.
        if (resDic.ContainsKey(type) && resID < resDic[type].Count)
        { 
            return GetClip(resDic[type][resID]);
        }
        return new AudioClip();
    }

    public AudioClip GetRandom(SoundType type)
    {
        if (resDic.ContainsKey(type) && resDic.ContainsKey(type))
        { 
            return GetClip(type, UnityEngine.Random.Range(0, resDic[type].Count));
        }
        return null;
    }
}
