// Loads players' role models. Create returns a GameAvatar at once and the model comes to the
// callback from Update on a later frame (MainEntry calls Update every frame); outside dev mode the
// role bundle is loaded first. Delete and Clear destroy the models and drop waiting callbacks.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AvatarManager : Singleton<AvatarManager>
{
    private List<GameAvatar> _avatars = new List<GameAvatar>();
    private bool _roleResLoading;
    private bool _roleResReady;

    /// <param name="args">the player's id and career id</param>
    /// <param name="onLoaded">gets the model, or null when it cannot be made</param>
    public GameAvatar Create(List<string> args, Action<GameObject> onLoaded)
    {
        GameAvatar avatar = new GameAvatar(args[0], int.Parse(args[1]), onLoaded);
        _avatars.Add(avatar);
        return avatar;
    }

    public void Update()
    {
        if (!_avatars.Exists(avatar => avatar.IsReadyToLoad) || !CheckRoleRes())
        {
            return;
        }
        // A callback may create or delete avatars.
        foreach (GameAvatar avatar in _avatars.ToArray())
        {
            if (avatar.IsReadyToLoad && _avatars.Contains(avatar))
            {
                avatar.Load();
            }
        }
    }

    public void Delete(GameAvatar avatar)
    {
        if (avatar == null)
        {
            return;
        }
        _avatars.Remove(avatar);
        avatar.Dispose();
    }

    public void Delete(string id)
    {
        foreach (GameAvatar avatar in _avatars.FindAll(item => item.m_id == id))
        {
            Delete(avatar);
        }
    }

    public void Clear()
    {
        foreach (GameAvatar avatar in _avatars.ToArray())
        {
            avatar.Dispose();
        }
        _avatars.Clear();
    }

    /// <summary>
    /// True when role models can be made: always in dev mode (Resources), otherwise once the role
    /// bundle has loaded.
    /// </summary>
    private bool CheckRoleRes()
    {
        if (MainEntry.m_flIsDev || _roleResReady)
        {
            return true;
        }
        if (!_roleResLoading)
        {
            _roleResLoading = true;
            Singleton<GameResMgr>.Instance.LoadRoleAssetBundler(() => { _roleResReady = true; });
        }
        return _roleResReady;
    }
}
