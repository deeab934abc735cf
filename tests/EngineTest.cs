using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in engine is one static world, so the tests run one at a time, each from a fresh start.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest
{
    protected EngineTest() => Host.Reset();

    // Registers the scene's building code and loads it, as the host does with a scene file.
    protected static void Load(string scene, Action build, LoadSceneMode mode = LoadSceneMode.Single)
    {
        Host.RegisterScene(scene, build);
        SceneManager.LoadScene(scene, mode);
    }

    protected static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
    {
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = new Vector3(x, y, z);
        return gameObject;
    }

    protected static T Add<T>(string name, string tag = "Untagged") where T : Component => Make(name, tag).AddComponent<T>();

    protected static BoxCollider Box(GameObject gameObject, float size, bool isTrigger)
    {
        BoxCollider box = gameObject.AddComponent<BoxCollider>();
        box.size = Vector3.one * size;
        box.isTrigger = isTrigger;
        return box;
    }
}
