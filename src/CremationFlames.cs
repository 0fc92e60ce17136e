using UnityEngine;

/// <summary>
/// Flames are started by activating and playing the particle system, and stopped through it.
/// </summary>
public class CremationFlames : MonoBehaviour
{
    public ParticleSystem particles;

    public void StartFlames()
    {
        particles.gameObject.SetActive(true);
        particles.Play();
    }

    public void StopFlames()
    {
        // Stop lets live particles finish, and the object itself stays active.
        particles.Stop();
    }
}
