/*
 * Hosts a two-step registration form: step one collects a phone number and hands it to step two,
 * which takes the verification code, while the title shows the current step. Opening the panel
 * always restarts at step one, and step two's back action returns there. The off button closes the
 * whole panel.
 */
using UnityEngine;
using usercmd;

public class RegisterACountPanel : UIbase
{
    private UILabel _titleLabel;
    private RegisterAcountFirstStep _firstStep;
    private RegisterAccountSecondStep _secondStep;
    private string _bindingPhoneStr;

    private GameObject _backObj;

    public override void Init()
    {
        base.Init();

        _firstStep = new RegisterAcountFirstStep();
        _firstStep.SetDisplayObject(_OPLogicBase.GetGameObject("GameObj_PageOne"));
        _firstStep.m_nextAction = InputPhoneNumBack;

        _secondStep = new RegisterAccountSecondStep();
        _secondStep.SetDisplayObject(_OPLogicBase.GetGameObject("GameObj_PageTwo"));
        _secondStep.m_backAction = InputKeyBack;

        _titleLabel = _OPLogicBase.GetComponent<UILabel>("Label_Title");

        _backObj = _OPLogicBase.GetGameObject("Button_OFF");
        UIEventListener.Get(_backObj).onClick = OnExit;
    }

    private void OnExit(GameObject go)
    {
        UIManager.Instance.CloseUI(GamePanelResName.Register);
    }

    public override void ShowUI(string uiName, object arg = null)
    {
        base.ShowUI(uiName, arg);

        _secondStep.Hide();
        _firstStep.Show();
        _titleLabel.text = "新用户注册(1/2)";
    }

    private void InputPhoneNumBack(string phoneNum)
    {
        _bindingPhoneStr = phoneNum;
        _firstStep.Hide();
        // The number passed here becomes step two's Show argument, which decides whether its
        // countdown resets.
        _secondStep.Show(_bindingPhoneStr);
        _titleLabel.text = "新用户注册(2/2)";
    }

    private void InputKeyBack()
    {
        _secondStep.Hide();
        _firstStep.Show();
        _titleLabel.text = "新用户注册(1/2)";
    }
}
