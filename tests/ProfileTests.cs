using LorlaRio;
using Xunit;

namespace LorlaRio.Tests
{
    public class ProfileTests
    {
        [Fact]
        public void SavedProfileIsListedAndLoadsBack()
        {
            Profile profile = new Profile();
            profile.Name = "Saved profile";
            profile.ArmedAssault.PlayerName = "Tester";
            profile.ArmedAssault.Window = true;
            profile.GameserverSettings.Server = new GameServerData();
            profile.GameserverSettings.Server.IPAddress = "127.0.0.1";
            profile.GameserverSettings.Server.Port = 2302;

            LorlaRioConfig.SaveProfile(profile);

            Assert.Contains("Saved profile", LorlaRioConfig.ProfileNames);
            Profile loaded = LorlaRioConfig.GetProfile("Saved profile");
            Assert.Equal("Tester", loaded.ArmedAssault.PlayerName);
            Assert.True(loaded.ArmedAssault.Window);
            Assert.Equal(2302, loaded.GameserverSettings.Port);
            Assert.Null(LorlaRioConfig.GetProfile("no such profile"));
            LorlaRioConfig.DeleteProfile("Saved profile");
            Assert.Null(LorlaRioConfig.GetProfile(""));
        }
    }
}
