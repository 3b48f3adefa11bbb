/*
 * Declares an empty Unity component adding no behaviour of its own.
 */
using UnityEngine;

public class BulletFly : MonoBehaviour
{

}
