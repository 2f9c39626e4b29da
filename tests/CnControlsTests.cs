/*
 * Exercises the touch controls by calling their pointer handlers directly and reading the result
 * back through CnInputManager.GetAxis. Each test builds its UI objects with Game.Ui and runs one
 * engine frame so the components start before any pointer event arrives.
 */
using CnControls;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps its objects and time in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CnControlsTests
{
    public CnControlsTests()
    {
        // xUnit creates a new instance for every test, so each test begins by registering an empty
        // scene 0 and loading it.
        Engine.scenes[0] = () => { };
        Application.LoadLevel(0);
    }

    static PointerEventData Pointer(float x, float y, int id)
    {
        return new PointerEventData { position = new Vector2(x, y), pointerId = id };
    }

    [Fact]
    public void JoystickDragIsCurvedKeepsSignObeysDirectionAndReleasesToZero()
    {
        var stick = Game.Ui("joystick", 100, 100, 200, 200).AddComponent<SensitiveJoystick>();
        // Flat tangents at both ends make this an eased curve rather than a straight line, and the
        // expected axis values below depend on that shape.
        stick.SensitivityCurve = new AnimationCurve(new Keyframe(0, 0, 0, 0), new Keyframe(1, 1, 0, 0));
        Engine.Run(Engine.FrameTime);

        stick.OnPointerDown(Pointer(87.5f, 125, 0));
        Assert.Equal(-0.15625f, CnInputManager.GetAxis("Horizontal"), 4);
        Assert.Equal(0.5f, CnInputManager.GetAxis("Vertical"), 4);

        // Restricted to vertical, a drag far to the right must leave Horizontal at exactly zero.
        stick.JoystickMoveAxis = ControlMovementDirection.Vertical;
        stick.OnDrag(Pointer(300, -100, 0));
        Assert.Equal(0f, CnInputManager.GetAxis("Horizontal"));
        Assert.Equal(-0.7929f, CnInputManager.GetAxis("Vertical"), 3);

        stick.OnPointerUp(Pointer(300, -100, 0));
        Assert.Equal(0f, CnInputManager.GetAxis("Vertical"));
    }

    [Fact]
    public void DpadPressSetsOnlyTheHitAxisAndOnlyItsPointerReleasesIt()
    {
        GameObject pad = Game.Ui("dpad", 700, 100, 150, 150);
        var dpad = pad.AddComponent<Dpad>();
        dpad.DpadAxis = new[] { Game.Button(pad, "Horizontal", 1, 750, 100), Game.Button(pad, "Vertical", 1, 700, 150) };
        Engine.Run(Engine.FrameTime);

        dpad.OnPointerDown(Pointer(760, 90, 3));
        Assert.Equal(1f, CnInputManager.GetAxis("Horizontal"));
        Assert.Equal(0f, CnInputManager.GetAxis("Vertical"));

        // Pointer 4 never pressed the pad, so its release is ignored; only pointer 3 clears the
        // axis.
        dpad.OnPointerUp(Pointer(760, 90, 4));
        Assert.Equal(1f, CnInputManager.GetAxis("Horizontal"));
        dpad.OnPointerUp(Pointer(760, 90, 3));
        Assert.Equal(0f, CnInputManager.GetAxis("Horizontal"));
    }

    [Fact]
    public void EmptyGraphicBuildsNoVerticesWhereAnImageBuildsFour()
    {
        Assert.Equal(0, Game.Ui("empty", 0, 0, 10, 10).AddComponent<EmptyGraphic>().Rebuild().currentVertCount);
        Assert.Equal(4, Game.Ui("image", 0, 0, 10, 10).AddComponent<Image>().Rebuild().currentVertCount);
    }
}
