/*
 * Decal container whose renderer-creation hook adds a DS_DecalsMeshRenderer to the given object,
 * so the renderers it makes are this project's subclass.
 */
using UnityEngine;
using Edelweiss.DecalSystem;

public class DS_Decals : Decals {

	protected override DecalsMeshRenderer AddDecalsMeshRendererComponentToGameObject(GameObject a_GameObject)
	{
		DecalsMeshRenderer l_DecalsMeshRenderer = a_GameObject.AddComponent<DS_DecalsMeshRenderer>();
		return l_DecalsMeshRenderer;
	}
}
