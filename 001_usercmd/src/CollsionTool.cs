/*
 * Provides 2D collision helpers on the XZ plane: a Vector3 is read through x and z only, and a
 * Rect's y stands for world z. Rectangle and Circle only hold shape data. The static methods of
 * ColliderMath2D test circles against rectangles, compute reflected and sliding vectors, pick a
 * collision normal, test segment intersection and measure point-to-line distance. NearestNormal's
 * plane overload builds on SideIntersectSide, which builds on LineIntersectSide.
 */
using UnityEngine;
using System.Collections.Generic;

//矩形
public class Rectangle
{
    /// <summary>
    /// Passed straight to System.Math.Cos and Sin, so it is read as radians.
    /// </summary>
    public float m_fAngle;
    public Vector3  m_vec3Center;
    /// <summary>
    /// The methods compare m_rect with world x/z coordinates, so its x and y are world-space
    /// positions, not offsets from m_vec3Center.
    /// </summary>
    public Rect m_rect;
}

//圆形
public class Circle
{
    public Vector3 m_vec3Center;
    public float  m_fRadius;
    public Vector3  way;
}



public class ColliderMath2D
{
    //两点距离
    public static double Distance(double fromX, double fromY, double toX, double toY)
    {
        double dx = System.Math.Abs(fromX - toX);
        double dy = System.Math.Abs(fromY - toY);
        return System.Math.Sqrt(dx * dx + dy * dy);
    }

    //判断圆形和保存角度旋转的矩形是否重叠
    //圆形中心为 circleX, circleY, 半径为 radius 
    //矩形以 rectCenterX, rectCenterY 为中心点, 宽width, 高height, 旋转角度 rectRotateAngle    
    public static bool CirToRotateRectangleCollider(Circle circle, Rectangle rect)
    {
			//把圆形当前的坐标转换到那个非旋转的矩形坐标系统上计算
			//逆向思维：就是求得以矩形中心点为原点，求得圆形中心点距离矩形的真实坐标（否则求解有误需要一一判断初始位置和原点以及有无旋转坐标轴情形如何），（这里面取负值为逆时针旋转矩阵）
			double unrotatedCircleX = System.Math.Cos(rect.m_fAngle) * (circle.m_vec3Center.x - rect.m_vec3Center.x) - System.Math.Sin(rect.m_fAngle) * (circle.m_vec3Center.z - rect.m_vec3Center.z) + rect.m_vec3Center.x;
			// Rotates the circle centre about the rectangle centre by m_fAngle and adds the centre
			// back, so the result can be tested against the axis-aligned m_rect.
			double unrotatedCircleY = System.Math.Sin(rect.m_fAngle) * (circle.m_vec3Center.x - rect.m_vec3Center.x) + System.Math.Cos(rect.m_fAngle) * (circle.m_vec3Center.z - rect.m_vec3Center.z) + rect.m_vec3Center.z;


			// 获得所有X轴端点  X轴线矩形
			// Closest point in the rectangle to the center of circle rotated backwards(unrotated)
			double closestX;
			// Clamping into the rectangle gives its closest point. A centre inside gives distance
			// 0, which collides for any positive radius.
			if (unrotatedCircleX < rect.m_rect.x)
			{
					closestX = rect.m_rect.x;
			}
			else if (unrotatedCircleX > (rect.m_rect.x + rect.m_rect.width))
			{
					closestX = rect.m_rect.x + rect.m_rect.width;
			}
			else
			{
					closestX = unrotatedCircleX;
			}
			
			// Find the unrotated closest y point from center of unrotated circle  Z轴面矩形
			
			double closestY;
			if (unrotatedCircleY < rect.m_rect.y) 
			{
					closestY = rect.m_rect.y;
			}
			else if (unrotatedCircleY > rect.m_rect.y + rect.m_rect.height)
			{
					closestY = rect.m_rect.y + rect.m_rect.height;
			}
			else 
			{
					closestY = unrotatedCircleY;
			}

			//计算返回值
			bool bRet = false;

			// Determine collision
			double distance = Distance(unrotatedCircleX, unrotatedCircleY, closestX, closestY);
			
			// The test is strict, so a circle exactly touching an edge does not collide here,
			// while CirToRectangleCollider counts that case.
			if(distance < circle.m_fRadius)
			{
					bRet = true;
			}
			else
			{
					bRet = false;
			}

			return bRet;
    }

