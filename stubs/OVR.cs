// Stand-ins for the VR SDK types that the scripts use: controller input (set by the host),
// grabbing (begun and ended by the host) and positional sound effects (logged, not played).
using System;
using System.Collections.Generic;
using UnityEngine;

public static class OVRInput
{
    public enum Axis2D { PrimaryThumbstick, SecondaryThumbstick }
    public enum Axis1D { SecondaryIndexTrigger }
    public enum RawAxis1D { LIndexTrigger, RIndexTrigger }
    public enum Controller { Active }

    static readonly Dictionary<Axis2D, Vector2> sticks = new Dictionary<Axis2D, Vector2>();
    static readonly Dictionary<RawAxis1D, float> triggers = new Dictionary<RawAxis1D, float>();

    public static void Update() { }

    public static Vector2 Get(Axis2D axis, Controller controller = Controller.Active) => sticks.TryGetValue(axis, out var v) ? v : new Vector2(0, 0);
    public static float Get(RawAxis1D axis, Controller controller = Controller.Active) => triggers.TryGetValue(axis, out var v) ? v : 0;
    // The secondary index trigger is the right hand's.
    public static float Get(Axis1D axis, Controller controller = Controller.Active) => Get(RawAxis1D.RIndexTrigger, controller);

    // Host side: where the sticks and triggers are.
    public static void Set(Axis2D axis, Vector2 value) => sticks[axis] = value;
    public static void Set(RawAxis1D axis, float value) => triggers[axis] = value;

    internal static void Reset()
    {
        sticks.Clear();
        triggers.Clear();
    }
}

public class OVRGrabber : MonoBehaviour { }

public class OVRGrabbable : MonoBehaviour
{
    public bool isGrabbed => grabbedBy != null;
    public OVRGrabber grabbedBy { get; private set; }

    // Host side: a hand takes hold of this object, and lets it go.
    public void GrabBegin(OVRGrabber hand) => grabbedBy = hand;
    public void GrabEnd() => grabbedBy = null;
}

[Serializable]
public class SoundFXRef
{
    public string name = "";

    public void PlaySoundAt(Vector3 position) => Debug.Log("SoundFXRef " + name + " played at " + position);
}

[AttributeUsage(AttributeTargets.Field)]
public class InspectorNote : Attribute
{
    public InspectorNote(string header, string note) { }
}
