/*
 * Checks that Abigail_basic_animation keeps exactly one of nine models under Abigail active,
 * choosing it from her walking or standing, a Jump trigger and the act and state, and that the
 * walking sound follows her movement.
 */
using UnityEngine;
using Xunit;

public class AbigailTests : Game
{
    /// <summary>
    /// Scene fills these as children of Abigail with only index 0 active; the tests name the shown
    /// model by its index.
    /// </summary>
    GameObject[] models = new GameObject[9];

    void Scene()
    {
        Abigail();
        Book();
        Music("WALKING_SOUNDFX");
        Hands();
        for (int i = 0; i < models.Length; i++)
            models[i] = Obj("Model_" + i, parent: abigail.transform, active: i == 0);
        var animation = abigail.AddComponent<Abigail_basic_animation>();
        animation.sister = agent;
        animation.left_hand = left;
        animation.right_hand = right;
        Frames();
    }

    /// <summary>
    /// Gives the index of the one active model, or -1 if none is; the equality assert fails the
    /// test as soon as a second active model turns up.
    /// </summary>
    int Shown()
    {
        int shown = -1;
        for (int i = 0; i < models.Length; i++)
            if (models[i].activeSelf)
            {
                Assert.Equal(-1, shown);
                shown = i;
            }
        return shown;
    }

    [Fact]
    public void Walking_shows_the_walking_model_with_its_sound_and_standing_the_idle_one()
    {
        Scene();
        agent.speed = 10;
        // The offset (24, 0, 18) is 30 units long, so at speed 10 the walk takes at least 3
        // seconds, and the 7 seconds below leave her standing.
        agent.SetDestination(Left(0) + new Vector3(24, 0, 18));
        Frames(2);
        Assert.Equal(4, Shown());
        Assert.True(Playing("WALKING_SOUNDFX"));
        Assert.Equal(0, abigail.transform.eulerAngles.y, 3);

        Seconds(7);
        Assert.Equal(0, Shown());
        Assert.False(Playing("WALKING_SOUNDFX"));
        Assert.Equal(180, abigail.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void Jumps_acts_and_states_pick_their_models()
    {
        Scene();
        var jump = Obj("Jump", "Jump", position: new Vector3(-10, 0, -5));
        jump.AddComponent<BoxCollider>().isTrigger = true;
        agent.SetDestination(Left(0) + new Vector3(0, 0, -20));
        // Model 3 is expected from 1.4 through 1.9 seconds after she sets off past the Jump
        // trigger, and the walking model 4 again by 3.4 seconds.
        Seconds(1.4f);
        Assert.Equal(3, Shown());
        Assert.Equal(180, abigail.transform.eulerAngles.y, 3);
        Seconds(0.5f);
        Assert.Equal(3, Shown());
        Seconds(1.5f);
        Assert.Equal(4, Shown());

        Seconds(4);
        state.set_act(1);
        state.set_state(1);
        agent.SetDestination(Left(0));
        Frames(2);
        Assert.Equal(6, Shown());

        agent.Warp(Left(0));
        state.set_act(3);
        state.set_state(8);
        Frames(2);
        Assert.Equal(8, Shown());
        Seconds(1);
        Assert.Equal(0, state.get_state());
        Assert.Equal(0, Shown());
        Seconds(1);
        state.set_act(2);
        state.set_state(8);
        Frames(2);
        Assert.Equal(8, Shown());
    }
}
