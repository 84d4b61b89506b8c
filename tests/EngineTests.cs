using UnityEngine;
using Xunit;

public class EngineTests : Play
{
    [Fact]
    public void BlueLightFlickerChangesIntensityThenStopsAfterFiveSeconds()
    {
        Start(0);
        var go = new GameObject("Light");
        var flicker = go.AddComponent<BlueLightFlicker>();
        var light = go.GetComponent<Light>();
        var seen = new System.Collections.Generic.HashSet<float>();
        for (int i = 0; i < 60; i++) { Host.Frame(); seen.Add(light.intensity); }
        Assert.True(seen.Count > 5);
        Run("wait 4.5");
        Assert.True(flicker == null);
        var last = light.intensity;
        Run("wait 1");
        Assert.Equal(last, light.intensity);
    }
}
