/*
 * Opens the account-modify popup, creating its view from the Pop_UpdateUserPanel prefab on the
 * first call and reusing that same view afterwards; each call passes step to Show.
 */
using UnityEngine;

public class AccountModifyMgr : Singleton<AccountModifyMgr>
{
    private AccountModifyView _accountModifyView;
    public AccountModifyMgr()
    {

    }

    public void ShowAccountModifyView(int step = 0)
    {
        if (_accountModifyView == null)
        {
            _accountModifyView = new AccountModifyView();
            GameObject uiAccountModifyView = Singleton<GameResMgr>.Instance.GetUIPrefabByName("Pop_UpdateUserPanel");
            _accountModifyView.SetDisplayObject(uiAccountModifyView);
        }
       _accountModifyView.Show(step);
    }


}
