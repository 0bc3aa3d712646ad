/*
 * Copies the lightmap index and scale-offset from targetLightMap's MeshRenderer to this object's
 * renderer, so both sample the same lightmap region. It also runs in edit mode. Nothing is copied
 * unless both renderers exist.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetLightmapsManually : MonoBehaviour {

	public GameObject targetLightMap;

	void Start () {
			Renderer LightmappedRender =  targetLightMap.GetComponent<MeshRenderer>();
			Renderer GameObjectRenderer = GetComponent<MeshRenderer>();


		if( (LightmappedRender) && (GameObjectRenderer) ){


			GameObjectRenderer.lightmapIndex = LightmappedRender.lightmapIndex;
			GameObjectRenderer.lightmapScaleOffset  = new Vector4( LightmappedRender.lightmapScaleOffset.x ,
			                                                      LightmappedRender.lightmapScaleOffset.y ,
			                                                      LightmappedRender.lightmapScaleOffset.z ,
			                                                      LightmappedRender.lightmapScaleOffset.w ) ;




		}

	}
}
