/*
 * Looks up the share-coin popup's buttons, inputs, labels and QR-code texture by object name and
 * caches them in public fields for other code to wire up and fill. Init must run before any field
 * is read, because every field stays null until then.
 */
using UnityEngine;
/// <summary>
///  script create code--UI界面代码自动生成类
///  窗口Pop_ShareCoinPanel的代码生成类 
/// </summary>
public class Pop_ShareCoinPanel : UIbase
{	
	public GameObject GameObj__Obtain;
	public GameObject Button_Copy;
	public GameObject Button_Save;
	public GameObject Button_Left;
	public GameObject Button_Right;
	public GameObject GameObj_Findpanel;
	public UIInput Input_UserName;
	public UIInput Input_PhoneNum;
	public UILabel Label_URL;
	public GameObject Button_Find;
	public UILabel Label_TodayCount;
	public UILabel Label_TotalCount;
	public GameObject Button_FindBBtUrlTip;
	public GameObject Button_FindBack;
	public GameObject GameObj_Common;
	public UITexture Texture_QRCode;
	public GameObject Button_Close;
	 

	#region 生成的代码禁止手动修改

	public override void Init () 
	{		
		// Falls back to the logic base's root object so the named lookups below have a root when
		// the panel was not given one.
		if( m_gameobj == null )
		{
			m_gameobj = _OPLogicBase.m_gameObj;
		}
		
		GameObj__Obtain = _OPLogicBase.GetGameObject("GameObj__Obtain");
		GameObj_Findpanel = _OPLogicBase.GetGameObject("GameObj_Findpanel");
		Button_Copy = _OPLogicBase.GetGameObject("Button_Copy");
		Button_Save = _OPLogicBase.GetGameObject("Button_Save");
		Button_Left = _OPLogicBase.GetGameObject("Button_Left");
		Button_Right = _OPLogicBase.GetGameObject("Button_Right");
		// GetComponent is chained straight onto each lookup, so a child that lacks its UIInput,
		// UILabel or UITexture leaves that field null.
		Input_UserName = _OPLogicBase.GetGameObject("Input_UserName").GetComponent<UIInput>();
		Input_PhoneNum = _OPLogicBase.GetGameObject("Input_PhoneNum").GetComponent<UIInput>();
		Label_URL = _OPLogicBase.GetGameObject("Label_URL").GetComponent<UILabel>();
		Button_Find = _OPLogicBase.GetGameObject("Button_Find");
		Label_TodayCount = _OPLogicBase.GetGameObject("Label_TodayCount").GetComponent<UILabel>();
		Label_TotalCount = _OPLogicBase.GetGameObject("Label_TotalCount").GetComponent<UILabel>();
		Button_FindBBtUrlTip = _OPLogicBase.GetGameObject("Button_FindBBtUrlTip");
		Button_FindBack = _OPLogicBase.GetGameObject("Button_FindBack");
		GameObj_Common = _OPLogicBase.GetGameObject("GameObj_Common");
		Texture_QRCode = _OPLogicBase.GetGameObject("Texture_QRCode").GetComponent<UITexture>();
		Button_Close = _OPLogicBase.GetGameObject("Button_Close");
	}

	#endregion
}
