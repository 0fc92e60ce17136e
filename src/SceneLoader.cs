/*
 * Hides the cursor and starts loading loadScene asynchronously in Start. Once loadDelay seconds
 * have passed, Update calls LoadScene one more time, and the loading flag keeps that call from
 * repeating.
 */
using UnityEngine;
using System.Collections;

public class SceneLoader : MonoBehaviour
{
    public string loadScene;
    public GameObject loadingIndicator;
    public float loadDelay;

    private float tDelta;
    private bool loading;

    private void Awake()
    {
        Cursor.visible = false;
    }

    private void Start()
    {
        LoadScene(loadScene);
    }

    private void Update()
    {
        if (!loading) {
            tDelta += Time.deltaTime;
            if (tDelta >= loadDelay) {
                LoadScene(loadScene);
                loading = true;
            }
        }
    }

    public void LoadScene(string sceneName)
    {
        StartCoroutine(LoadLevel(sceneName));
    }

    IEnumerator LoadLevel(string sceneName)
    {
        // By default the scene activates as soon as loading finishes, and the coroutine only waits
        // for the operation to end.
        AsyncOperation async = Application.LoadLevelAsync(sceneName);
        yield return async;
    }
}
