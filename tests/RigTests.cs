/*
 * Tests scripts that move or reset things around the player rig: thumbstick movement, the height
 * knob, items put back after being dropped, and a bridge piece that cannot be grabbed while
 * Abigail stands on it. Grabs go through OVRGrabbable.GrabBegin and GrabEnd with an OVRGrabber
 * hand, and positions are checked after set numbers of frames or seconds. Most objects are built
 * inactive so their components and fields are in place before Unity starts them. The Item helper
 * supplies the collider, rigidbody and grabbable shared by the dropped-item cases.
 */
using UnityEngine;
using Xunit;

public class RigTests : Game
{
    [Fact]
    public void The_sticks_move_the_rig_the_primary_first_and_within_its_bounds()
    {
        var rig = Obj("OVRPlayerController", position: new Vector3(-10, 0, 0), active: false);
        rig.AddComponent<Analog_Movement>();
        rig.SetActive(true);
        // With both sticks at rest, three frames leave the rig at x = −10.
        Frames(3);
        Assert.Equal(new Vector3(-10, 0, 0), rig.transform.position);

        // Steps are 0.3 units per frame. The first frame moves x to −9.7 and leaves z at 0; the
        // next frame, with the primary stick released, moves z to −0.3.
        OVRInput.Set(OVRInput.Axis2D.PrimaryThumbstick, new Vector2(0, 1));
        OVRInput.Set(OVRInput.Axis2D.SecondaryThumbstick, new Vector2(1, 0));
        Frames();
        Assert.Equal(-9.7f, rig.transform.position.x, 2);
        Assert.Equal(0, rig.transform.position.z, 3);
        OVRInput.Set(OVRInput.Axis2D.PrimaryThumbstick, new Vector2(0, 0));
        Frames();
        Assert.Equal(-0.3f, rig.transform.position.z, 2);

        // After 400 frames with the primary stick at (−1, 1), the rig settles at (1, 0, 70), so
        // its bounds hold it there.
        OVRInput.Set(OVRInput.Axis2D.PrimaryThumbstick, new Vector2(-1, 1));
        Frames(400);
        Assert.Equal(new Vector3(1, 0, 70), rig.transform.position);
    }

    [Fact]
    public void Raising_the_hand_on_the_height_knob_lowers_the_rig_while_it_is_highlighted()
    {
        var rig = Obj("OVRPlayerController");
        Obj("LeftHandAnchor", parent: rig.transform, position: new Vector3(-0.3f, 1, 0)).AddComponent<OVRGrabber>();
        var hand = Obj("RightHandAnchor", parent: rig.transform, position: new Vector3(0.3f, 1, 0)).AddComponent<OVRGrabber>();
        var knob = Obj("HeightKnob", position: new Vector3(0.3f, 1, 0.5f), active: false);
        knob.AddComponent<MeshRenderer>();
        var grab = knob.AddComponent<OVRGrabbable>();
        knob.AddComponent<HMD_Height>();
        knob.SetActive(true);
        Frames();
        // Reading .material gives the knob's own material instance, and that instance is the one
        // whose _Highlighted float is checked.
        var highlight = knob.GetComponent<MeshRenderer>().material;
        Assert.Equal(0, highlight.GetFloat("_Highlighted"));

        // Raising the grabbing hand by 0.2 lowers the rig to y = −0.2 within a second and sets
        // _Highlighted to 1. Releasing clears the highlight and keeps the new height.
        grab.GrabBegin(hand);
        hand.transform.localPosition = new Vector3(0.3f, 1.2f, 0);
        Seconds(1);
        Assert.Equal(-0.2f, rig.transform.position.y, 3);
        Assert.Equal(1, highlight.GetFloat("_Highlighted"));
        grab.GrabEnd();
        Frames();
        Assert.Equal(0, highlight.GetFloat("_Highlighted"));
        Assert.Equal(-0.2f, rig.transform.position.y, 3);
    }

    /// <summary>
    /// Each item is built inactive with a BoxCollider, a Rigidbody and an OVRGrabbable, so the
    /// caller can add its reset script before activating it.
    /// </summary>
    static GameObject Item(string name, Vector3 position)
    {
        var item = Obj(name, position: position, active: false);
        item.AddComponent<BoxCollider>();
        item.AddComponent<Rigidbody>();
        item.AddComponent<OVRGrabbable>();
        return item;
    }

