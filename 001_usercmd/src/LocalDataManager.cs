/*
 * A static cache of locally saved player settings backed by PlayerPrefs. Init loads them into
 * static fields, which the getters return, so Init has to run first. Each setter writes both the
 * field and its key, though only some of them call PlayerPrefs.Save. The saved account list is a
 * single URI-escaped string of "id,account,pass" entries joined by ':', which AddAccount,
 * DeletAccouont and GetAccountList parse.
 */
using System;
using System.Text;
using UnityEngine;

public class LocalDataManager
{
    private const string IDKey = "ID";
    private const string PlayerNameKey = "PlayerName";
    private const string PlayerAccountKey = "PlayerAccount";
    private const string PlayerAccountListKey = "PlayerAccountList";
    private const string PasswordKey = "Password";
    private const string ServerName = "Server";
    private const string Carrer_Id = "carrerId";
    private const string UserIconKey = "userIcon";
    private const string UserTeamNumKey = "userTeamNum"; // 好友双排界面皮肤
    private const string GuideStepsKey = "GuideSteps";
    private const string QRSharePic = "QRSharePic";

    public const string TalkKey = "TalkON";

    private static int server;
    private static ulong id;
    private static int carrerId;
    private static int _skill;
    private static int _userIcon;
    private static int _userTeamNum;
    private static int _guideSteps;
    private static string playerName;
    private static string playerAccount = string.Empty;
    private static bool _isAvatar;
    private static string playerpassword;

    private static bool istalkon = true;

    /// <summary>
    /// QRSharePic is overwritten on every call. The ID is read through ulong.Parse, which throws if
    /// the stored string is not a number. CarrerId is assigned through its property so that Skill
    /// is derived too.
    /// </summary>
    public static void Init()
    {
        PlayerPrefs.SetInt(QRSharePic, 101);
        id = ulong.Parse(PlayerPrefs.GetString(IDKey, "0"));
        playerAccount = PlayerPrefs.GetString(PlayerAccountKey, string.Empty);
        playerpassword = PlayerPrefs.GetString(PasswordKey, string.Empty);
        playerName = PlayerPrefs.GetString(PlayerNameKey, string.Empty);
        server = PlayerPrefs.GetInt(ServerName, 0);
        CarrerId = PlayerPrefs.GetInt(Carrer_Id, 0);
        _guideSteps = PlayerPrefs.GetInt(GuideStepsKey, 0);
        _userIcon = PlayerPrefs.GetInt(UserIconKey, 0);    
        _userTeamNum = PlayerPrefs.GetInt(UserTeamNumKey, 0);

        // A generated name is kept in memory only and not saved, so IsFirstGame stays true until
        // PlayerName is set.
        if(playerName.Length == 0)
        {
            playerName = StrUtil.GetName();
        }

        InitTalk();
    }

    /// <summary>
    /// Checks whether the key exists, not the cached name.
    /// </summary>
    public static bool IsFirstGame
    {
        get
        {
            return !PlayerPrefs.HasKey(PlayerNameKey);
        }
    }

    public static int Server
    {
        get
        {
            return server;
        }
        set
        {
            server = value;
            PlayerPrefs.SetInt(ServerName, server);
        }
    }

    public static ulong ID
    {
        get
        {
            return id;
        }

        set
        {
            id = value;
            PlayerPrefs.SetString(IDKey, id.ToString());
            ReportTool.LocalDataManagerID = id;
        }
    }

    /// <summary>
    /// The field is updated first. If no role config or no Skills string is found, the setter
    /// returns before saving and Skill keeps its old value. Skills must parse as an int.
    /// </summary>
    public static int CarrerId
    {
        get
        {
            return carrerId;
        }
        set
        {
            carrerId = value;
            RoleConfig role_cfg = ConfigManager.Instance.GetRoleConfig(carrerId);
            if (role_cfg == null || string.IsNullOrEmpty(role_cfg.Skills))
                return;
            _skill = int.Parse(role_cfg.Skills);
            PlayerPrefs.SetInt(Carrer_Id, carrerId);
            PlayerPrefs.Save();
        }
    }

    public static int Skill
    {
        get
        {
            return _skill;
        }
    }


    // 用户头像
    public static int UserIcon
    {
        get
        {
            return _userIcon;
        }
        set
        {
            _userIcon = value;
            PlayerPrefs.SetInt(UserIconKey, _userIcon);
            PlayerPrefs.Save();
        }
    }

    // 用户双排界面皮肤
    public static int UserTeamNum
    {
        get
        {
            return _userTeamNum;
        }
        set
        {
            _userTeamNum = value;
            PlayerPrefs.SetInt(UserTeamNumKey, _userTeamNum);
            PlayerPrefs.Save();
        }
    }

