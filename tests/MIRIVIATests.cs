/*
 * Checks the INI helper directly on a temp file: saved values read back, the default is returned
 * for empty, missing or unreadable entries, and one section is parsed in isolation.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

public class MIRIVIATests
{
    private MIRIVIA.MIRIVIA Ini = new MIRIVIA.MIRIVIA();
    private string IniPath = Path.GetTempFileName();

    [Fact]
    public void SaveInfoThenLoadInfoWithDefault()
    {
        Ini.SaveInfo("A", "Empty", "", IniPath);
        Ini.SaveInfo("B", "Key", "2", IniPath);
        Ini.SaveInfo("B", "Missing", "x", IniPath);
        Assert.True(Ini.SaveInfo("A", "Key", "1", IniPath));
        // A path under a file can't be written, so SaveInfo reports false.
        Assert.False(Ini.SaveInfo("A", "Key", "1", IniPath + "/x"));
        // A section and key differing only in case overwrite A/Key, as the next line reads back
        // "3".
        Ini.SaveInfo("a", "KEY", "3", IniPath);
        Assert.Equal("3", Ini.LoadInfo("A", "Key", "d", IniPath));
        Assert.Equal("2", Ini.LoadInfo("B", "Key", "d", IniPath));
        // A value saved as empty counts as absent and yields the default.
        Assert.Equal("d", Ini.LoadInfo("A", "Empty", "d", IniPath));
        Assert.Equal("d", Ini.LoadInfo("A", "Missing", "d", IniPath));
        Assert.Equal("d", Ini.LoadInfo("A", "Key", "d", IniPath + "x"));
    }

    [Fact]
    public void LoadValuesFromSectionReadsOnlyThatSection()
    {
        // The blank line is skipped, "flag" without '=' maps to an empty string, and [B] entries
        // are excluded.
        File.WriteAllText(IniPath, "[A]\r\n\r\nx=1\r\nflag\r\n[B]\r\ny=2\r\n");
        Assert.Equal(new Dictionary<string, string> { { "x", "1" }, { "flag", "" } }, Ini.LoadValuesFromSection("A", IniPath));
    }
}