    [Fact]
    public void Dropped_items_go_back_to_their_start_unless_held_or_in_their_zone()
    {
        var hand = Obj("RightHandAnchor").AddComponent<OVRGrabber>();
        var floor = Obj("Floor", position: new Vector3(0, -10, 0));
        // A floor with Put_Back, 100 by 100 at y = −10, is where the cup is dropped.
        floor.AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
        floor.AddComponent<Put_Back>();
        var cup = Item("Cup", new Vector3(0, 5, 0));
        var status = cup.AddComponent<Grabbable_Status>();
        status.respawn = true;
        cup.SetActive(true);
        // The zone's trigger spans x = 45 to 55 around (50, 0, 0), and the boat starts inside it.
        var zone = Obj("Zone", position: new Vector3(50, 0, 0));
        zone.AddComponent<BoxCollider>().size = new Vector3(10, 10, 10);
        zone.GetComponent<BoxCollider>().isTrigger = true;
        zone.AddComponent<Item_Respawn>();
        var boat = Item("Boat_Item", new Vector3(50, 0, 0));
        boat.AddComponent<Respawn_If_Outside>();
        boat.SetActive(true);
        var ball = Item("Ball", new Vector3(-50, 0, 0));
        ball.AddComponent<Restart_Position_After_Distance>().return_distance = 20;
        ball.SetActive(true);
        Frames();

        // While the cup is held, touching the floor does not move it. On release it returns to its
        // start (0, 5, 0) and is not kinematic.
        cup.GetComponent<OVRGrabbable>().GrabBegin(hand);
        cup.transform.position = new Vector3(0, -10, 0);
        Frames();
        Assert.Equal(new Vector3(0, -10, 0), cup.transform.position);
        cup.GetComponent<OVRGrabbable>().GrabEnd();
        Frames();
        Assert.Equal(new Vector3(0, 5, 0), cup.transform.position);
        Assert.False(cup.GetComponent<Rigidbody>().isKinematic);
        // Initialize_Tranform records the current position, (3, 5, 0), as the new start, and the
        // next drop returns the cup there.
        cup.transform.position = new Vector3(3, 5, 0);
        status.Initialize_Tranform();
        cup.transform.position = new Vector3(0, -10, 0);
        Frames();
        Assert.Equal(new Vector3(3, 5, 0), cup.transform.position);

        var grab = boat.GetComponent<OVRGrabbable>();
        // The boat is held for a second outside the zone and then released. It stays at x = 80 for
        // 1.9 s and is back at (50, 0, 0) by 2.1 s, so the delay of about 2 s counts from release.
        // Its velocity is zeroed.
        grab.GrabBegin(hand);
        boat.transform.position = new Vector3(80, 0, 0);
        Frames();
        boat.GetComponent<Rigidbody>().velocity = new Vector3(1, 2, 3);
        Seconds(1);
        grab.GrabEnd();
        Seconds(1.9f);
        Assert.Equal(new Vector3(80, 0, 0), boat.transform.position);
        Seconds(0.2f);
        Assert.Equal(new Vector3(50, 0, 0), boat.transform.position);
        Assert.Equal(Vector3.zero, boat.GetComponent<Rigidbody>().velocity);

        grab.GrabBegin(hand);
        boat.transform.position = new Vector3(80, 0, 0);
        Frames();
        // Released at x = 52, inside the zone, the boat is still there after 4 s.
        boat.transform.position = new Vector3(52, 0, 0);
        Frames();
        grab.GrabEnd();
        Seconds(4);
        Assert.Equal(new Vector3(52, 0, 0), boat.transform.position);

        // The return distance is 20 from (−50, 0, 0): 19 units away the ball stays, while 21 units
        // away it returns to its start with its angular velocity cleared.
        ball.transform.position = new Vector3(-50, 0, 19);
        Frames();
        Assert.Equal(new Vector3(-50, 0, 19), ball.transform.position);
        ball.transform.position = new Vector3(-50, 0, 21);
        ball.GetComponent<Rigidbody>().angularVelocity = Vector3.one;
        Frames();
        Assert.Equal(new Vector3(-50, 0, 0), ball.transform.position);
        Assert.Equal(Vector3.zero, ball.GetComponent<Rigidbody>().angularVelocity);
    }

    [Fact]
    public void Abigail_on_the_bridge_piece_makes_it_ungrabbable_until_she_leaves()
    {
        Abigail(new Vector3(0, 0, -30));
        var piece = Obj("Bridge_Piece", active: false);
        piece.AddComponent<BoxCollider>().isTrigger = true;
        var grab = piece.AddComponent<OVRGrabbable>();
        var check = piece.AddComponent<Grab_Check_With_Abigail>();
        var reenable = piece.AddComponent<Grab_Reenable_With_Abigail>();
        check.reenable_script = reenable;
        check.moon_mark = reenable.moon_mark = Obj("Moon_Mark");
        reenable.grab_script = grab;
        reenable.bridge_checker = check;
        piece.SetActive(true);
        Frames();

        // With Abigail standing on the trigger, the OVRGrabbable is disabled and the moon mark is
        // hidden. Once she is warped back off, both are restored.
        agent.Warp(Vector3.zero);
        Frames();
        Assert.False(grab.enabled);
        Assert.False(check.moon_mark.activeSelf);
        agent.Warp(new Vector3(0, 0, -30));
        Frames();
        Assert.True(grab.enabled);
        Assert.True(check.moon_mark.activeSelf);
    }
}
