/*
 * Each test boots the host, builds a bare object by hand and fills the fields a scene would set.
 * It then drives the component by calling its methods, toggling activity or advancing host frames
 * and seconds, and checks the visible result.
 */
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The small given components, each on an object of its own as a scene would hold it.
/// </summary>
public class ComponentTests
{
    [Fact]
    public void AdapterMainCameraFillsTheViewAtItsDistance()
    {
        GameHost.Boot();
        GameObject quad = new GameObject("Quad");
        Mesh mesh = new Mesh();
        // A 1 by 1 quad centred on its origin, so the scale the adapter sets equals the world size
        // it has to cover.
        mesh.vertices = new[] { new Vector3(-0.5f, 0.5f, 0), new Vector3(0.5f, 0.5f, 0), new Vector3(-0.5f, -0.5f, 0), new Vector3(0.5f, -0.5f, 0) };
        quad.AddComponent<MeshFilter>().mesh = mesh;
        quad.transform.localPosition = new Vector3(0, 0, 10);

        quad.AddComponent<AdapterMainCamera>();

        // The main camera sees 60 degrees high on a 16:9 screen.
        float height = 2 * 10 * Mathf.Tan(30 * Mathf.Deg2Rad);
        // At distance 10 the height is 2·10·tan 30° ≈ 11.547 and the width 11.547·16/9 ≈ 20.528,
        // each checked to three decimals.
        Assert.Equal(height * 16 / 9, quad.transform.localScale.x, 3);
        Assert.Equal(height, quad.transform.localScale.y, 3);
    }

    [Fact]
    public void PoolHandsOutOneCloneANameAndReusesRestoredOnes()
    {
        GameHost.Boot();
        ScrollLogic template = new GameObject("Item").AddComponent<ScrollLogic>();
        MonoObjectPool<ScrollLogic> pool = new MonoObjectPool<ScrollLogic>(template);

        ScrollLogic a = pool.Get("a");
        // Asking for the same name again returns the clone already handed out.
        Assert.Same(a, pool.Get("a"));
        ScrollLogic b = pool.Get("b");
        Assert.NotSame(a, b);
        Assert.NotSame(template, a);
        // The template itself is expected to end inactive, so only clones show.
        Assert.False(template.gameObject.activeSelf);

        pool.ReStore(a);
        Assert.False(a.gameObject.activeSelf);
        // A restored clone is reused for the next new name and switched back on.
        Assert.Same(a, pool.Get("c"));
        Assert.True(a.gameObject.activeSelf);
        // A restored clone no longer stands for its old name.
        ScrollLogic again = pool.Get("a");
        // That clone now answers to "c", so "a" gets a fresh clone, not the template.
        Assert.NotSame(a, again);
        Assert.NotSame(template, again);
    }

    [Fact]
    public void ParticalDepthSortsChildrenWhenEnabledAndSpinnerStepsInRealTime()
    {
        GameHost.Boot();
        GameObject effect = new GameObject("Effect");
        effect.SetActive(false);
        Renderer[] renderers = new Renderer[2];
        for (int i = 0; i < renderers.Length; i++)
        {
            GameObject child = new GameObject("Part" + i);
            child.transform.parent = effect.transform;
            renderers[i] = child.AddComponent<Renderer>();
        }
        effect.AddComponent<ParticalDepth>().order = 5;
        Assert.Equal(0, renderers[0].sortingOrder);
        effect.SetActive(true);
        Assert.Equal(new[] { 5, 5 }, new[] { renderers[0].sortingOrder, renderers[1].sortingOrder });
        renderers[1].sortingOrder = 1;
        effect.SetActive(false);
        effect.SetActive(true);
        // The order of 1 set by hand is overwritten on the next enable, so the order is applied on
        // every enable, not once.
        Assert.Equal(5, renderers[1].sortingOrder);

        Transform spinner = new GameObject("Spinner").AddComponent<SpinnerRotate>().transform;
        GameHost.Frames(3);
        Assert.Equal(Quaternion.AngleAxis(30, Vector3.back), spinner.localRotation);
        // The sleep lets 150 ms of wall-clock time pass, and three more frames are then expected
        // to turn the spinner another 30 degrees.
        Thread.Sleep(150);
        GameHost.Frames(3);
        Assert.Equal(Quaternion.AngleAxis(60, Vector3.back), spinner.localRotation);
    }

    [Fact]
    public void PlaySoundPlaysItsClipOnClick()
    {
        GameHost.Boot();
        GameObject go = new GameObject("Button");
        Button button = go.AddComponent<Button>();
        PlaySound sound = go.AddComponent<PlaySound>();
        sound.clip = new AudioClip();

        // Invoking onClick directly fires the button without any pointer events.
        button.onClick.Invoke();

        // The clip is looked for among the AudioSources on the SoundManager singleton's object,
        // not on the button.
        Assert.Contains(Singleton<SoundManager>.Instance.gameObject.GetComponents<AudioSource>(), s => s.clip == sound.clip);
    }

    [Fact]
    public void FlagTextShowsMovesUpFadesThenGoes()
    {
        GameHost.Boot();
        GameObject go = new GameObject("Flag");
        FlagText flag = go.AddComponent<FlagText>();
        flag.content = go.AddComponent<Text>();
        flag.canvasGroup = go.AddComponent<CanvasGroup>();
        flag.canvasGroup.alpha = 1;

        flag.SetString("+100");
        Assert.Equal("+100", flag.content.text);
        // 0.1 s before _delay the flag is still opaque but has risen partway, between 1 and deltaY
        // - 1.
        GameHost.Seconds(flag._delay - 0.1f);
        Assert.Equal(1, flag.canvasGroup.alpha);
        Assert.InRange(go.transform.localPosition.y, 1, flag.deltaY - 1);
        // Elapsed time is now _time - 0.2, so the flag is fading but still active.
        GameHost.Seconds(flag._time - flag._delay - 0.1f);
        Assert.InRange(flag.canvasGroup.alpha, 0.001f, 0.5f);
        Assert.True(go.activeSelf);
        GameHost.Seconds(0.2f);
        // The three waits add up to exactly _time, and go == null holds for a destroyed object
        // through UnityEngine.Object's equality, so this checks that the flag was destroyed.
        Assert.True(go == null);
    }

    [Fact]
    public void ScrollBtnDragsTheContentOfItsLogic()
    {
        GameHost.Boot();
        GameObject go = new GameObject("Map");
        ScrollBtn btn = go.AddComponent<ScrollBtn>();
        btn.logic = go.AddComponent<ScrollLogic>();
        btn.logic.content = new GameObject("Content").AddComponent<RectTransform>();
        PointerEventData drag = new PointerEventData { delta = new Vector2(-40, 5) };

        btn.OnPointerDown(drag);
        btn.OnBeginDrag(drag);
        btn.OnDrag(drag);
        btn.OnDrag(drag);
        btn.OnEndDrag(drag);
        btn.OnPointerUp(drag);

        // Two drags of (-40, 5) from the origin move the content by their sum.
        Assert.Equal(new Vector2(-80, 10), btn.logic.content.anchoredPosition);
    }
}
