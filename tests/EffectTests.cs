/*
 * xUnit tests drive the game's analytics calls and its visual feedback effects through the stub
 * engine. Play.Boot builds the scene, Host.Step advances one frame and Host.Run advances a span of
 * game seconds, after which the tests read back transforms, colours and texts. Every test but the
 * analytics one boots its own scene; the analytics test only reads the tail of the shared
 * sent-events list.
 */
using System.Collections.Generic;
using System.Linq;
using GameAnalyticsSDK.Events;
using GameAnalyticsSDK.State;
using GameAnalyticsSDK.Wrapper;
using GenericTools;
using Siren.Feedback;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectTests
{
    [Fact]
    public void EachAnalyticsEventReachesTheServiceWithItsId()
    {
        GA_Design.NewEvent("Tap");
        GA_Design.NewEvent("Tap", 0);
        GA_Progression.NewEvent(GAProgressionStatus.Fail, "World", "Level");
        GA_Progression.NewEvent(GAProgressionStatus.Complete, "World", "Level", "Phase", 0);
        GA_Resource.NewEvent(GAResourceFlowType.Sink, "Gold", 5, "Weapon", "Sword");
        // SentEvents is shared, so only its last five entries are compared; the expected strings
        // show each id format: design ids plain or with "value", progression and resource parts
        // joined by colons, then a score or amount.
        Assert.Equal(new[] { "Tap", "Tap value 0", "Fail:World:Level", "Complete:World:Level:Phase score 0", "Sink:Gold:Weapon:Sword amount 5" },
            GA_Wrapper.SentEvents.TakeLast(5));
    }

    [Fact]
    public void EachFeedbackEffectPlaysAndSettlesBack()
    {
        Play.Boot();
        Transform fire = Play.Player.transform;
        Play.One<TextFeedbackManager>().DisplayMessage("+3");
        Play.One<BannerMessage>().DisplayMessage("Hot!", Color.red);
        Play.One<ColorPulse>().PulseWithColor(Color.red);
        Play.One<RingExpansion>().PlayAtTarget(fire, true);
        Play.One<RingPulse>().PlayAtTarget(fire, true);
        CameraController cameraController = Play.One<CameraController>();
        Vector3 offset = cameraController.offset;
        cameraController.StartCameraShake();
        TextFeedback text = Play.One<TextFeedback>();
        // One frame is enough for the shake to move the camera off its stored offset.
        Host.Step();
        Assert.NotEqual(offset, cameraController.offset);
        // After 0.2 s the effects are still mid-play, while the shake has already put the offset
        // back to its starting value.
        Host.Run(0.2f);

        Assert.Equal("+3", text.GetComponent<Text>().text);
        Assert.True(text.transform.localPosition.y > 0);
        Assert.True(Play.One<BannerMessage>().transform.localScale.x > 0.5f);
        Assert.True(Play.One<ColorPulse>().GetComponent<Image>().color.a > 0);
        Assert.True(Play.One<RingExpansion>().transform.localScale.x > 0);
        Assert.True(Play.One<RingPulse>().transform.localScale.x > 0);
        Assert.Equal(offset, cameraController.offset);

        // Two more seconds let every effect finish: the text is hidden, and the banner, pulse and
        // ring end at zero scale or alpha.
        Host.Run(2);
        Assert.False(text.gameObject.activeSelf);
        Assert.Equal(Vector3.zero, Play.One<BannerMessage>().transform.localScale);
        Assert.Equal(0, Play.One<ColorPulse>().GetComponent<Image>().color.a);
        Assert.Equal(0, Play.One<RingExpansion>().GetComponent<SpriteRenderer>().color.a);
        // Replaying the ring brings its alpha back to 1 within one frame.
        Play.One<RingExpansion>().PlayAtTarget(fire, true);
        Host.Step();
        Assert.Equal(1, Play.One<RingExpansion>().GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(Vector3.zero, Play.One<RingPulse>().transform.localScale);
        // A second message must leave Play.One still finding the same TextFeedback object.
        Play.One<TextFeedbackManager>().DisplayMessage("+1");
        Assert.Same(text, Play.One<TextFeedback>());
    }

    [Fact]
    public void TheMenuPopsTheStartButtonUpAndTheDemoHandLoopsItsPath()
    {
        Play.Boot();
        Transform startButton = Play.One<StartButtonEffects>().transform;
        // The start button begins near zero scale; running the demo path below gives it time to
        // reach full size, checked to two places.
        Assert.True(startButton.localScale.x < 0.1f);
        WaypointFollower demo = Play.One<WaypointFollower>();
        Assert.Equal(new[] { 0, 1, 2, 0, 1 }, Waypoints(demo, 5));
        Assert.Equal(1, startButton.localScale.x, 2);

        // A new boot rebuilds the scene, so the follower is looked up again before it is reversed;
        // the reversed run visits 0, 2, 1 instead of 0, 1, 2.
        Play.Boot();
        demo = Play.One<WaypointFollower>();
        demo.reverseDirection = true;
        Assert.Equal(new[] { 0, 2, 1, 0, 2 }, Waypoints(demo, 5));
    }

    // The path points the demo's hand reaches, in order.
    static IEnumerable<int> Waypoints(WaypointFollower demo, int count)
    {
        Vector2[] points = demo.GetComponent<EdgeCollider2D>().points;
        List<int> reached = new List<int>();
        // Time.time is game time, so the loop also stops once it reaches 20 s, possibly with fewer
        // points than asked.
        while (reached.Count < count && Time.time < 20)
        {
            Host.Step();
            // A path point counts as reached when the follower sits 128 below it in y, compared
            // with the 1e-5 tolerance of ==.
            int at = System.Array.FindIndex(points, point => (Vector3)(point - Vector2.up * 128) == demo.follower.localPosition);
            // Only a change of point is recorded, so frames spent at one point add it once.
            if (at >= 0 && (reached.Count == 0 || reached.Last() != at)) reached.Add(at);
        }
        return reached;
    }

    [Fact]
    public void FindGivesTheClosestPositionOrObject()
    {
        Play.Boot();
        Vector3[] positions = { new Vector3(5, 0, 0), new Vector3(0, 0, 2), new Vector3(0, 2, 0) };
        // An empty list yields a position whose x is positive infinity.
        Assert.True(float.IsPositiveInfinity(Find.ClosestPosition(Vector3.zero, new Vector3[0]).x));
        // From the origin the points lie 5, 2 and 2 away; the expected answer is the earlier of
        // the two tied points.
        Assert.Equal(positions[1], Find.ClosestPosition(Vector3.zero, positions));
        // The nested initializer sets each new object's transform.position.
        GameObject[] objects = positions.Select(position => new GameObject("point") { transform = { position = position } }).ToArray();
        Assert.Same(objects[1], Find.ClosestGameObject(new GameObject("from"), objects));
    }
}
