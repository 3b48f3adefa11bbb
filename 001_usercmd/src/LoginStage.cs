/*
 * Loads the Login scene on Begin. On End, it clears avatars and destroys the shop panel.
 */
using UnityEngine;

/// <summary>
/// 登陆状态类
/// </summary>
public class LoginStage : GameStage
{
    public LoginStage()
        : base()
    {

    }

    public override void Begin()
    {
        base.Begin();
        // Loading by name requires a scene called Login in the build.
        Application.LoadLevel("Login");
    }

    public override void Update()
    {
        base.Update();
    }

    public override void End()
    {
        base.End();
        AvatarManager.Instance.Clear();
        Singleton<UIManager>.Instance.DestoryUI(GamePanelResName.ShopPanel);
    }
}
