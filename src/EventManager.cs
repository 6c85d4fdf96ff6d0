/*
 * Static events that other code subscribes to; each raise method invokes its event directly, so it
 * throws NullReferenceException when nothing is subscribed.
 */
using UnityEngine;

public class EventManager : MonoBehaviour
{
    public delegate void EventAction();
    public static event EventAction CorrectColor;

    public delegate void ColorButtonAction(string key);
    public static event ColorButtonAction SingleColorComplete;

    public static event EventAction AdAppeared;

    public static void CheckImage()
    {
        CorrectColor();
    }
    public static void adAppearedEvent()
    {
        AdAppeared();
    }

    public static void SingleColorCompleteEvent(string key)
    {
        SingleColorComplete(key);
    }

}
