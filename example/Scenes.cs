using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The scene builder: creates the root objects that a scene of the game would hold, blank where the
/// scene would hold art. Objects are filled while inactive and then activated, as a scene loads.
/// </summary>
public static class Scenes
{
    public static void Build(string scene)
    {
        NewRoot("Canvas");
        NewRoot("EventSystem").AddComponent<EventSystem>();
        GameObject mainCamera = NewRoot("Main Camera");
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<AudioSource>();

        if (scene == "Main")
        {
            GameObject mgr = NewRoot("UIMgr", false);
            UIMgr uiMgr = mgr.AddComponent<UIMgr>();
            foreach (string page in Enum.GetNames(typeof(UIPage)))
            {
                uiMgr.uiPrefab.Add(Resources.Load<GameObject>("UI/" + page));
            }
            mgr.SetActive(true);
            NewRoot("SceneControl").AddComponent<SceneControl>();
        }
        else if (scene == "loading")
        {
            NewRoot("UILoading").AddComponent<UILoading>();
        }
        else if (scene.StartsWith("Zombie3D_1_"))
        {
            UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Level/LevelCtrl")).name = "LevelCtrl";
        }
    }

    private static GameObject NewRoot(string name, bool active = true)
    {
        GameObject root = new GameObject(name);
        root.SetActive(active);
        return root;
    }
}
