// Replacement for NGUI: UIDragObject, marks an object as draggable (callers only test for it).
using UnityEngine;

public class UIDragObject : MonoBehaviour
{
}
