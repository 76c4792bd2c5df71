// Stand-in for Anima2D: a sprite mesh is an asset with a name, and a SpriteMeshInstance shows one.
using UnityEngine;

namespace Anima2D
{
	public class SpriteMesh : Object { }

	public class SpriteMeshInstance : MonoBehaviour
	{
		public SpriteMesh spriteMesh;
	}
}
