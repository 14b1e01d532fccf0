/*
 * After a one-second wait in Start's coroutine, asynchronously loads the scene whose name
 * UILevel.ChangeScene stored in DynamicData.targetScene.
 */
using System.Collections;
using UnityEngine;

public class UILoading : MonoBehaviour
{
    protected string targetScene;
    private AsyncOperation _asyncOperation;

    public void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        StartCoroutine(loadlevel());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator loadlevel()
    {
        yield return new WaitForSeconds(1.0f);

        targetScene = Singleton<DynamicData>.Instance.targetScene;

        _asyncOperation = Application.LoadLevelAsync(targetScene);

        yield return _asyncOperation;
    }
}
