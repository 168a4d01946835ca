/*
 * Checks that Game.Boot ends in the MainMenu scene with the new-player greeting, that each of the
 * five listed XML files exists under persistentDataPath afterwards, and that no script errors were
 * logged.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class BootTests
{
    [Fact]
    public void BootFromTheFirstSceneGreetsANewPlayer()
    {
        string greeting = Game.Boot();

        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal("Please create  \n a profile...", greeting);
        foreach (string data in new[] { "AplicationStoredValues", "ProjectUserDetails", "ProjectCustomDialogues", "ProjectLocationAndDestinationSetup", "CP00L00" })
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, data + ".xml")), data);
        Game.AssertNoErrors();
    }
}
