/*
 * Empty component deriving from CObjectBehaviour; it adds no fields or methods of its own.
 */
using UnityEngine;

public class CFielderCollisionHandler : CObjectBehaviour
{
}