    //圆形和矩形是否发生碰撞
    public static bool CirToRectangleCollider(Circle circle, Rectangle rect)
    {
        // By symmetry only absolute offsets from the centre matter, so one quadrant covers all
        // four. The rectangle angle is ignored.
        Vector2 dirVec = Vector2.zero;                   //分离轴向量　[坐标系的x轴y轴方向]
        dirVec.x = System.Math.Abs(circle.m_vec3Center.x - rect.m_rect.center.x);
        dirVec.y = System.Math.Abs(circle.m_vec3Center.z - rect.m_rect.center.y);
        
        if (dirVec.x > rect.m_rect.width/2 + circle.m_fRadius)
        {
						return false;
        }
        if (dirVec.y > rect.m_rect.height/2 + circle.m_fRadius)
        {
						return false;
        }
        // Both axis checks have passed, so a centre inside the width band (or height band below)
        // must overlap an edge.
        if (dirVec.x <= rect.m_rect.width/2)
        {
						return true;
        }
        if (dirVec.y <= rect.m_rect.height/2)
        {
						return true;
        }
				//左右开角度的情形
				double length = System.Math.Pow(dirVec.x - rect.m_rect.width/2, 2) + System.Math.Pow(dirVec.y - rect.m_rect.height/2, 2);
				// Corner case: a 4×2 rectangle at the origin and a radius-1 circle at (3,2) pass
				// the checks above, but the squared corner distance is 1+1=2 > 1, so the result is
				// false.
				return (length <= System.Math.Pow(circle.m_fRadius, 2));
    }
    
    //计算圆形和矩形重合部分是否大于一定面积
    public static bool CheckCircleOverlap(Circle circle, Rectangle rect)
    {
	    bool bRet = false;
	    double dx = circle.m_vec3Center.x - rect.m_vec3Center.x;
	    double dy = circle.m_vec3Center.z - rect.m_vec3Center.z;
	    double dis = System.Math.Sqrt(dx * dx + dy * dy);

		double step = 0.1;
	    // Uses only the centre distance against radius plus half the width, less 0.1, so height
	    // and angle play no part. Example: radius 1 and width 4 return true for centres closer
	    // than 2.9.
	    if(dis < circle.m_fRadius + rect.m_rect.width/2 - step)return true;
   
	    return bRet;
    }

		//求反射向量
		public static Vector3 ReflectVec(Vector3 incoming, Vector3 normal)
		{
			// Normalising first lets a normal of any length work. Example: incoming (1,-1,0) with
			// normal (0,2,0) gives (1,1,0).
			Vector3 dir = normal.normalized;
			
			return incoming - 2f * Vector3.Dot(incoming, dir) * dir;
		}

		//求碰撞的滑动向量
		public static Vector3 MoveVec(Vector3 incoming, Vector3 normal)
		{
			// Removes the component along the normal, leaving the part that slides along the
			// surface. An incoming vector parallel to the normal leaves a zero vector, which
			// normalized keeps at zero.
			Vector3 dir = normal.normalized;
			Vector3 dirMove = incoming - Vector3.Dot(incoming, dir) * dir;
			dirMove = dirMove.normalized;
			// y is dropped after normalising, so the result is shorter than 1 when the slide had a
			// y part.
			return new Vector3(dirMove.x, 0,dirMove.z);
		}

