/*
 * Tests two components on the engine stubs alone, without the career game. One is the dough, which
 * grows the scale of its matching tool's object and then notifies another object once. The other
 * is the viewport, which fits a camera's rect to two corner transforms. Each test first clears
 * every object with PlayerLoop.Reset, builds its objects by hand and moves time with Host.Wait.
 * Trigger entries are delivered by hand through SendMessage.
 */
using UnityEngine;
using Xunit;

public class ComponentTests
{
    class Receiver : MonoBehaviour
    {
        public int count;

        /// <summary>
        /// Being private is enough, because the stub's message call searches non-public methods by
        /// reflection.
        /// </summary>
        void ToolApplyDone()
        {
            count++;
        }
    }

    // Physics reports entries of enabled colliders only.
    static void Enter(DoughController dough, Collider col)
    {
        if (col.enabled) dough.gameObject.SendMessage("OnTriggerEnter", col);
    }

    [Fact]
    public void DoughGrowsOnEachEntryOfItsToolThenNotifiesOnce()
    {
        // Reset destroys every object and clears pending coroutines and invokes, so nothing left
        // from an earlier test runs in this test's frames.
        PlayerLoop.Reset();
        DoughController dough = new GameObject("dough").AddComponent<DoughController>();
        dough.colName = new GameObject("roller");
        Receiver receiver = new GameObject("receiver").AddComponent<Receiver>();
        dough.objToNotify = receiver.gameObject;
        Collider tool = new GameObject("roller").AddComponent<BoxCollider>();
        Collider other = new GameObject("spoon").AddComponent<BoxCollider>();

        // Only the collider on the object also named roller grows; the spoon's collider stays at
        // scale 1.
        Enter(dough, other);
        Enter(dough, tool);
        Host.Wait(0.5f);
        // Growth happens over time: about 1.05 after 0.5 s, then 1.1 in x and y after 1 s, with z
        // at 0.
        Assert.Equal(1.05f, tool.transform.localScale.x, 2);
        Host.Wait(0.5f);
        Assert.Equal(1.1f, tool.transform.localScale.x, 3);
        Assert.Equal(1.1f, tool.transform.localScale.y, 3);
        Assert.Equal(0f, tool.transform.localScale.z, 3);
        Assert.Equal(1f, other.transform.localScale.x);

        // Starting from 1.5, two more entries end with the tool disabled, the receiver notified
        // once and the scale left at 1.5.
        tool.transform.localScale = new Vector3(1.5f, 1.5f, 0);
        Enter(dough, tool);
        Enter(dough, tool);
        Host.Wait(1f);
        Assert.False(tool.enabled);
        Assert.Equal(1, receiver.count);
        Assert.Equal(1.5f, tool.transform.localScale.x);
    }

    [Fact]
    public void ViewportCopiesTheAreaBetweenItsCorners()
    {
        PlayerLoop.Reset();
        Screen.width = 1000;
        Screen.height = 800;
        new GameObject("main").AddComponent<Camera>().orthographicSize = 400;
        GameObject go = new GameObject("viewport");
        Camera cam = go.AddComponent<Camera>();
        UIViewport viewport = go.AddComponent<UIViewport>();
        viewport.fullSize = 2f;
        viewport.topLeft = new GameObject("topLeft").transform;
        viewport.topLeft.localPosition = new Vector3(-400, 200, 0);
        viewport.bottomRight = new GameObject("bottomRight").transform;
        viewport.bottomRight.localPosition = new Vector3(0, -200, 0);

        // The expected rect follows from the corners measured against a 1000 by 800 view centred
        // on zero. In x, -400 to 0 against ±500 gives 0.1 and a width of 0.4. In y, -200 to 200
        // against ±400 gives 0.25 and a height of 0.5. The size 1 equals fullSize 2 times that
        // height.
        Host.Wait(Host.FrameTime);
        Assert.Equal(0.1f, cam.rect.x, 4);
        Assert.Equal(0.25f, cam.rect.y, 4);
        Assert.Equal(0.4f, cam.rect.width, 4);
        Assert.Equal(0.5f, cam.rect.height, 4);
        Assert.Equal(1f, cam.orthographicSize, 4);
        Assert.True(cam.enabled);

        // Deactivating a corner turns the camera off by the next frame.
        viewport.topLeft.gameObject.SetActive(false);
        Host.Wait(Host.FrameTime);
        Assert.False(cam.enabled);
        // Screen sizes are static fields, so they are put back to the stub's portrait defaults for
        // later tests.
        Screen.width = 720;
        Screen.height = 1280;
    }
}
