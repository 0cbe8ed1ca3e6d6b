/*
 * Sets the user's email, password, default list view and entry password through ConfigSys's static
 * properties, and writes one user config row directly through ConfigDao. A new ConfigSys then
 * reloads both sets and every value must come back. The stored password row must be non-empty,
 * must not contain the plain text, and must decrypt with the client key to the original.
 */
using Selvetix.TreedNote.WinPc.DBAccess;
using Selvetix.TreedNote.WinPc.Entity;
using Selvetix.TreedNote.WinPc.Sys;
using Xunit;

namespace Selvetix.TreedNote.WinPc.Tests
{
    public class ConfigSysTests
    {
        public ConfigSysTests() { TestDb.Init(); }

        [Fact]
        public void ValuesAreKeptAcrossAReloadAndPasswordIsStoredEncrypted()
        {
            ConfigSys.UserEmail = "reader@example.com";
            ConfigSys.UserPw = "secret-pw";
            ConfigSys.DefListViewParam = "folder:1";
            ConfigSys.EntryPw = "note-pw";

            new ConfigDao().InsertUserConfig("InviteCode", "invite-link");

            ConfigSys cs = new ConfigSys();
            cs.LoadClientConfig();
            cs.LoadUserConfig();

            Assert.Equal("reader@example.com", ConfigSys.UserEmail);
            Assert.Equal("secret-pw", ConfigSys.UserPw);
            Assert.Equal("folder:1", ConfigSys.DefListViewParam);
            Assert.Equal("note-pw", ConfigSys.EntryPw);
            Assert.Equal("invite-link", ConfigSys.InviteCode);
            string stored = new ConfigDao().GetClientConfig()[ConfigSys.UserPwKey];
            Assert.False(string.IsNullOrEmpty(stored));
            Assert.DoesNotContain("secret-pw", stored);
            Assert.Equal("secret-pw", new PubSecurity().Decrypt(stored, PubSecurity.ClientRijKey));
        }
    }
}
