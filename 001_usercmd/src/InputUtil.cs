/*
 * Provides static input helpers. The raycast methods build a ray from the mouse position through
 * Camera.main or NGUI's UICamera.mainCamera and return false when that camera is missing.
 * UIRaycastTopDepth picks the hit with the greatest NGUI raycast depth. The touch properties read
 * only the first touch.
 */
using UnityEngine;
using System.Collections.Generic;

public class InputUtil {
	
	/// <summary>
	/// Scratch ray shared by every raycast method.
	/// </summary>
	private static Ray _ray;
	/// <summary>
	/// hitInfo is passed by ref but filled through out, so its incoming value is ignored.
	/// </summary>
	public static bool Raycast(ref RaycastHit hitInfo, float distance) {
		if (Camera.main == null) {
			return false;
		}
		_ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		return Physics.Raycast(_ray, out hitInfo, distance);
	}
	
	public static bool Raycast(ref RaycastHit hitInfo, float distance, int layer) {
		if (Camera.main == null) {
			return false;
		}
		
		_ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		return Physics.Raycast(_ray, out hitInfo, distance, layer);
	}
	
	public static bool UIRaycast(ref RaycastHit hitInfo) {
		if (UICamera.mainCamera == null) {
			return false;
		}
		_ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
		// Mask 32 has only bit 5 set, so only colliders on layer index 5 within 100 units are hit.
		return Physics.Raycast(_ray, out hitInfo, 100f, 32);
	}

	public static bool UIRaycastTopDepth(ref RaycastHit hitInfo)
	{
		if (UICamera.mainCamera == null) {
			return false;
		}
		_ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
		
		RaycastHit[] hit = Physics.RaycastAll(_ray,100f, 32);
		
		List<ColliderData> colliderData = new List<ColliderData>();
		ColliderData data = null;
		// A single hit is returned without computing depth.
		if(hit.Length > 1)
		{
			for(int i =0 ; i< hit.Length;++i)
			{
				data = new ColliderData();
				data.m_rayHit = hit[i];
				data.m_Widtget = hit[i].collider.gameObject.GetComponent<UIWidget>();
				data.depth = NGUITools.CalculateRaycastDepth(hit[i].collider.gameObject);
				colliderData.Add(data);
			}
			
			// Sorts by descending depth, so index 0 is the deepest-drawn widget. Physics distance
			// plays no part.
			colliderData.Sort((ColliderData r1,ColliderData r2)=>(r2.depth.CompareTo(r1.depth)));
			hitInfo = colliderData[0].m_rayHit;
			return true;
		}
		else if(hit.Length == 1)
		{
			hitInfo = hit[0];
			return true;
		}
		return false;
	}
	
	private class ColliderData
	{
		public RaycastHit m_rayHit;
		public UIWidget m_Widtget;
		
		public int depth;
	}
	
	public static int ObjLayer(RaycastHit hit) {
		return hit.collider.gameObject.layer;
	}
	
	
	public static bool IsPress
	{
		get
		{
			// Covers Began, Moved and Ended of the first touch. Stationary, Canceled and
			// mouse-only input give false.
			return IsTouchDown || IsTouch || IsTouchUp;
		}
	}
	
	/// <summary>
	/// 鼠标单机
	/// </summary>
	/// <value><c>true</c> if is touch down; otherwise, <c>false</c>.</value>
	public static bool IsTouchDown
	{
		get
		{
			if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
			{
				return true;
			}
			return false;
		}
	}
	/// <value><c>true</c> if is touch; otherwise, <c>false</c>.</value>
	public static bool IsTouch
	{
		get
		{
			if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				return true;
			}
			return false;
		}
	}
	/// <value><c>true</c> if is touch up; otherwise, <c>false</c>.</value>
	public static bool IsTouchUp
	{
		get
		{
			if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				return true;
			}
			return false;
		}
	}
	
	/// <summary>
	/// 触屏移动距离
	/// </summary>
	/// <value>The touch delta position.</value>
	public static Vector2 TouchDeltaPosition
	{
		get
		{
			// Reads the "Mouse X" and "Mouse Y" input axes, not Touch.deltaPosition.
			return new Vector2(Input.GetAxis("Mouse X") ,Input.GetAxis("Mouse Y"));
		}
	}
}
