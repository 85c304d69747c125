/*
 * Each frame, moves every live particle except the last a fraction (speed times frame time) along
 * a spherical path toward the next particle in the buffer, so each trails the one after it. The
 * last particle moves only by its own simulation.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]

public class particleAttractorSelf : MonoBehaviour
{

    ParticleSystem ps;
    ParticleSystem.Particle[] m_Particles;
    int numParticlesAlive;

    public float speed = 5f;

    void Start()
    {
        ps = GetComponent<ParticleSystem>();
        if (!GetComponent<Transform>())
            GetComponent<Transform>();
    }

    void Update()
    {
        m_Particles = new ParticleSystem.Particle[ps.main.maxParticles];

        numParticlesAlive = ps.GetParticles(m_Particles);

        float moveSpeed = speed * Time.deltaTime;

        for (int i = 0; i + 1 < numParticlesAlive; i++)
        {
            m_Particles[i].position = Vector3.SlerpUnclamped(m_Particles[i].position, m_Particles[i+1].position, moveSpeed);
        }

        ps.SetParticles(m_Particles, numParticlesAlive);
    }
}
