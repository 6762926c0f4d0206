/*
 * Skinned decal container whose renderer-creation hook adds a DS_SkinnedDecalsMeshRenderer to the
 * given object, so the skinned renderers it makes are this project's subclass.
 */
using UnityEngine;
using Edelweiss.DecalSystem;

public class DS_SkinnedDecals : SkinnedDecals {

	protected override SkinnedDecalsMeshRenderer AddSkinnedDecalsMeshRendererComponentToGameObject(GameObject a_GameObject)
	{
		SkinnedDecalsMeshRenderer l_SkinnedDecalsMeshRenderer = a_GameObject.AddComponent<DS_SkinnedDecalsMeshRenderer>();
		return l_SkinnedDecalsMeshRenderer;
	}
}
