/*
 * Builds the login and password-recovery popups the first time each is asked for, binding each
 * view to a prefab fetched by name. Later calls reuse the same view instance and only call Show.
 */
using UnityEngine;
using usercmd;

public class AccountLoginMgr : Singleton<AccountLoginMgr>
{
    private AccountLoginView _loginView;
    private FindPasswordView _findPsdView;

    public void ShowAccountLogin()
    {
        // The view is created only once; later calls go straight to Show.
        if(_loginView == null)
        {
            _loginView = new AccountLoginView();
            GameObject ObjectView = Singleton<GameResMgr>.Instance.GetUIPrefabByName("Pop_LogonPanel");
            _loginView.SetDisplayObject(ObjectView);
        }
        _loginView.Show();
    }

    public void ShowFindPassword()
    {
        if(_findPsdView == null)
        {
            _findPsdView = new FindPasswordView();
            GameObject ObjectView = Singleton<GameResMgr>.Instance.GetUIPrefabByName("Pop_RetrievedPanel");
            _findPsdView.SetDisplayObject(ObjectView);
        }
        _findPsdView.Show();
    }
}
