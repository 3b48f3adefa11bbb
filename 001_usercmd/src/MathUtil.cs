/*
 * Compares Vector3 values with a tolerance: two vectors count as equal when each of x, y and z
 * differs by at most EPSILON.
 */
using UnityEngine;

public class MathUtil  {
    public const float EPSILON = 0.00001f;
    
       
    public static bool IsZero(Vector3 v){		
		return Equal(v,Vector3.zero);
	}


	public static bool Equal(Vector3 v0,Vector3 v1){
		float cutX=v0.x-v1.x;
		float cutY=v0.y-v1.y;
		float cutZ=v0.z-v1.z;
		
		if(cutX>EPSILON || cutX<-EPSILON)
		{
			return false;
		}
		
		if(cutY>EPSILON || cutY<-EPSILON)
		{
			return false;
		}
		
		if(cutZ>EPSILON || cutZ<-EPSILON)
		{
			return false;
		}
		
		return true;
	}
  
}
