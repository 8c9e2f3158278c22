// Stand-ins for the renderer plug-ins RageSpline and PackedSprite: they keep what is set on them.
using UnityEngine;

public class RageSpline : MonoBehaviour
{
	public float outlineNormalOffset;
	public int refreshCount;
	public void RefreshMesh(bool refreshFillTriangulation, bool refreshEdgeTriangulation, bool refreshPhysics) { refreshCount++; }
}

public class PackedSprite : MonoBehaviour
{
	public string playingAnimation;
	public void DoAnim(string name) { playingAnimation = name; }
}
