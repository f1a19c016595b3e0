/*
 * An empty component: it declares no fields or methods.
 */
using UnityEngine;

public class GetSterEffect : MonoBehaviour
{
}
