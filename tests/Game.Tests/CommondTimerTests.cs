/*
 * Checks that CommondManager polls a LoadCommond's callback once per Tick until it reports done
 * and drops it once cancelled, and that ETimer.TimePass follows the time PlayerLoop.Frame
 * advances.
 */
using UnityEngine;
using Xunit;

public class CommondTimerTests
{
    int m_Polls;

    bool PollThreeTimes()
    {
        // True on the third call only, so a command using it is done after three polls.
        return ++m_Polls == 3;
    }

    [Fact]
    public void LoadCommondMadeBeforeInitIsPolledFromTheNextTickUntilDone()
    {
        new LoadCommond(PollThreeTimes);
        Assert.Equal(0, m_Polls);

        CommondManager.Get().Init();
        CommondManager.Get().Tick();
        CommondManager.Get().Tick();
        CommondManager.Get().Tick();
        // This fourth Tick polls nothing more: a finished command is not polled again.
        CommondManager.Get().Tick();

        Assert.Equal(3, m_Polls);
    }

    [Fact]
    public void ACancelledCommondIsNotPolledAgain()
    {
        LoadCommond cmd = new LoadCommond(PollThreeTimes);
        CommondManager.Get().Tick();
        CommondManager.Get().DellCommond(cmd);
        CommondManager.Get().Tick();

        Assert.Equal(1, m_Polls);
    }

    [Fact]
    public void TimePassFiresAfterItsTimeRearmsAndStaysFalseWhileStopped()
    {
        ETimer timer = new ETimer();
        timer.Start();

        PlayerLoop.Frame(0.4f);
        Assert.False(timer.TimePass(1f));
        PlayerLoop.Frame(0.7f);
        // 0.4 + 0.7 = 1.1 seconds passes 1, and the timer re-arms, so the very next call is false.
        Assert.True(timer.TimePass(1f));
        Assert.False(timer.TimePass(1f));
        PlayerLoop.Frame(1f);
        timer.Stop();
        Assert.False(timer.TimePass(1f));
        timer.Destroy();
    }
}
