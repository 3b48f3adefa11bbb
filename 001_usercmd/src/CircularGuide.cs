/*
 * Lays out the active children on a circular arc around this object's local origin, at distance
 * Radius and spaced Angle degrees apart. Angle 0 points along +Y and positive angles turn toward
 * +X, because x uses Sin and y uses Cos. Reposition centres the fan on angle 0 and turns each
 * child outward. Reposition2 places children alternately on each side of the centre and does not
 * rotate them.
 */
using UnityEngine;

public class CircularGuide : MonoBehaviour {

	public float Radius = 20;
	public float Angle = 20;

	// Use this for initialization
	void Start () 
	{
	
	}

	[ContextMenu("Execute")]
	public void Reposition()
	{
		Transform myTrans = transform;
		int index = 0;
		float angle = 0f;
		for (int i = 0, imax = myTrans.childCount; i < imax; ++i)
		{
			Transform child = myTrans.GetChild(i);
			
			if (!child.gameObject.activeSelf)
				continue;
			++index;
		}
		
		// Example: 3 active children with Angle 20 give a start of -40, so the children land at
		// -20, 0 and 20.
		float offset = ((index + 1) * 0.5f) * Angle;
		angle -= offset;
		
		// Re-order the objects
		for (int i = 0, imax = myTrans.childCount; i < imax; ++i)
		{
			Transform child = myTrans.GetChild(i);
			
			if (!child.gameObject.activeSelf)
				continue;
			
			angle += Angle;
			
			child.localPosition = new Vector3(Mathf.Sin(angle * Mathf.Deg2Rad) * Radius, 
			                                  Mathf.Cos(angle * Mathf.Deg2Rad) * Radius,0);
			child.localRotation = Quaternion.Euler(0,0,-angle);
			
		}

	}

	public void Reposition2()
	{
		Transform myTrans = transform;
		myTrans.localRotation = Quaternion.identity;
		// Parity comes from childCount, which includes inactive children. The alternating steps
		// then give 0, +Angle, -Angle, +2·Angle and so on, shifted half a step when the count is
		// even.
		float angle = myTrans.childCount % 2 == 0 ? -Angle * 0.5f : 0f;
		int mu = 1;
		
		int k = 0;
		for (int i = 0, imax = myTrans.childCount; i < imax; ++i)
		{
			Transform child = myTrans.GetChild(i);
			
			if (!child.gameObject.activeSelf)
				continue;


			mu *= -1;
			angle += mu * (k) * Angle;
			
			
			child.localPosition = new Vector3(Mathf.Sin(angle * Mathf.Deg2Rad) * Radius, 
			                                  Mathf.Cos(angle * Mathf.Deg2Rad) * Radius,0);

			k++;
		}
	}
}
