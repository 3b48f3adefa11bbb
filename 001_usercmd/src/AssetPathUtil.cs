/*
 * Central table of resource locations: fixed bundle paths, folder prefixes that name assets inside
 * bundles, and a file URL into the persistent data folder. The Get methods just prepend the
 * matching prefix.
 */
using UnityEngine;


/// <summary>
/// AssetBuncle包目录
/// </summary>
public class AssetPathUtil
{
    /// <summary>
    /// The readonly entries are bundle paths; the prefixes below are plain statics, so any code can
    /// reassign them.
    /// </summary>
    public static readonly string PROP_RES_URL = @"common/npc/boll.unity3d";
    public static readonly string NPC_RES_URL = @"common/npc/npc.unity3d";
    public static readonly string MOUNT_RES_URL = @"common/npc/mount.unity3d";
    public static readonly string ROLE_RES_URL = @"common/npc/role.unity3d";
    public static readonly string SCENE_RES_URL = @"common/scene/";


    public static string UIPREFAB_PATH = "UI/";
    public static string CONFIG_PATH = "config/";
    public static string NPC_PATH = "npc/";
    public static string BOLL_PATH = "npc/boll/";
    public static string ROLE_PATH = "npc/role/";

    public static string SOUND_PATH = "Voice/";
    public static string ICON = "UI/Picture/";
    public static string SKILL_PREVIEW = "UI/preview/";

    /// <summary>
    /// Built once when the class is first used, from persistentDataPath and the platform string,
    /// ending in "/vercache/&lt;platform&gt;/common/".
    /// </summary>
    public static readonly string Local_Url = "file://" + UnityEngine.Application.persistentDataPath + "/vercache/"+platform.platformString+"/" + @"common/";


    public static string GetGameXmlPath(string name)
    {
        return CONFIG_PATH + name;
    }

    public static string GetGameUIPath(string name)
    {
        return UIPREFAB_PATH + name;
    }

    public static string GetGameNpcPath(string name)
    {
        return NPC_PATH + name;
    }

    public static string GetGameRolePath(string name)
    {
        return ROLE_PATH + name;
    }

    public static string GetGamePropPath(string name)
    {
        return BOLL_PATH + name;
    }

    public static string GetGameMountPath(string name)
    {
        // Mount names resolve under the same npc/ prefix as NPCs, not under a separate folder.
        return NPC_PATH + name;
    }

    public static string GetGameScenePath(string mapID)
    {
        // Adds ".assetbundle", unlike GetScenePath below, which returns the name unchanged after
        // the prefix.
        return SCENE_RES_URL + mapID + ".assetbundle";
    }


	//---------------------------------------client
    public static string GetScenePath(string name)
    {
        return SCENE_RES_URL + name;
    }

    public static string GetSoundPath(string name)
    {
        return SOUND_PATH + name;
    }

    public static string GetIconPath(string name)
    {
        return ICON + name;
    }

    public static string GetSkillPreviewPath(string name)
    {
        return SKILL_PREVIEW + name;
    }

    public static string GetAvatarPath(string character, string name)
    {
        // ("hero", "a.png") gives Local_Url + "role/hero/a.png"; a null or empty character gives
        // "role/a.png".
        string type = !string.IsNullOrEmpty(character) ? character + "/" : string.Empty;
        return Local_Url + @"role/" + type + name;
    }
}
