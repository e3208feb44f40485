/*
 * At start, sets the first collision plane of this particle system to the particle_barrier
 * transform, looking it up by the Particle_Barrier tag when none was assigned.
 */
using UnityEngine;

public class Find_Particle_Barrier : MonoBehaviour {

    public GameObject particle_barrier;

    ParticleSystem ps;
    ParticleSystem.CollisionModule col_mod;

    // Use this for initialization
    void Start()
    {
        ps = GetComponent<ParticleSystem>();

        col_mod = ps.collision;
        if (particle_barrier == null)
        {
            particle_barrier = GameObject.FindGameObjectWithTag("Particle_Barrier");
        }
        col_mod.SetPlane(0, particle_barrier.transform);
    }
}
