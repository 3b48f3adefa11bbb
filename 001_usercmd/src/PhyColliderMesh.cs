/*
 * A collision mesh read from map XML, holding its type, name, position, angle and planes.
 */
using UnityEngine;
using System.Collections.Generic;

public class PhyColliderMesh
{
    public int _dType;
    public string _strName;
    public Vector3 _vecPoint;
    public Vector3 _vecAngle;
    public List<ColliderPlane> _listTotalPlanes;
}
