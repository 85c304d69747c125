/*
 * Each frame, pulls every live particle a fraction of the way toward target, the fraction being
 * speed times frame time. At speed 5 and 60 frames per second, each particle covers about 8% of
 * its remaining distance per frame. In boss stages, the target is taken from GameManager at Start.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]

public class particleAttractorLinear : MonoBehaviour
{

    ParticleSystem ps;
    ParticleSystem.Particle[] m_Particles;
    public Transform target;
    int numParticlesAlive;

    public float speed = 5f;

    void Start()
    {
        ps = GetComponent<ParticleSystem>();
        if (!GetComponent<Transform>())
            GetComponent<Transform>();

        if(GameManager.Call().IsBoss)
            target = GameManager.Call().target;
        if (GameManager.Call().IsBoss2)
            target = GameManager.Call().target;
    }

    void Update()
    {

        if (ps.main.maxParticles == 10000)
            m_Particles = new ParticleSystem.Particle[50];
        else
            m_Particles = new ParticleSystem.Particle[ps.main.maxParticles];

        numParticlesAlive = ps.GetParticles(m_Particles);

        float moveSpeed = speed * Time.deltaTime;

        for (int i = 0; i < numParticlesAlive; i++)
        {
            m_Particles[i].position = Vector3.LerpUnclamped(m_Particles[i].position, target.position, moveSpeed);
        }

        ps.SetParticles(m_Particles, numParticlesAlive);
    }
}
