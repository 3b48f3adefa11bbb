/*
 * Handles login replies. It saves the returned id and account, moves any pending login password
 * into local storage, and picks a random starting role when none is saved. It then records the
 * account in the saved list, connects to the team server, saves prefs, initialises QR sharing and
 * dispatches SVR_IDANDACCOUNT_BACK. The Logo variant runs all of this, then requests relation
 * status and shows any level reward.
 */
using System;
using usercmd;
using UnityEngine;

public class PlayerHandle : Singleton<PlayerHandle>
{
    public uint level;

    public void OnRecordIDAndAccount(RetLoginMsg msg, RetErrorMsg err)
    {
        if (err != null && msg == null)
        {
            Debuger.Log(err.RetCode);
            return;
        }
        LocalDataManager.ID = msg.Id;
        LocalDataManager.PlayerAccount = msg.Account;

        if(NetworkUpdater.LogoPassword.Length > 0)
        {
            LocalDataManager.PlayerPassword = NetworkUpdater.LogoPassword;
            NetworkUpdater.LogoAccount = string.Empty;
            NetworkUpdater.LogoPassword = string.Empty;
        }

        // A CarrerId of 0 means no role is saved; Random.Range with ints excludes its max, so the
        // index is 0 to 4.
        if (LocalDataManager.CarrerId == 0)
        {
            var initRole = new int[] { 101, 201, 301, 401, 501 }; 
            var index = UnityEngine.Random.Range(0, initRole.Length);
            var role = initRole[index];
            LocalDataManager.CarrerId = role;
        }

        // Must follow the password block above, since it saves whatever PlayerPassword now holds.
        LocalDataManager.AddAccount(msg.Id.ToString(), LocalDataManager.PlayerAccount, LocalDataManager.PlayerPassword);
        NetworkUpdater.instance.ConnectTeamSever();
        PlayerPrefs.Save();

        // 初始化分享二维码
        ShareTool.Instance.QRInit();

        EventDispatcher.Instance.DispatchEvent(new LoginEvent(LoginEvent.SVR_IDANDACCOUNT_BACK));
    }

    public void OnRecordIDAndAccountLogo(RetLoginMsg msg, RetErrorMsg err)
    {
        if (err != null && msg == null)
        {
            return;
        }
        OnRecordIDAndAccount(msg, err);

        Singleton<RelationDataModel>.Instance.ReqRelationStatu(null, true);

        var reward = msg.Reward;
        if(reward != null)
        {
            LevelNew.Instance.ShowUI(reward.NewLevel, reward.NewScores);
        }
    }
}
