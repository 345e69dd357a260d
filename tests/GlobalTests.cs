/*
 * Checks that Global becomes Instance on its first frame, keeps a showPanel set beforehand, and
 * has changeBag and isFirstAppear true.
 */
using GLOBAL;
using UnityEngine;
using Xunit;

public class GlobalTests : Play
{
    [Fact]
    public void Global_AfterAwakeHoldsTheScenesFlags()
    {
        Global global = new GameObject("Global").AddComponent<Global>();
        global.showPanel = false;
        Host.Frame(1);
        Assert.Same(global, Global.Instance);
        Assert.False(Global.Instance.showPanel);
        Assert.True(Global.Instance.changeBag && Global.Instance.isFirstAppear);
    }
}
