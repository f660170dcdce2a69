/*
 * Runs the game's scripts on the stub engine: menus through simulated clicks, shooting, walking
 * and jumping through timed frames, and navMesh paths on small hand-built graphs. Each test builds
 * objects with Make, drives frames through Click, Run or Engine.Frame, then reads Engine.said,
 * GameObject.live or component fields.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time on the engine's static scene.
public class GameTests
{
    static readonly Quaternion Turned = new Quaternion(0, 0.70710677f, 0, 0.70710677f); // 90° about y

    /// <summary>
    /// xUnit creates a new instance for each test, so this clears the static scene, coroutines,
    /// input, log and clock before every test.
    /// </summary>
    public GameTests() => Engine.Reset();

    static T Make<T>() where T : Component => new GameObject(typeof(T).Name).AddComponent<T>();

    /// <summary>
    /// Frame clears down and up at its end, so each call is a press or release lasting exactly one
    /// frame.
    /// </summary>
    static void Click(float x, float y, bool down = true)
    {
        Input.down = down;
        Input.up = !down;
        Input.x = x;
        Input.y = y;
        Engine.Frame();
    }

    static void Run(float seconds)
    {
        // The 0.01 margin absorbs float drift in the 0.1 s steps, so Run(0.2) from 0 runs two
        // frames.
        for (float end = Time.time + seconds; Time.time < end - 0.01f;)
            Engine.Frame();
    }

    static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 1e-4f, $"{expected} != {actual}");

    static navMesh Mesh(Vector3[] at, params int[][] links)
    {
        navMesh mesh = Make<navMesh>();
        for (int i = 0; i < at.Length; i++)
            mesh.nodes.Add(new node { position = at[i], neighbors = links[i], distanceToNeighbors = links[i].Select(j => Vector3.Distance(at[i], at[j])).ToArray() });
        return mesh;
    }

    [Fact]
    public void MainMenuButtonsAreCentredAtTheInspectorHeightsAndMissesDoNothing()
    {
        Interface menu = Make<Interface>();
        menu.YAxis3 = 100;
        menu.YAxis = 200;
        menu.YAxis2 = 300;
        // Five clicks but two expected lines: the Options press and the clicks at x 199 and y 160
        // must say nothing.
        Click(201, 101);
        Click(599, 349);
        Click(400, 210); // Options
        Click(199, 310);
        Click(400, 160);
        Assert.Equal(new[] { "LoadLevel LevelSelect", "Quit" }, Engine.said);
    }

    [Fact]
    public void LevelSelectButtonsLoadTheirLevels()
    {
        LevelSelect menu = Make<LevelSelect>();
        menu.x1 = menu.x2 = menu.x3 = 200;
        menu.XAxis1 = menu.XAxis2 = menu.XAxis3 = 40;
        menu.XMove = menu.XMove1 = menu.XMove2 = menu.XMove3 = menu.XMove4 = menu.xawa = 100;
        menu.YAxis = 50;
        menu.YAxis2 = 100;
        menu.YAxis4 = 150;
        menu.YAxis5 = 200;
        menu.yawa = 20;
        foreach (float y in new float[] { 10, 60, 110, 160, 210, 260 })
            Click(400, y);
        Assert.Equal(new[] { "LoadLevel helicopter vs tanks", "LoadLevel level2", "LoadLevel level3", "LoadLevel level4", "LoadLevel level5", "LoadLevel mainMenu" }, Engine.said);
    }

    [Fact]
    public void CreditsBackLoadsMainMenu()
    {
        creditsback credits = Make<creditsback>();
        credits.xawa = 100;
        credits.yawa = 20;
        credits.x3 = 200;
        credits.XAxis3 = 40;
        Click(400, 260);
        Assert.Equal(new[] { "LoadLevel mainMenu" }, Engine.said);
    }

    [Fact]
    public void StartScreenPlayLoadsLevelOne()
    {
        Make<n>();
        Click(400, 160);
        Assert.Equal(new[] { "LoadLevel LevelOne(WT)" }, Engine.said);
    }

    [Fact]
    public void ShootingFiresAtOnceThenLateUntilTwoSecondsAfterARelease()
    {
        spawning gun = Make<spawning>();
        gun.speed = 10;
        gun.theBullet = new GameObject("bullet").AddComponent<Rigidbody>();
        gun.crosshair = new GameObject("crosshair").transform;
        gun.crosshair.position = new Vector3(0, 1, 0);
        gun.crosshair.rotation = Turned;
        // A lazy query over GameObject.live, so each assert recounts the clones present at that
        // moment; the template named "bullet" is not counted.
        IEnumerable<GameObject> bullets = GameObject.live.Where(o => o.name == "bullet(Clone)");
        Click(400, 300);
        Rigidbody shot = (Rigidbody)bullets.Single().GetComponent(typeof(Rigidbody));
        // Turned maps forward (0, 0, 1) to (1, 0, 0), so speed 10 gives (10, 0, 0); (1, 1, 0) is
        // (0, 1, 0) plus one 0.1 s Frame step at that velocity.
        Near(new Vector3(10, 0, 0), shot.velocity);
        Near(new Vector3(1, 1, 0), shot.transform.position);
        Click(400, 300, false);
        // After this press no bullet is expected at once; one is expected between 0.9 and 1.1 s
        // later, and the count is back to one a second after that.
        Click(400, 300);
        Run(0.9f);
        Assert.Single(bullets);
        Run(0.2f);
        Assert.Equal(2, bullets.Count());
        Run(1);
        Assert.Single(bullets);
        Click(400, 300, false);
        Click(400, 300);
        Assert.Equal(2, bullets.Count());
        Click(400, 300, false);
        Run(2.1f);
        Assert.Empty(bullets);
        Click(400, 300);
        Assert.Single(bullets);
    }

    [Fact]
    public void WalkingTurnsTheScaledAxesByTheFacingAndJumpLandsWhereItLeft()
    {
        FPSInputController walker = Make<FPSInputController>();
        CharacterMotor motor = (CharacterMotor)walker.GetComponent(typeof(CharacterMotor));
        walker.transform.rotation = Turned;
        Input.axes["Horizontal"] = 0.3f;
        Input.axes["Vertical"] = 0.4f;
        Run(0.2f);
        // Turning (0.3, 0, 0.4) by Turned gives (0.4, 0, -0.3), and the expected direction is half
        // of that.
        Near(new Vector3(0.2f, 0, -0.15f), motor.inputMoveDirection);
        // After two frames only one step of direction × walkSpeed 6 × 0.1 s shows, which fits the
        // motor updating before the controller sets the direction.
        Near(new Vector3(0.12f, 0, -0.09f), walker.transform.position);
        Input.axes.Clear();
        Input.buttons.Add("Jump");
        Run(0.2f);
        Input.buttons.Clear();
        Assert.True(walker.transform.position.y > 0);
        Run(1);
        // The frame after the axes clear still steps on the old direction, giving x 0.24, and the
        // jump must land back at y 0.
        Near(new Vector3(0.24f, 0, -0.18f), walker.transform.position);
    }

    [Fact]
    public void WalkingInputIsCappedAtOneAndZeroInputStandsStill()
    {
        FPSInputController walker = Make<FPSInputController>();
        CharacterMotor motor = (CharacterMotor)walker.GetComponent(typeof(CharacterMotor));
        Run(0.2f);
        Assert.Equal(Vector3.zero, motor.inputMoveDirection);
        Assert.Equal(Vector3.zero, walker.transform.position);
        Input.axes["Horizontal"] = Input.axes["Vertical"] = 1;
        Engine.Frame();
        Assert.Equal(1, motor.inputMoveDirection.magnitude, 4);
    }

    /// <summary>
    /// Nodes 0, 1 and 2 lie 1 apart on the x axis, node 3 sits at z 3 and node 4 is far off.
    /// </summary>
    static readonly Vector3[] Line = { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(2, 0, 0), new Vector3(1, 0, 3), new Vector3(9, 0, 9) };

    [Fact]
    public void FindPathTakesTheShortestRouteFromTheNodeAfterTheStart()
    {
        // Links form the ring 0-1-2-3-0 and leave node 4 alone.
        navMesh mesh = Mesh(Line, new[] { 3, 1 }, new[] { 0, 2 }, new[] { 3, 1 }, new[] { 0, 2 }, new int[0]);
        Assert.Equal(2, mesh.getClosestNode(new Vector3(1.9f, 0, 0.5f)));
        // Ends snap to nodes 0 and 2; the route via 1 is 2 long and via 3 is 2√10 ≈ 6.32, and node
        // 0 is left out.
        Assert.Equal(new[] { Line[1], Line[2] }, mesh.findPath(new Vector3(0.1f, 0, 0), new Vector3(2.2f, 0, 0.1f)));
    }

    [Fact]
    public void FindPathIsNullWithoutARouteOrWhenStartIsTheEnd()
    {
        navMesh mesh = Mesh(Line, new[] { 3, 1 }, new[] { 0, 2 }, new[] { 3, 1 }, new[] { 0, 2 }, new int[0]);
        Assert.Null(mesh.findPath(Line[0], Line[4]));
        Assert.Null(mesh.findPath(Line[0], Line[0]));
    }

    [Fact]
    public void RandomPathsLeadFromTheCentreToEveryCornerAndTheLastNode()
    {
        Vector3[] star = { Vector3.zero, new Vector3(3, 0, 3), new Vector3(-3, 0, 3), new Vector3(3, 0, -3), new Vector3(-3, 0, -3) };
        navMesh mesh = Mesh(star, new[] { 1, 2, 3, 4 }, new[] { 0 }, new[] { 0 }, new[] { 0 }, new[] { 0 });
        HashSet<Vector3> ends = new HashSet<Vector3>();
        HashSet<Vector3> far = new HashSet<Vector3>();
        for (int i = 0; i < 100; i++)
        {
            // A null path counts as the centre, so the five expected points need every corner plus
            // a null or centre result.
            ends.Add(mesh.findRandomPath(Vector3.zero)?.Single() ?? Vector3.zero);
            // Every corner lies √18 ≈ 4.24 from the centre, between the 2 and 5 passed.
            far.Add(mesh.findRandomPathOfDistance(Vector3.zero, 2, 5).Single());
        }
        Assert.Equal(star.ToHashSet(), ends);
        Assert.Equal(star.Skip(1).ToHashSet(), far);
    }

    [Fact]
    public void PathQueueServesOneSlotAFrameThenResets()
    {
        navMesh mesh = Make<navMesh>();
        Assert.Equal(1, mesh.newQueue());
        Assert.Equal(2, mesh.newQueue());
        Engine.Frame();
        Assert.Equal(3, mesh.newQueue());
        Run(0.3f);
        Assert.Equal((2, 0, 0), (mesh.maxQueueSize, mesh.queueSize, mesh.activeQueue));
    }

    [Fact]
    public void DrawPathDrawsASegmentBetweenEachTwoPoints()
    {
        Make<navMesh>().drawPath(new List<Vector3> { Line[0], Line[1], Line[3] }, new Color(1, 0, 0));
        // Three points give two lines; Vector3 prints through its own ToString, while Color uses
        // the record struct's default text.
        Assert.Equal(new[] { "DrawLine (0, 0, 0) (1, 0, 0) Color { r = 1, g = 0, b = 0, a = 1 }", "DrawLine (1, 0, 0) (1, 0, 3) Color { r = 1, g = 0, b = 0, a = 1 }" }, Engine.said);
    }
}
