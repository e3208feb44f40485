/*
 * Tests the controller ray, the hand selector and the gaze selector by setting OVRInput axes or
 * Engine input and advancing frames. Scene builds the shared setup for every test: Abigail, the
 * book, both sound effects and the hands. The asserts check where the ray ends, which objects
 * receive Hover or Activate, that a held trigger acts once per pull on either hand, that a pause
 * plank receives the material of the sub-mesh it was hit on, and that Fire1 sends Abigail to the
 * object being looked at.
 */
using UnityEngine;
using Xunit;

public class PointerTests : Game
{
    void Scene()
    {
        Abigail();
        Book();
        Music("VR_SOUNDFX", "MENU_CON_SOUNDFX");
        Hands();
    }

    [Fact]
    public void A_trigger_pull_on_the_next_button_sends_Abigail_and_activates_it()
    {
        Scene();
        var button = Target("Next", "Panel_Turner_Next", new Vector3(0, 0, 20));
        var next = button.AddComponent<Next_Panel>();
        // A buffer of 0 lets the button act on the first pull.
        next.buffer = 0;
        Frames();

        // After a frame, the right ray's end is shown at (0, 0, 19), one unit in front of the
        // button's centre at z = 20, and nothing has moved Abigail yet.
        Frames();
        Assert.True(right.point_end.activeSelf);
        Assert.Equal(new Vector3(0, 0, 19), right.point_end.transform.position);
        Assert.False(next.player_moved);

        // A pull sets her destination to Right(0), plays VR_SOUNDFX and marks player_moved.
        OVRInput.Set(OVRInput.RawAxis1D.RIndexTrigger, 1);
        Frames();
        Assert.True(Playing("VR_SOUNDFX"));
        Assert.Equal(Right(0), agent.destination);
        Assert.True(next.player_moved);
    }

    [Fact]
    public void The_ray_sends_Hover_and_with_no_hit_hides_its_end()
    {
        Scene();
        var star = Target("Star", "Untagged", new Vector3(0, 0, 20));
        star.AddComponent<MeshRenderer>();
        var star_script = star.AddComponent<Tutorial_Star_Controller>();
        star_script.hover_material = new Material(Shader.Find("Lit")) { name = "Hover" };
        // A star directly ahead is hovered, so it reports selected and shows the "Hover" material.
        Frames(2);
        Assert.True(star_script.selected);
        Assert.Equal("Hover", star.GetComponent<MeshRenderer>().sharedMaterial.name);

        // Turning the right hand 180° about Y points the ray away from every target, and the ray's
        // end is hidden.
        right_hand.transform.rotation = Quaternion.Euler(0, 180, 0);
        Frames();
        Assert.False(right.point_end.activeSelf);
    }

    [Fact]
    public void A_held_trigger_fires_once_until_released_and_a_locked_hand_still_works_menus()
    {
        Scene();
        var hand = Obj("Hand", active: false);
        hand.AddComponent<SphereCollider>();
        hand.AddComponent<Hand_Select>().point_end = Obj("Hand_Point_End");
        Target("Volume_Up", "Menu", new Vector3(0, 0, 20)).AddComponent<Options_Volume_Up>();
        var next = Target("Next", "Panel_Turner_Next", new Vector3(0, 10, 20)).AddComponent<Next_Panel>();
        // The volume starts at 0 so that each 0.05 step can be counted. The right hand is locked,
        // and the left hand is off until the last part.
        AudioListener.volume = 0;
        left_hand.SetActive(false);
        right.sister_can_move = false;
        Frames();

        // Right: once per pull, with movement locked.
        OVRInput.Set(OVRInput.RawAxis1D.RIndexTrigger, 1);
        // Three frames of a held trigger add only one step (0.05); a release followed by a new
        // pull adds the next (0.10).
        Frames(3);
        Assert.Equal(0.05f, AudioListener.volume, 3);
        OVRInput.Set(OVRInput.RawAxis1D.RIndexTrigger, 0);
        Frames();
        OVRInput.Set(OVRInput.RawAxis1D.RIndexTrigger, 1);
        Frames();
        Assert.Equal(0.10f, AudioListener.volume, 3);
        Assert.True(Playing("MENU_CON_SOUNDFX"));

        // With movement locked, a fresh pull on the next button does nothing.
        OVRInput.Set(OVRInput.RawAxis1D.RIndexTrigger, 0);
        Frames();
        // Raising the hand to y = 10 aims it at the next button. Because the hand is locked, the
        // pull moves no one and the destination stays Left(0).
        right_hand.transform.position = new Vector3(0, 10, 0);
        OVRInput.Set(OVRInput.RawAxis1D.RIndexTrigger, 1);
        Frames();
        Assert.False(next.player_moved);
        Assert.Equal(Left(0), agent.destination);

        // Hand_Select, on the same trigger, also fires once per pull.
        hand.SetActive(true);
        Frames(3);
        Assert.Equal(0.15f, AudioListener.volume, 3);
        OVRInput.Set(OVRInput.RawAxis1D.RIndexTrigger, 0);
        hand.SetActive(false);
        right_hand.SetActive(false);

        // Left: the same latch, on its own trigger.
        left_hand.SetActive(true);
        OVRInput.Set(OVRInput.RawAxis1D.LIndexTrigger, 1);
        Frames(3);
        Assert.Equal(0.20f, AudioListener.volume, 3);
    }

