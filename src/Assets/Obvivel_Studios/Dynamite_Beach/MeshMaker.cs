/*
 * Builds a textured quad that shows one pixel rectangle of an atlas material from
 * Prefabs._GamePlayMaterials. SetMesh sets the material, geometry, UVs and scale, and records the
 * object name in MenuManager.MeshName. ChangeUV later swaps the rectangle, using the TextureID
 * stored by that earlier SetMesh.
 */
using UnityEngine;

public class MeshMaker : MonoBehaviour 
{

	public int TextureID;
	public Vector3[] newVertices = new Vector3[]{ new Vector3(-0.5f,-0.5f),new Vector3(0.5f,-0.5f),new Vector3(-0.5f,0.5f),new Vector3(0.5f,0.5f)};
	public Vector2[] newUV = new Vector2[]{new Vector2(0f,0f),new Vector2(0f,0f),new Vector2(0f,0f),new Vector2(0f,0f)};
	/// <summary>
	/// Two triangles over the four corners of the unit quad.
	/// </summary>
	private int[] newTriangles = new int[] {0, 1, 2,3,2,1};
	
	public void Awake()
	{
		
		
	}
	
	public void SetMesh(int Textureid,Rect _rect,float _scale,GameObject obj )
	{
		TextureID = Textureid;
		
		float XMax = Prefabs._GamePlayMaterials[TextureID].mainTexture.width;
		float YMax = Prefabs._GamePlayMaterials[TextureID].mainTexture.height;
		
		obj.GetComponent<MeshFilter>().mesh.Clear();
		Mesh mesh = obj.GetComponent<MeshFilter>().mesh;
		
		obj.renderer.material = Prefabs._GamePlayMaterials[TextureID];
		
				// The rect origin is top-left in pixels, so v is flipped. On a 512x256 texture,
				// rect (128,64,64,32) gives u 0.25–0.375 and v 0.625–0.75.
				newUV = new Vector2[]{new Vector2( (_rect.x/XMax)+_rect.width/XMax,1f-_rect.y/YMax-_rect.height/YMax),new Vector2((_rect.x/XMax),1f-_rect.y/YMax-_rect.height/YMax),new Vector2((_rect.x/XMax)+_rect.width/XMax,1-(_rect.y/YMax)),new Vector2((_rect.x/XMax),1-(_rect.y/YMax))};
		
		// Scale follows the rect's share of the texture, so 64 of 512 pixels with _scale 8 gives a
		// width of 1.
		obj.transform.localScale = new Vector3(_rect.width/Prefabs._GamePlayMaterials[TextureID].mainTexture.width*_scale,_rect.height/Prefabs._GamePlayMaterials[TextureID].mainTexture.height*_scale,1);
		
		// Vertices go in before triangles, because triangle indices must refer to existing
		// vertices.
		mesh.vertices = newVertices;
		mesh.uv = newUV;
		mesh.triangles = newTriangles;
		
		
		// Each name is added only once.
		if (MenuManager.MeshName.IndexOf(obj.name)==-1)
		{
			MenuManager.MeshName.Add(obj.name);
		}
		
	}


	public void ChangeUV(Rect _rect,float _scale,GameObject obj)
	{
		
		float XMax = Prefabs._GamePlayMaterials[TextureID].mainTexture.width;
		float YMax = Prefabs._GamePlayMaterials[TextureID].mainTexture.height;
		
		obj.transform.localScale = new Vector3(_rect.width/Prefabs._GamePlayMaterials[TextureID].mainTexture.width*_scale,_rect.height/Prefabs._GamePlayMaterials[TextureID].mainTexture.height*_scale,1);
		
		 newUV = new Vector2[]{new Vector2( (_rect.x/XMax)+_rect.width/XMax,1f-_rect.y/YMax-_rect.height/YMax),new Vector2((_rect.x/XMax),1f-_rect.y/YMax-_rect.height/YMax),new Vector2((_rect.x/XMax)+_rect.width/XMax,1-(_rect.y/YMax)),new Vector2((_rect.x/XMax),1-(_rect.y/YMax))};
		obj.GetComponent<MeshFilter>().mesh.uv = newUV;
	}
	
	
	
	
	
	
	
}
