/*
 * Checks that IsSMAChangesCounterChanged reports false on the first call and on unchanged reads,
 * and true exactly once after sma_counter.txt changes.
 */
using StudioToolkitWrapper;
using Xunit;

public class HelpersTests
{
    [Fact]
    public void TellsOnceEachTimeTheCounterMoves()
    {
        TestData.Write("sma_counter.txt", "7");
        var helpers = new Helpers();

        Assert.False(helpers.IsSMAChangesCounterChanged());
        Assert.False(helpers.IsSMAChangesCounterChanged());
        TestData.Write("sma_counter.txt", "8");
        Assert.True(helpers.IsSMAChangesCounterChanged());
        Assert.False(helpers.IsSMAChangesCounterChanged());
    }
}