    [Fact]
    public void A_pull_on_a_pause_plank_sends_the_material_of_the_sub_mesh_hit()
    {
        Scene();
        var manager = Obj("Pause_Manager", "Pause_Manager", active: false);
        // Pause_Menu is kept disabled, so only the object and its tag are present while the planks
        // are tested.
        manager.AddComponent<Pause_Menu>().enabled = false;
        manager.SetActive(true);
        var planks = Obj("Pause_Menu", "Pause", position: new Vector3(-2, -1, 10));
        // Four quads side by side, each 1 wide and 2 tall, with quad k spanning x = k to k + 1.
        // Each quad is its own sub-mesh k, and sub-mesh k uses material Pause_Menu_Mat_Plank(k +
        // 1).
        var mesh = new Mesh();
        var vertices = new Vector3[16];
        var materials = new Material[4];
        for (int k = 0; k < 4; k++)
        {
            vertices[4 * k] = new Vector3(k, 0, 0);
            vertices[4 * k + 1] = new Vector3(k, 2, 0);
            vertices[4 * k + 2] = new Vector3(k + 1, 2, 0);
            vertices[4 * k + 3] = new Vector3(k + 1, 0, 0);
            materials[k] = new Material(Shader.Find("Lit")) { name = "Pause_Menu_Mat_Plank" + (k + 1) };
        }
        mesh.vertices = vertices;
        for (int k = 0; k < 4; k++)
            mesh.SetTriangles(new[] { 4 * k, 4 * k + 1, 4 * k + 2, 4 * k, 4 * k + 2, 4 * k + 3 }, k);
        planks.AddComponent<MeshCollider>().sharedMesh = mesh;
        planks.AddComponent<SkinnedMeshRenderer>().sharedMaterials = materials;
        var options = Obj("Options_Page", active: false);
        planks.AddComponent<Pause_Controller>().options_page = options;
        // The planks sit at x = −2, so a hand at x = 0.5 hits local x = 2.5. That is sub-mesh 2,
        // plank 3, and the pull therefore opens options and hides the planks.
        right_hand.transform.position = new Vector3(0.5f, 0, 0);
        Frames();

        OVRInput.Set(OVRInput.RawAxis1D.RIndexTrigger, 1);
        Frames();
        Assert.True(options.activeSelf);
        Assert.False(planks.activeSelf);
    }

    [Fact]
    public void The_gaze_sends_Hover_and_Fire1_sends_Abigail_to_the_object()
    {
        Scene();
        // The camera is created inactive so Look_At_Select and Debug_VR both receive the same
        // Camera before they start.
        var camera = Obj("Camera", active: false);
        var gaze = camera.AddComponent<Look_At_Select>();
        gaze.cam = camera.AddComponent<Camera>();
        gaze.sister = agent;
        camera.AddComponent<Debug_VR>().cam = gaze.cam;
        camera.SetActive(true);
        var star = Target("Star", "Untagged", new Vector3(0, 0, 20));
        star.AddComponent<MeshRenderer>();
        var star_script = star.AddComponent<Tutorial_Star_Controller>();
        var torch = Target("Torch", "Abigail_Object", new Vector3(-10, 0, 10));
        var grab = torch.AddComponent<Abigail_Grab_Torch>();
        grab.abigail = agent;
        grab.abigail_state = state;
        Frames(2);
        Assert.True(star_script.selected);

        // Looking at the torch and pressing Fire1 sends Abigail there and plays VR_SOUNDFX. Four
        // seconds later the torch is hidden and the state reads 1.
        camera.transform.LookAt(torch.transform);
        Engine.PressButton("Fire1");
        Frames();
        Assert.Equal(torch.transform.position, agent.destination);
        Assert.True(Playing("VR_SOUNDFX"));
        Seconds(4);
        Assert.False(torch.activeSelf);
        Assert.Equal(1, state.get_state());
    }
}
