/*
 * Tests of timed motion: the menu intro panels, logo, spinner and camera, the hunt's transport
 * path and scope sway, and the screenshot key. Each one advances game time with "wait" commands
 * and compares transforms or written files.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MotionTests : GameTest
{
    static Vector3 Local(string name)
    {
        return Find(name).transform.localPosition;
    }

    [Fact]
    public void MenuPanelsSlideByOrderWhileTheBackdropMoves()
    {
        Boot();
        // The logo starts enlarged and has shrunk to scale 1 by 1.1 seconds.
        Assert.True(Find("logo").transform.localScale.x > 1f);
        Run("wait 1.1");
        Assert.Equal(-500f, Local("TopPanel").y, 3);
        Assert.Equal(1f, Find("logo").transform.localScale.x, 3);
        // The bottom panel is still moving after the top one stops, which shows the panels slide
        // in order.
        Assert.True(Local("BottomPanel").y < 400f);

        Run("wait 1");
        Assert.Equal(400f, Local("BottomPanel").y, 3);
        Assert.Equal(650f, Local("LeftPanel").x, 3);
        Assert.Equal(-650f, Local("RightPanel").x, 3);
        Animator delayed = Find("menuIntroAnimator").GetComponent<Animator>();
        // The intro animator starts disabled and is enabled by about 4.1 seconds.
        Assert.False(delayed.enabled);

        Quaternion spin = Find("loadingSpinner").transform.localRotation;
        Run("wait 3");
        Assert.True(delayed.enabled);
        Assert.NotEqual(spin, Find("loadingSpinner").transform.localRotation);

        Run("wait 25");
        Assert.Equal(Find("MenuCameraEnd").transform.position, Find("MenuCamera").transform.position);
        Run("wait 5.1");
        Assert.Equal(30f, Find("MenuCamera").transform.eulerAngles.y, 2);
    }

    [Fact]
    public void TheTransportFollowsItsPathAndTheScopeSways()
    {
        // The path's times follow the last shot's journey; a won mission earlier in this process
        // changed it from the start value.
        LastBulletAnimation.journeyLength = 100f;
        StartHunt();
        // The scope sways up to 0.05 at 1.5 seconds and is back at 0 at 3 seconds.
        Assert.Equal(0f, Find("Scope").transform.position.y, 3);
        Run("wait 1.5");
        Assert.Equal(0.05f, Find("Scope").transform.position.y, 3);
        Run("wait 1.5");
        Assert.Equal(0f, Find("Scope").transform.position.y, 3);

        Run("wait 1.5");
        Assert.Equal(Local("transportFinal"), Local("transport"));
        float turned = 0f;
        // The yaw is sampled every 0.02 seconds for 4 seconds and the maximum is kept, since the
        // turn reaches 90 degrees only briefly.
        for (int frame = 0; frame < 200; frame++)
        {
            Run("wait 0.02");
            turned = System.Math.Max(turned, Find("transport").transform.eulerAngles.y);
        }
        Assert.Equal(90f, turned, 0);
        Run("wait 21");
        Assert.Equal(Local("transportStop"), Local("transport"));
        Assert.Equal(Quaternion.identity, Find("transport").transform.localRotation);
    }

    [Fact]
    public void KeyKWritesNumberedScreenshots()
    {
        Boot();
        Run("key k", "wait 0.1", "key k", "wait 0.1");
        foreach (string file in new[] { "0.png", "1.png" })
        {
            byte[] png = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, file));
            // Each file must start with the PNG signature bytes.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png[0..4]);
        }
        // Files are numbered from 0, so two presses leave no third file.
        Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "2.png")));
    }
}
