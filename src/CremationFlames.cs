using UnityEngine;

/// <summary>
/// Flames are started by activating the object and stopped through the particle system.
/// </summary>
public class CremationFlames : MonoBehaviour
{
    public ParticleSystem particles;

    public void StartFlames()
    {
        particles.gameObject.SetActive(true);
    }

    public void StopFlames()
    {
        // Stop lets live particles finish, and the object itself stays active.
        particles.Stop();
    }
}
