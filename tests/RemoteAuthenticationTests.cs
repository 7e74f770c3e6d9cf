/*
 * Checks that a new RemoteAuthentication reports security off and that Logoff succeeds.
 */
using StudioToolkitWrapper;
using Xunit;

public class RemoteAuthenticationTests
{
    [Fact]
    public void NewInstanceHasSecurityOffAndLogsOff()
    {
        var auth = new RemoteAuthentication();
        Assert.False(auth.IsSecurityEnabled());
        Assert.True(auth.Logoff());
        auth.Dispose();
    }
}