    // 引导步骤
    public static int GuideSteps
    {
        get
        {
            return _guideSteps;
        }
        set
        {
            _guideSteps = value;
            PlayerPrefs.SetInt(GuideStepsKey, _guideSteps);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Null or empty names are ignored.
    /// </summary>
    public static string PlayerName
    {
        get
        {
            return playerName;
        }
        set
        {
            if (!string.IsNullOrEmpty(value))
            {
                playerName = value;
                PlayerPrefs.SetString(PlayerNameKey, playerName);
                PlayerPrefs.Save();
            }
        }
    }

    public static bool IsAvatar
    {
        get
        {
            return _isAvatar;
        }
        set
        {
            _isAvatar = value;
        }
    }

    public static string GetShortLink(string account)
    {
        return PlayerPrefs.GetString("shortLink:" + account, string.Empty);
    }

    public static void SetShortLink(string account, string shortLink)
    {
        PlayerPrefs.SetString("shortLink:" + account, shortLink);
    }

    /// <summary>
    /// Reads PlayerPrefs directly; the default of 1 applies only when the key is absent.
    /// </summary>
    public static int QRSharePicNum
    {
        get
        {
            return PlayerPrefs.GetInt(QRSharePic, 1);
        }
        set
        {
            PlayerPrefs.SetInt(QRSharePic, value);
        }
    }



    public static string PlayerAccount
    {
        get
        {
            return playerAccount;
        }
        set
        {
            playerAccount = value;
            PlayerPrefs.SetString(PlayerAccountKey, playerAccount);
            PlayerPrefs.Save();
            ReportTool.LocalDataManagerPlayerAccount = playerAccount;
        }
    }

    /// <summary>
    /// The string is unescaped and then split, e.g. "5,bob,x:7,amy,y" becomes two entries; an empty
    /// store gives an empty array.
    /// </summary>
    public static string[] GetAccountList()
    {
        var list = Uri.UnescapeDataString(PlayerPrefs.GetString(PlayerAccountListKey, string.Empty));
        if(list.Length == 0)
        {
            return new string[0];
        }

        return list.Split(':');
    }

    /// <summary>
    /// An account is matched by its "id," prefix. Prefixing ':' to the whole string lets the first
    /// entry match and stops "15," from matching inside "115,". On a match, the entry is replaced
    /// in place; otherwise the new entry is appended. Empty accounts are ignored.
    /// </summary>
    public static void AddAccount(string id ,string account ,string pass)
    {
        if (string.IsNullOrEmpty(account))
            return;

        var new_value = accountBuild(id, account, pass);

        var searchStr = id + ',';

        var current = Uri.UnescapeDataString(PlayerPrefs.GetString(PlayerAccountListKey, string.Empty));
        if(!(':' + current).Contains(':' + searchStr))
        {
            if (current.Length > 0)
            {
                PlayerPrefs.SetString(PlayerAccountListKey, Uri.EscapeDataString(current + ':' + new_value));
            }
            else
            {
                PlayerPrefs.SetString(PlayerAccountListKey, Uri.EscapeDataString(new_value));
            }
        }
        else
        {
            var array = current.Split(':');
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i].StartsWith(searchStr))
                {
                    array[i] = new_value;
                    current = string.Join(":", array);
                    PlayerPrefs.SetString(PlayerAccountListKey, Uri.EscapeDataString(current));
                    break;
                }
            }
        }
    }

    private static string accountBuild(string id ,string account ,string pass)
    {
        return id + ',' + account + ',' + pass;
    }

    /// <summary>
    /// Refuses the current ID and any empty argument, and ulong.Parse throws on a non-numeric id.
    /// The whole entry text must match: from "5,bob,x:7,amy,y", deleting "5,bob,x" finds no
    /// ":5,bob,x", so it replaces the text and trims the leading ':' to leave "7,amy,y".
    /// </summary>
    public static void DeletAccouont(string id, string account, string pass)
    {
        if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(account) || string.IsNullOrEmpty(pass))
            return;

        var check = ulong.Parse(id);

        if(check == ID)
        {
            return;
        }

        var del_value = accountBuild(id, account, pass);

        var searchStr = id + ',';

        var current = Uri.UnescapeDataString(PlayerPrefs.GetString(PlayerAccountListKey, string.Empty));
        if (current.Contains(searchStr))
        {
            if (current.Contains(":" + del_value))
                current = current.Replace(":" + del_value, string.Empty);
            else
                current = current.Replace(del_value, string.Empty).Trim(':');
            PlayerPrefs.SetString(PlayerAccountListKey, Uri.EscapeDataString(current));
        }
    }

    public static string PlayerPassword
    {
        get
        {
            return playerpassword;
        }
        set
        {
            playerpassword = value;
            PlayerPrefs.SetString(PasswordKey, playerpassword);
        }
    }

    public static bool isReqFriend
    {
        get
        {
            return PlayerPrefs.GetInt("isReqFriend", 0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("isReqFriend", value ? 1 : 0);
        }
    }

    /// <summary>
    /// Keyed by the current ID, so ID must be set before this and isFirstPassword are used.
    /// </summary>
    public static void AddFirstPassword(string value)
    {
        PlayerPrefs.SetString("password:" + ID, value);
    }

    public static bool isFirstPassword(string value)
    {
        if(PlayerPrefs.HasKey("password:" + ID))
        {
            var password = PlayerPrefs.GetString("password:" + ID);
            if(password == value)
            {
                return true;
            }
        }

        return false;
    }

    #region 聊天
    /// <summary>
    /// Treated as on when the key is absent.
    /// </summary>
    public static bool IOSMicModel
    {
        get
        {
            return PlayerPrefs.GetInt("IOSMicModel", 1) > 0 ? true : false;
        }

        set
        {
            PlayerPrefs.SetInt("IOSMicModel", value ? 1 : 0);
        }
    }

    public static bool IsTalkON
    {
        get
        {
            return istalkon;
        }
        // This setter writes only 1 or 0.
        set
        {
            Debuger.Log("Set IsTalkON: " + value);
            PlayerPrefs.SetInt(TalkKey, value ? 1 : 0);
            istalkon = value;
        }
    }

    /// <summary>
    /// Stored 1 turns talk on; stored 2 turns it on only when the device is on a local-area
    /// network; any other value turns it off. The stored value defaults to 1 when absent.
    /// </summary>
    public static void InitTalk()
    {
        istalkon = (GetTalk() == 1 || (GetTalk() == 2 && Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork));
    }

    public static int GetTalk()
    {
        return PlayerPrefs.GetInt(TalkKey, 1);
    }
    #endregion
}
