using System.IO;
using Xunit;

public class BootTests
{
    [Fact]
    public void FirstStartOpensTheCoverAndWritesTheSave()
    {
        GameHost.Boot();

        Assert.NotNull(GameHost.Page<UICover>(UIPage.UICover));
        Assert.True(File.Exists(Path.Combine(GameHost.PrefsDir, "playerprefs.json")));
    }
}
