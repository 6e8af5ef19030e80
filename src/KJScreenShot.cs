/*
 * A component with no members, so adding it does nothing.
 */
using UnityEngine;

public class KJScreenShot : MonoBehaviour
{
}
