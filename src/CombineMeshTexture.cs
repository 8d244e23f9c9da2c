/*
 * Packs the main textures of child objects into one square atlas. Each mesh's UVs are remapped
 * into its texture's tile, and every object gets a shared material that uses the atlas. Static
 * objects are then merged into a single mesh on this object, and their own renderers are hidden.
 * Start fills the list and calls Combine once, so the work happens only at scene start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CombineMeshTexture : MonoBehaviour
{
  /// <summary>
  /// Entries set in the inspector are kept, and Start appends every direct child after them.
  /// </summary>
  public 	List< GameObject > objectsToCombine = new List<GameObject>();
  public bool useMipMaps = true;
  public TextureFormat textureFormat = TextureFormat.ARGB32;
  void Start() 
  {
    for(int i = 0, c = transform.childCount; i < c; i++) {
      objectsToCombine.Add(transform.GetChild(i).gameObject);
    }
    Combine();
  }

  // Calculates the size of the resulting texture
  private int GetTextureSize(List<GameObject> o)
  {
      // Contains skips textures already listed, so objects that share a texture count only once.
      System.Collections.ArrayList textures = new System.Collections.ArrayList();

      for(int i = 0; i < o.Count; i++)
      {
          if(!textures.Contains(o[i].GetComponent<Renderer>().material.mainTexture))
          {
              textures.Add(o[i].GetComponent<Renderer>().material.mainTexture);
          }
      }

      // Returns the smallest grid side whose square holds the distinct textures: 1 gives 1, 2–4
      // give 2, 5–16 give 4 and 17–64 give 8.
      if(textures.Count == 1)
      {
          return 1;
      }
      else if(textures.Count < 5)
      {
          return 2;
      }
      else if(textures.Count < 17)
      {
          return 4;
      }
      else if(textures.Count < 65)
      {
          return 8;
      }
      else
      {
          return 0; // TOO BIG!!!
      }
  }

  // Combines the meshes together and creates one big texture from all the textures on it.
  void Combine()
  {
    if(objectsToCombine.Count > 1)
    {
        // The tile side comes from the width of the first object's texture, and each tile write
        // assumes its texture is exactly textureSize by textureSize.
        int combinedTextureSide, textureSize = objectsToCombine[0].GetComponent<Renderer>().material.mainTexture.width, textureArraySize;
      Hashtable newObjectMatchTable = new Hashtable();
      textureArraySize = GetTextureSize(objectsToCombine); // Square root of total textures on all models combiend
      // Example: six distinct 256-pixel textures give a grid side of 4 and a 1024 by 1024 atlas.
      combinedTextureSide = textureArraySize * textureSize;
      Texture2D combinedTexture = new Texture2D(combinedTextureSide, combinedTextureSide, textureFormat, useMipMaps);
      for (int u = 0; u < objectsToCombine.Count; u++)
      {
        Texture2D tex = (Texture2D)objectsToCombine[u].GetComponent<Renderer>().material.mainTexture;
        if (!newObjectMatchTable.ContainsKey(tex))
        {
          // The slot is the insertion order; slot 5 in a 4-wide grid lands at column 1, row 1,
          // which is pixel offset (256, 256) for 256-pixel tiles.
          int slot = newObjectMatchTable.Count;
          combinedTexture.SetPixels((slot % textureArraySize) * textureSize, (slot / textureArraySize) * textureSize, textureSize, textureSize, tex.GetPixels());
          // Maps each texture to its grid cell so the UV pass below can find its tile.
          newObjectMatchTable.Add(tex, new Vector2(slot % textureArraySize, slot / textureArraySize));                                   
        }
      }
	  // Apply uploads the written pixels and, with mipmaps on, regenerates them.
	  combinedTexture.Apply();
      // The shared material copies the first object's material, so its shader and other properties
      // apply to all objects.
      Material newMaterial = new Material(objectsToCombine[0].GetComponent<Renderer>().material);
      newMaterial.mainTexture = combinedTexture;

        for (int i = 0; i < objectsToCombine.Count; i++)
        {
            // Reading .mesh gives each object its own mesh instance, so rewriting the UVs leaves
            // the shared mesh asset untouched.
            Mesh meshTo = objectsToCombine[i].GetComponent<MeshFilter>().mesh;
            Vector2[] textureUv = new Vector2[meshTo.uv.Length];
            if (newObjectMatchTable.ContainsKey(objectsToCombine[i].GetComponent<Renderer>().material.mainTexture))
            {
                Vector2 v = (Vector2)newObjectMatchTable[objectsToCombine[i].GetComponent<Renderer>().material.mainTexture];
                for (int j = 0; j < meshTo.uv.Length; j++)
                {
                    // Each UV is scaled down by the grid side and shifted to its cell: with side 4
                    // and cell (1, 2), u 0.5 becomes 0.125 + 0.25 = 0.375 and v 1.0 becomes 0.25 +
                    // 0.5 = 0.75.
                    textureUv[j] = (meshTo.uv[j] / ((float)textureArraySize));
                    textureUv[j].x += v.x / textureArraySize;
                    textureUv[j].y += v.y / textureArraySize;
                }
            }
            else
            {
			}


            meshTo.uv = textureUv;
            // Every object, static or not, now draws with the atlas material.
            objectsToCombine[i].GetComponent<Renderer>().material = newMaterial;
        }

        // Static objects are packed at the front of the array in list order, and staticCount is
        // both their count and the next free index.
        int staticCount = 0;
        CombineInstance[] combineInstance = new CombineInstance[objectsToCombine.Count];
        for (int i = 0; i < objectsToCombine.Count; i++)
        {
            if (objectsToCombine[i].isStatic)
            {
                staticCount ++;
                combineInstance[staticCount - 1].mesh = objectsToCombine[i].GetComponent<MeshFilter>().mesh;
                combineInstance[staticCount - 1].transform = objectsToCombine [i].transform.localToWorldMatrix;
            }
        }
        // Only the static objects' entries go to the merge.
        System.Array.Resize(ref combineInstance, staticCount);
        // Merging needs at least two static meshes; otherwise the objects keep their own meshes
        // and renderers.
        if (staticCount > 1)
        {
            MeshFilter localMeshFilter = gameObject.AddComponent<MeshFilter>();
            MeshRenderer localMeshRenderer = gameObject.AddComponent<MeshRenderer>();
            localMeshFilter.mesh = new Mesh();
            // CombineMeshes bakes each localToWorld matrix into the vertices, so they come out in
            // world coordinates, and this object's transform is then applied on top of them.
            localMeshFilter.mesh.CombineMeshes(combineInstance);
            localMeshRenderer.material = newMaterial;

            for (int i = 0; i < objectsToCombine.Count; i++)
            {
                if (objectsToCombine[i].isStatic)
                {
                    // The source static objects are emptied and hidden, so only the merged mesh
                    // draws them.
                    objectsToCombine[i].GetComponent<MeshFilter>().mesh = null;
                    objectsToCombine[i].GetComponent<Renderer>().material = null;
                    objectsToCombine[i].GetComponent<Renderer>().enabled = false;
                }
            }
        }
      // Frees assets that nothing references any more, such as the material instances replaced
      // above.
      Resources.UnloadUnusedAssets();
    }
  }
}
