// A stand-in for NGUI: the two widgets that the scripts name.
using UnityEngine;

public class UIButton : MonoBehaviour { }

public class UITexture : MonoBehaviour
{
	public Material material;
	public Shader shader;
}
