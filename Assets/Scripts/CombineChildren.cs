/*
 * At start, merges the meshes of enabled child renderers into one mesh per material so they draw
 * together. Each child mesh is moved into this object's local space and grouped by material, and
 * its renderer is then disabled. With a single material the combined mesh goes on this object,
 * which gets a MeshFilter and MeshRenderer added if it lacks them. With several materials, each
 * one gets a child named Combined mesh at identity local transform.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Mesh/Combine Children")]
public class CombineChildren : MonoBehaviour {
	public bool generateTriangleStrips = true; 

	void Start () {
		Component[] filters = GetComponentsInChildren (typeof(MeshFilter));
		Matrix4x4 myTransform = transform.worldToLocalMatrix;
		Hashtable materialToMesh = new Hashtable();
		
		for (int i=0;i<filters.Length;i++) {
			MeshFilter filter = (MeshFilter)filters[i];
			Renderer curRenderer = filters[ i ].renderer;
			MeshCombineUtility.MeshInstance instance = new MeshCombineUtility.MeshInstance ();
			instance.mesh = filter.sharedMesh;			
			if (curRenderer != null && curRenderer.enabled && instance.mesh != null) {
				// World-to-local times the child's local-to-world puts each vertex in this
				// object's space, so the result can sit under this transform.
				instance.transform = myTransform * filter.transform.localToWorldMatrix;
			
				Material[] materials = curRenderer.sharedMaterials;
				for (int m=0;m<materials.Length;m++) {
					// Materials beyond the mesh's submesh count reuse its last submesh: three
					// materials on a two-submesh mesh map to submeshes 0, 1 and 1.
					instance.subMeshIndex = System.Math.Min(m, instance.mesh.subMeshCount - 1);

					// The Hashtable indexer returns null for a missing key, which starts a new
					// list for that material.
					ArrayList objects = (ArrayList)materialToMesh[materials[m]];
					if (objects != null) {
						objects.Add(instance);				
					}
					else {
						objects  = new ArrayList ();
						objects.Add (instance);
						materialToMesh.Add (materials[m], objects);
					}				
				}
			
				// Only combined renderers are hidden; children with no enabled renderer or no mesh
				// stay as they are.
				curRenderer.enabled = false;
			}
		}
		
		foreach (DictionaryEntry de in materialToMesh) {
			ArrayList elements = (ArrayList)de.Value;
			MeshCombineUtility.MeshInstance[] instances = (MeshCombineUtility.MeshInstance[])elements.ToArray(typeof(MeshCombineUtility.MeshInstance));
			
			// The count is of materials, not meshes, so a single material means this object draws
			// everything itself.
			if (materialToMesh.Count == 1) {
				if (GetComponent(typeof(MeshFilter)) == null)
					gameObject.AddComponent(typeof(MeshFilter));
				if (!GetComponent("MeshRenderer"))
					gameObject.AddComponent("MeshRenderer");

				MeshFilter filter = (MeshFilter)GetComponent (typeof(MeshFilter));
				filter.mesh = MeshCombineUtility.Combine(instances, generateTriangleStrips);
				renderer.material = (Material)de.Key;
				renderer.enabled = true;
			}
			else {
				GameObject go = new GameObject("Combined mesh");
				go.transform.parent = transform;
				// An identity local transform keeps the vertices, already in this object's space,
				// where they were.
				go.transform.localScale = Vector3.one;
				go.transform.localRotation = Quaternion.identity;
				go.transform.localPosition = Vector3.zero;
				go.AddComponent(typeof(MeshFilter));
				go.AddComponent("MeshRenderer");
				go.renderer.material = (Material)de.Key;
				MeshFilter filter = (MeshFilter)go.GetComponent (typeof(MeshFilter));
				filter.mesh = MeshCombineUtility.Combine(instances, generateTriangleStrips);
			}
		}
	}
}
