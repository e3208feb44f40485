/*
 * Keeps two shared registries, one of MeshFilters and one of Terrains, filled and emptied by each
 * enabled instance of this component, and turns them into NavMesh build sources on demand.
 * Instances add their own components in OnEnable and remove them in OnDisable. Collect reads both
 * lists and rebuilds the caller's source list from the current registry contents, so a build
 * reflects whatever is enabled at the moment of the call.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// A negative order runs this component's callbacks ahead of scripts with the default order of 0.
/// </summary>
[DefaultExecutionOrder(-200)]
public class NavMeshSourceTag : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance in every scene shares these two lists.
    /// </summary>
    public static List<MeshFilter> m_Meshes = new List<MeshFilter>();
    public static List<Terrain> m_Terrains = new List<Terrain>();

    void OnEnable()
    {
        var m = GetComponent<MeshFilter>();
        if (m != null)
        {
            m_Meshes.Add(m);
        }

        var t = GetComponent<Terrain>();
        if (t != null)
        {
            m_Terrains.Add(t);
        }
    }


    void OnDisable()
    {
        var m = GetComponent<MeshFilter>();
        if (m != null)
        {
            m_Meshes.Remove(m);
        }

        var t = GetComponent<Terrain>();
        if (t != null)
        {
            m_Terrains.Remove(t);
        }
    }

    /// <summary>
    /// The caller's list is cleared first and then refilled, so stale sources never survive between
    /// builds; the list itself must not be null.
    /// </summary>
    public static void Collect(ref List<NavMeshBuildSource> sources)
    {
        sources.Clear();

        for (int i = 0; i < m_Meshes.Count; ++i)
        {
            var mf = m_Meshes[i];
            // Entries whose objects were destroyed, or filters with no shared mesh, are skipped
            // rather than added as empty sources.
            if (mf == null) continue;

            var m = mf.sharedMesh;
            if (m == null) continue;

            var s = new NavMeshBuildSource();
            s.shape = NavMeshBuildSourceShape.Mesh;
            s.sourceObject = m;
            s.transform = mf.transform.localToWorldMatrix;
            // Area 0 is Unity's built-in Walkable area, so every collected surface is plain
            // walkable ground.
            s.area = 0;
            sources.Add(s);
        }

        for (int i = 0; i < m_Terrains.Count; ++i)
        {
            var t = m_Terrains[i];
            if (t == null) continue;

            var s = new NavMeshBuildSource();
            s.shape = NavMeshBuildSourceShape.Terrain;
            s.sourceObject = t.terrainData;
            // Terrain system only supports translation, so expand to Matrix4x4 and set the correct position
            s.transform = Matrix4x4.TRS(t.transform.position, Quaternion.identity, Vector3.one);
            s.area = 0;
            sources.Add(s);
        }
    }
}