		//求射线和法线的最近夹角
		public static Vector3 NearestNormal(List<Vector3> normals, Vector3 dirRay)
		{
			if (normals == null || normals.Count == 0)
				return Vector3.zero;

			Vector3 normal = Vector3.zero;
			// Picks the largest raw dot product. The zero check makes the first normal the pick
			// even when its dot is negative. Normals of different lengths are not compared by
			// angle alone.
			float maxCos = 0;

			float curDot = 0f;
			foreach (Vector3 d in normals)
			{
				curDot = Vector3.Dot(d, dirRay);
				if (normal == Vector3.zero || maxCos < curDot)
				{
					normal = d;
					maxCos = curDot;
				}

			}
			return normal;
		}

	//求边坐标 指向圆心的法线
	public static Vector3 NearestNormal(List<ColliderPlane> normals, Vector3 dirRay, Vector3 cirCenter, Vector3 rectCenter)
	{
			if (normals == null || normals.Count == 0)
				return Vector3.zero;
			
			float curDot = 0f;
			foreach (ColliderPlane m in normals)
			{
				// Returns the first plane whose normal faces against dirRay and whose edge
				// _vec_0–_vec_1 is crossed by the segment from circle centre to rectangle centre.
				// List order decides ties, and no match gives Vector3.zero.
				curDot = Vector3.Dot(m._vecNormal, -dirRay);
					
				if (curDot > 0f && SideIntersectSide(cirCenter, rectCenter, m._vec_0, m._vec_1))
				{
						return m._vecNormal;
				}
			}

			return Vector3.zero;
	}

		//行列式
		private static double Determinant(double v1, double v2, double v3, double v4)   
		{ 
				return (v1 * v4 - v2 * v3);  
		}
		//实线相交
		public static bool LineIntersect(Vector3 aa, Vector3 bb, Vector3 cc, Vector3 dd)
		{
				Debug.DrawLine(cc, dd, Color.blue);
				
				// Solves aa + t(bb−aa) = cc + s(dd−cc) by Cramer's rule. A determinant within 1e-6
				// of zero means the lines are parallel or collinear, and that returns false.
				double delta = Determinant(bb.x - aa.x, cc.x-dd.x, bb.z-aa.z, cc.z -dd.z);
				if (delta <= (1e-6) && delta >= -(1e-6))
				{
						return (false);
				}
				// t (namenda) and then s (miu) must both lie in [0,1], so the crossing lies within
				// both segments, endpoints included.
				double namenda = Determinant(cc.x - aa.x, cc.x - dd.x, cc.z - aa.z, cc.z - dd.z) / delta;
				if (namenda > 1 || namenda < 0)
				{
						return (false);
				}
				double miu = Determinant(bb.x - aa.x, cc.x-aa.x, bb.z-aa.z, cc.z-aa.z) / delta;
				if (miu>1 || miu<0)
				{
						return false;
				}
				// Debug lines appear only in the Scene view or gizmo display: the blue segment is
				// drawn on every call, and the red one only on a hit.
				Debug.DrawLine(aa, bb, Color.red);
				return (true);
		}

		//射线AB与CD相交 
		private static bool LineIntersectSide(Vector3 A, Vector3 B, Vector3 C, Vector3 D)
		{
			// Each area is the cross product giving the side of line AB that C or D lies on. The
			// same sign means both are on one side, and a zero (touching) counts as crossing.
			float area1 = (C.z - A.z) * (A.x - B.x) - (C.x - A.x) * (A.z - B.z);
			
			float area2 = (D.z - A.z) * (A.x - B.x) - (D.x - A.x) * (A.z - B.z);
			
			if (area1 * area2 > 0)   //没有相交 
			{
				return false;
			}
			return true;
		}
		//边与边相交
		public static bool SideIntersectSide(Vector3 A, Vector3 B, Vector3 C, Vector3 D)
		{
			// Segments cross only when each one straddles the other's line. Collinear segments
			// give zero areas and pass both tests whether or not they overlap.
			if (!LineIntersectSide(A, B, C, D))     //快速排斥试验
			{
				return false;
			}
			if (!LineIntersectSide(C, D, A, B))     //快速排斥试验
			{
				return false;
			}
			return true;
		}

