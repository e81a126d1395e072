/*
 * Runs the ring trial scene and checks that missed rings, and the rings not flown at the finish,
 * add penalty seconds to the Manager's clock and show them briefly.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class RingTrialTests : Play
{
    static float Clock() => Script<Manager>().time;

    [Fact]
    public void MissedRingAddsFiveSecondsAndFinishChargesRingsNotFlown()
    {
        Open("rings", "wait 1");
        Assert.Equal("1.00", Text("GoTimeText"));
        Run("enter Afterringtrigger1");
        // Assert.Equal with precision 3 compares the floats after rounding both to three decimals.
        Assert.Equal(6.02f, Clock(), 3);
        Assert.Equal("+5", Text("goPlusTime"));
        Assert.False(Shown("ring1"));
        Run("wait 1.2");
        Assert.False(Shown("goPlusTime"));
        Run("send Manager ringCheck", "send Manager finish");
        Assert.Equal(17.26f, Clock(), 3);
        Assert.Equal("+10", Text("goPlusTime"));
    }

    [Fact]
    public void AfterFinishTriggerLogsFailAndChargesOneMoreRing()
    {
        var console = Console.Out;
        var log = new StringWriter();
        // Console output is captured so the "fail" message can be checked, and it is restored
        // before the asserts run.
        Console.SetOut(log);
        Open("rings", "send Manager ringCheck", "enter AfterFinish");
        Console.SetOut(console);
        Assert.Contains("fail", log.ToString());
        Assert.Equal(15.04f, Clock(), 3);
        Assert.Equal("+15", Text("goPlusTime"));
    }
}
