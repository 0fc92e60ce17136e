/*
 * Plays the MovieTexture used as the material's main texture, looping it. The cast throws if the
 * texture is of another type.
 */
using UnityEngine;

public class EternalViewScreen : MonoBehaviour
{
    private MovieTexture movie;

    private void Start()
    {
        movie = (MovieTexture)GetComponent<Renderer>().material.mainTexture;
        movie.loop = true;
        movie.Play();
    }
}
