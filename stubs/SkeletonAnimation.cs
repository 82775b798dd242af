// Stand-in for the Spine runtime's SkeletonAnimation component: it only holds the animation name
// and loop flag the scripts set; nothing is drawn. Not Spine's code.
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
    public string AnimationName;
    public bool loop;
}
