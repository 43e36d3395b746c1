/*
 * Drives small input, follow, text, scene, snow and pause behaviours inside a test scene and
 * checks what they visibly do. Each test builds its objects with the shared Add helper and
 * advances time with Frames. It then reads sprites, axis values, animator states, transforms,
 * active flags, time scale or the host log. Button gives each TwoStateButton two distinct sprites,
 * so the sprite its Image shows reveals whether the button is selected.
 */
using CnControls;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ControlTests : SceneTest
{
    static TwoStateButton Button(string name)
    {
        TwoStateButton button = Add<Image>(name).gameObject.AddComponent<TwoStateButton>();
        button.normal = new Sprite();
        button.select = new Sprite();
        return button;
    }

    [Fact]
    public void DirCtrlSwitchesDriveAndReverseAndDriverManTurnsWithTheSteering()
    {
        DirCtrl dir = Add<DirCtrl>();
        dir.button = Add<DpadAxis>("Steer");
        dir.dButton = Button("D");
        dir.rButton = Button("R");
        Animator animator = Add<Animator>("Driver");
        animator.gameObject.AddComponent<DriverMan>();
        Frames(0.1f);
        // At start drive is the selected direction, reverse is not, and the driver idles.
        Assert.Same(dir.dButton.select, dir.dButton.GetComponent<Image>().sprite);
        Assert.Same(dir.rButton.normal, dir.rButton.GetComponent<Image>().sprite);
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("IdleDrive"));
        // Pressing the steering pad reads as +1 on Horizontal, and switching to reverse with
        // OnDown flips it to -1 while the pad stays held. The driver's animation follows that
        // sign: DriveTurnLeft in reverse, DriveTurnRight back in drive.
        dir.button.OnPointerDown(null);
        Assert.Equal(1, CnInputManager.GetAxis("Horizontal"));
        dir.OnDown();
        Assert.Equal(-1, CnInputManager.GetAxis("Horizontal"));
        Assert.Same(dir.rButton.select, dir.rButton.GetComponent<Image>().sprite);
        Frames(0.1f);
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("DriveTurnLeft"));
        dir.OnUp();
        Frames(0.1f);
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("DriveTurnRight"));
        // Releasing the pad returns the axis to 0 and the driver to IdleDrive.
        dir.button.OnPointerUp(null);
        Frames(0.1f);
        Assert.Equal(0, CnInputManager.GetAxis("Horizontal"));
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("IdleDrive"));
    }

    [Fact]
    public void FollowersFollowTheirTarget()
    {
        Transform target = Add<Transform>("Target");
        target.position = new Vector3(1, 2, 3);
        target.eulerAngles = new Vector3(30, 90, 0);
        FixToTarget fix = Add<FixToTarget>("Fix");
        fix.target = target;
        RotateFollow rotate = Add<RotateFollow>("Rotate");
        rotate.target = target;
        Frames(0.1f);
        Assert.Equal(target.position, fix.transform.position);
        Assert.Equal(target.forward, fix.transform.forward);
        // FixToTarget matches both position and forward, but RotateFollow takes only the pitch:
        // from the target's (30, 90, 0) it ends at (30, 0, 0).
        Assert.Equal(new Vector3(30, 0, 0), rotate.transform.localEulerAngles);
    }

    [Fact]
    public void ChangeTextCyclesItsTextsWithAFade()
    {
        ChangeText change = Add<Text>("Hint").gameObject.AddComponent<ChangeText>();
        change.strs = new[] { "a", "b", "c" };
        Text text = change.GetComponent<Text>();
        // At 0.3 s the first text is still fading in, with alpha between 0.3 and 0.5.
        Frames(0.3f);
        string first = text.text;
        Assert.InRange(text.color.a, 0.3f, 0.5f);
        Frames(2);
        // About two seconds later the next string in the cycle shows, wrapping round: if the first
        // was "c", (2 + 1) % 3 = 0 gives "a".
        Assert.Equal(change.strs[(System.Array.IndexOf(change.strs, first) + 1) % 3], text.text);
        Frames(0.6f);
        Assert.Equal(1, text.color.a);
    }

    [Fact]
    public void DontdeSurvivesSceneLoadsAndRemovesTheTrees()
    {
        Dontde kept = Add<Dontde>("Kept");
        Transform other = Add<Transform>("Other");
        Add<Transform>("Tree");
        Add<Transform>("Tree", other);
        Frames(0.1f);
        // DestroyTrees removes every object named Tree, the root one and the one under Other
        // alike, so Find returns null.
        kept.gameObject.SendMessage("DestroyTrees");
        Assert.Null(GameObject.Find("Tree"));
        SceneManager.LoadScene("Garage");
        Frames(0.1f);
        // After the scene load the Dontde object still exists while the plain Other object is
        // gone.
        Assert.True(kept);
        Assert.False(other);
    }

    [Fact]
    public void SnowMenuSwitchesTheSnowEffects()
    {
        Snow snow = Add<Snow>();
        snow.Blizzard = Add<Transform>("Blizzard").gameObject;
        snow.FastSnow = Add<Transform>("FastSnow").gameObject;
        snow.FluffySnow = Add<Transform>("FluffySnow").gameObject;
        GameObject flakes = Add<Transform>("Flakes", snow.Blizzard.transform).gameObject;
        Frames(0.1f);
        Assert.False(snow.Blizzard.activeSelf);
        // Clicking a snow label turns that effect on, children included, and switches the previous
        // one off; Close turns off whatever is showing.
        EngineHost.ClickLabel("Blizzard");
        Frames(0.1f);
        Assert.True(flakes.activeInHierarchy);
        EngineHost.ClickLabel("FastSnow");
        Frames(0.1f);
        Assert.False(snow.Blizzard.activeSelf);
        Assert.True(snow.FastSnow.activeSelf);
        EngineHost.ClickLabel("Close");
        Frames(0.1f);
        Assert.False(snow.FastSnow.activeSelf);
    }

    [Fact]
    public void TipPausesPlayUntilATapAfterOneSecond()
    {
        Tip tip = Add<Tip>();
        Frames(0.5f);
        Assert.Equal(0, Time.timeScale);
        // A tap half a second in is ignored and the tip stays; only a tap after its first second
        // removes it and puts time scale back to 1.
        EngineHost.PressMouse();
        Frames(0.1f);
        Assert.True(tip);
        Frames(0.5f);
        EngineHost.PressMouse();
        Frames(0.1f);
        Assert.False(tip);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TwitterButtonOpensTheLinkOnRelease()
    {
        // Opening the link is checked through the OpenURL line in the host log.
        Add<TwitterButton>().OnPointerUp(null);
        Assert.Contains("OpenURL: https://twitter.com/cydevik", Log);
    }
}
