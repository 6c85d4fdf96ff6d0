/*
 * Hooks a recording handler to each of EventManager's three static events, raises each event once
 * through its static method, and checks that they fired in call order.
 */
using System.Collections.Generic;
using Xunit;

public class EventManagerTests
{
    [Fact]
    public void StaticCallsRaiseTheirEventsToTheSubscribers()
    {
        List<string> raised = new List<string>();
        EventManager.EventAction correctColor = () => raised.Add("CorrectColor");
        EventManager.ColorButtonAction singleColorComplete = key => raised.Add("SingleColorComplete " + key);
        EventManager.EventAction adAppeared = () => raised.Add("AdAppeared");
        EventManager.CorrectColor += correctColor;
        EventManager.SingleColorComplete += singleColorComplete;
        EventManager.AdAppeared += adAppeared;

        EventManager.CheckImage();
        EventManager.SingleColorCompleteEvent("red");
        EventManager.adAppearedEvent();

        // The handlers are removed before the assert, because the events are static and would
        // otherwise keep adding to this list whenever other code raises them.
        EventManager.CorrectColor -= correctColor;
        EventManager.SingleColorComplete -= singleColorComplete;
        EventManager.AdAppeared -= adAppeared;
        Assert.Equal(new[] { "CorrectColor", "SingleColorComplete red", "AdAppeared" }, raised);
    }
}