    //点到直线最短距离    当求出最短距离时与圆形的R大小做比较
    public static double MinDistance_0(Vector3 line1, Vector3 line2, Vector3 pt)
    {
        double fMinDis = 0;
        // Distance to the infinite line. Equal x values would make the slope divide by zero, so
        // that case uses the x difference.
        if (line1.x == line2.x) //如果直线是垂直于X轴的直线
        {
            fMinDis = System.Math.Abs(pt.x - line1.x);  //最短距离为X轴相减
            return fMinDis;
        }        
        // Example: the line through (0,0) and (2,2) has slope 1 and intercept 0, so point (2,0) is
        // |2−0+0|/√2 ≈ 1.414 away.
        double fSlope = (line2.z - line1.z) / (line2.x - line1.x);      //计算直线的斜率
        double fConst = (line2.x * line1.z - line1.x * line2.z) / (line2.x - line1.x);       //计算直线的截距
        fMinDis = System.Math.Abs(fSlope * pt.x - pt.z + fConst) / System.Math.Sqrt(fSlope * fSlope + 1);       //根据距离公式，计算点(x0,y0)到直线
        
        return fMinDis;
    }

    //根据垂直相交法 当求出最近距离Line相交为一点为：(X0,Y0) 求如下  适用于线段相交碰撞
    public static double MinDistance_1(Vector3 line1, Vector3 line2, Vector3 pt)
    {
        // fArea is the dot product of the segment direction and pt−line1. A value ≤ 0 means the
        // projection falls before line1, and a value ≥ the squared length means it falls past
        // line2. A zero-length segment gives 0 and so the distance to line1.
        double fArea = (line2.x - line1.x) * (pt.x - line1.x) + (line2.z - line1.z) * (pt.z - line1.z);
        if (fArea <= 0) //如果P点垂直投影 在直线外, 3种情况，更接近直线端点，所以这里简化处理，只做1种情况处理，即线段之外求最短距离
        {
            return System.Math.Sqrt((pt.x - line1.x) * (pt.x - line1.x) + ((pt.z - line1.z) * (pt.z - line1.z)));
        }
        if (fArea >= ((line2.x - line1.x) * (line2.x - line1.x)) + ((line2.z - line1.z) * (line2.z - line1.z)))  //如果P点垂直投影 在直线外
        {
            return System.Math.Sqrt((pt.x - line2.x) * (pt.x - line2.x) + ((pt.z - line2.z) * (pt.z - line2.z)));
        }
        //城建数学求最近点坐标
        double nRadio = fArea / ((line2.x - line1.x) * (line2.x - line1.x) + (line2.z - line1.z) * (line2.z - line1.z));
        // Example: segment (0,0)–(4,0) with point (1,3) gives fArea 4, squared length 16, ratio
        // 0.25, foot (1,0) and distance 3.
        double fx0 = line1.x + (line2.x - line1.x) * nRadio;
        double fy0 = line1.z + (line2.z - line1.z) * nRadio;

        return System.Math.Sqrt((pt.x - fx0) * (pt.x - fx0) + ((pt.z - fy0) * (pt.z - fy0)));
    }

    //矩形与不加角度的矩形是否重叠
    public bool RectangleToRectangleCollider(Rectangle rect_1, Rectangle rect_2)
    {
        // An instance method that ignores m_fAngle and treats both m_rect values as axis-aligned.
        // Rectangles that only share an edge return false.
        if (rect_1.m_rect.x >= rect_2.m_rect.x &&
            rect_1.m_rect.x >= rect_2.m_rect.x + rect_2.m_rect.width)
            return false;
        if (rect_1.m_rect.x <= rect_2.m_rect.x &&
            rect_1.m_rect.x + rect_1.m_rect.width <= rect_2.m_rect.x)
            return false;

        if (rect_1.m_rect.y >= rect_2.m_rect.y &&
            rect_1.m_rect.y >= rect_2.m_rect.y + rect_2.m_rect.height)
            return false;
        if (rect_1.m_rect.y <= rect_2.m_rect.y &&
            rect_1.m_rect.y + rect_1.m_rect.height <= rect_2.m_rect.y)
            return false;

        return true;
    }
}
