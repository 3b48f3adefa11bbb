/*
 * Binds the role-selection popup's grid and item template by name. Init first falls back to the
 * logic base's root object when no root is set.
 */
using UnityEngine;
/// <summary>
///  script create code--UI界面代码自动生成类
///  窗口Pop_SelectRolePanel的代码生成类 
/// </summary>
public class Pop_SelectRolePanel : UIbase
{	
	public UIGrid Grid_Role;
	public GameObject RoleCarrerItem;
	 

	#region 生成的代码禁止手动修改

	public override void Init () 
	{		
		if( m_gameobj == null )
		{
			m_gameobj = _OPLogicBase.m_gameObj;
		}
		
		Grid_Role = _OPLogicBase.GetGameObject("Grid_Role").GetComponent<UIGrid>();
		RoleCarrerItem = _OPLogicBase.GetGameObject("RoleCarrerItem");
	}

	#endregion
}
